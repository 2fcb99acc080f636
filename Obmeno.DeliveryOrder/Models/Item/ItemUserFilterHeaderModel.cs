namespace Obmeno.DeliveryOrder.Models.Item
{
    /// <summary>
    /// Holds the filter and sort mode of the list of the day's items and keeps them in the app
    /// properties dictionary, under keys of its own, across sleep, start and resume.
    /// </summary>
    public sealed class ItemUserFilterHeaderModel : ProductUserFilterModel
    {
    }
}

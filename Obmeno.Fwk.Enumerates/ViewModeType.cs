/*
 * Two view modes without codes, so GetDescription returns the member name.
 */
namespace Obmeno.Fwk.Enumerates
{
    public enum ViewModeType
    {
        ByCustomer = 0,

        ByItem = 1
    }
}

namespace Obmeno.Fwk.Application
{
    /// <summary>
    /// The application's code, type and product name, as the app names itself to the enterprise
    /// service.
    /// </summary>
    public class ObmenoApplicationCoordinates
    {
        public ObmenoApplicationCoordinates(string appCode, string appType, string productName)
        {
            AppCode = appCode;
            AppType = appType;
            ProductName = productName;
        }

        public string AppCode { get; }

        public string AppType { get; }

        public string ProductName { get; }
    }
}

using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Parses "key|value|type"; fewer than three parts throws IndexOutOfRangeException.
    /// </summary>
    public class EnterpriseSettingModel : BusinessBaseModel
    {
        public EnterpriseSettingModel(string item)
        {
            string[] v = item.Split('|');
            Key = v[0];
            Value = v[1];
            Type = v[2];
            IsEmpty = false;
        }

        public string Key { get; }
        public object? Value { get; set; }
        public string Type { get; }
    }
}

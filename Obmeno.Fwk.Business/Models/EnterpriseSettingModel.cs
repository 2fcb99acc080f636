/*
 * One setting parsed from "key|value|type" text. Fewer than three parts throws
 * IndexOutOfRangeException, and Value holds the string part until it is replaced.
 */
using Obmeno.Fwk.Enumerates;

namespace Obmeno.Fwk.Business.Models
{
    public class EnterpriseSettingModel : BusinessBaseModel
    {
        public EnterpriseSettingModel(string item)
        {
            string[] parts = item.Split('|');
            Key = parts[0];
            Value = parts[1];
            Type = parts[2];
            IsEmpty = false;
        }

        public string Key { get; }
        public object? Value { get; set; }
        public string Type { get; }
    }
}

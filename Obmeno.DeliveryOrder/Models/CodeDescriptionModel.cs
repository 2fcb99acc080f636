/*
 * Immutable code-and-description pair. The parameterless constructor gives empty strings instead
 * of nulls, and the two-argument constructor stores whatever it is given.
 */
namespace Obmeno.DeliveryOrder.Models
{
    public sealed class CodeDescriptionModel
    {
        public CodeDescriptionModel()
        {
            Code = string.Empty;
            Description = string.Empty;
        }

        public CodeDescriptionModel(string code, string description)
        {
            Code = code;
            Description = description;
        }

        public string Code { get; }

        public string Description { get; }
    }
}

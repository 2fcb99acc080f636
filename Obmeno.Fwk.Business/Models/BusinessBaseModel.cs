/*
 * Base for business models, exposing an IsEmpty flag that only derived classes can set.
 */
namespace Obmeno.Fwk.Business.Models
{
    public class BusinessBaseModel
    {
        public bool IsEmpty { get; protected set; }

        public BusinessBaseModel()
        { }

    }
}

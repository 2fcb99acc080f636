/*
 * Exception type that carries a business-rule message, derived from ApplicationException.
 */
using System;

namespace Obmeno.Fwk.Business
{
    public class BusinessErrorModel : ApplicationException
    {
        public BusinessErrorModel(string message) : base(message)
        {
        }
    }

}

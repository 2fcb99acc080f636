using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a PaymentType model.
    /// </summary>
    public class PaymentTypeModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the PaymentTypeModel class.
        /// Empty model.
        /// </summary>
        public PaymentTypeModel() : base()
        {
            // Code and Description start as empty strings, not null, so callers can use the empty
            // model's values without a null check.
            Code = string.Empty;
            Description = string.Empty;
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the PaymentTypeModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public PaymentTypeModel(System.Data.DataRow row)
        {
            // A null row fails here with an ArgumentNullException before any field is read.
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row), "DataRow cannot be null.");
            }

            // Read values.
            Code = row.GetFieldValue<string>("cod_pagamento");
            Description = row.GetFieldValue<string>("des_pagamento");

            IsEmpty = false;
        }

        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static PaymentTypeModel Empty
        {
            get
            {
                // Every get returns a new instance. Changing one empty model never affects
                // another, so test IsEmpty and don't compare references.
                return new PaymentTypeModel();
            }
        }

        /// <summary>
        /// Gets or sets the payment type code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the payment type description.
        /// </summary>
        public string Description { get; set; }
    }
}

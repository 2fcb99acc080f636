using System;

using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents an order type model.
    /// </summary>
    public class OrderTypeModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the OrderTypeModel class.
        /// The model is marked as empty.
        /// </summary>
        public OrderTypeModel() : base()
        {
            // The report codes are get-only and are not assigned here, so an empty order type has
            // null codes, not empty strings.
            IsEmpty = true;
        }

        /// <summary>
        /// Initializes a new instance of the OrderTypeModel class.
        /// </summary>
        /// <param name="row">The data row.</param>
        public OrderTypeModel(System.Data.DataRow row)
        {
            // The row is checked before any field is read, so a null row fails with an
            // ArgumentNullException naming the parameter.
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row), "DataRow cannot be null.");
            }

            // Read values.
            DocumentTypeCode = row.GetFieldValue<string>("cod_tipoord");
            ReportDocumentCode = row.GetFieldValue<string>("cod_report_doc");
            ReportProductCode = row.GetFieldValue<string>("cod_report_riga");
            ReportSum1Code = row.GetFieldValue<string>("cod_report_sum1");
            ReportSum2Code = row.GetFieldValue<string>("cod_report_sum2");
            ReportSum3Code = row.GetFieldValue<string>("cod_report_sum3");

            // IsEmpty is set only after every field is read. A read that throws leaves no instance
            // behind.
            IsEmpty = false;
        }

        /// <summary>
        /// Gets the document type code.
        /// </summary>
        public string DocumentTypeCode { get; }

        /// <summary>
        /// Gets the report document code.
        /// </summary>
        public string ReportDocumentCode { get; }

        /// <summary>
        /// Gets the report product code.
        /// </summary>
        public string ReportProductCode { get; }

        /// <summary>
        ///  Gets the report summary 1 code.
        /// </summary>
        public string ReportSum1Code { get; }

        /// <summary>
        /// Gets the report summary 2 code.
        /// </summary>
        public string ReportSum2Code { get; }

        /// <summary>
        /// Gets the report summary 3 code.
        /// </summary>
        public string ReportSum3Code { get; }
    }
}

/*
 * Company-level settings read from a data row: culture, sector, and the decimal precision used for
 * quantities, prices and amounts. It also holds a list of units of measure that are looked up by
 * code. The parameterless constructor supplies fixed defaults and marks the instance empty.
 */
using Obmeno.Fwk.Enumerates;
using System.Data;
using System.Globalization;
using System.Collections.ObjectModel;
using Obmeno.Fwk.Data;

namespace Obmeno.Fwk.Business.Models
{
    public class CompanyInfoModel : BusinessBaseModel
    {
        /// <summary>
        /// Column names are fixed. The culture text must name a culture CultureInfo knows, or the
        /// constructor throws CultureNotFoundException. Ums starts empty and must be filled
        /// afterwards for unit lookups to succeed.
        /// </summary>
        public CompanyInfoModel(DataRow row)
        {
            _cultureInfo = new CultureInfo(row.GetFieldValue<string>("culture"));

            SectorInfo = row.GetFieldValue<string>("ind_sector");
            QuantityNumberOfDecimal = row.GetFieldValue<int>("num_decimali_qta_mg");
            PercentageNumberOfDecimal = 2;
            PriceNumberOfDecimal = row.GetFieldValue<int>("num_decimali_prezzi");
            AmountNumberOfDecimal = row.GetFieldValue<int>("num_decimali_importi");

            Ums = new ObservableCollection<UmModel>();

            IsEmpty = false;
        }

        /// <summary>
        /// Defaults are en-US, three decimals for quantities and prices, and two for amounts and
        /// percentages.
        /// </summary>
        public CompanyInfoModel()
        {
            _cultureInfo = new CultureInfo("en-US");

            SectorInfo = string.Empty;
            QuantityNumberOfDecimal = 3;
            PercentageNumberOfDecimal = 2;
            PriceNumberOfDecimal = 3;
            AmountNumberOfDecimal = 2;

            Ums = new ObservableCollection<UmModel>();

            IsEmpty = true;
        }

        private CultureInfo _cultureInfo;

        public CultureInfo Culture => _cultureInfo;

        private string? _cultureCode;
        /// <summary>
        /// Setting the code rebuilds Culture, so a null value throws ArgumentNullException. The row
        /// constructor does not set it, so CultureCode stays null even though Culture is set.
        /// </summary>
        public string? CultureCode
        {
            get => _cultureCode;
            set
            {
                _cultureCode = value;
                _cultureInfo = new CultureInfo(_cultureCode!);
            }
        }

        public ObservableCollection<UmModel> Ums { get; set; }

        /// <summary>
        /// Linear search that takes the first unit whose code equals umCode case-sensitively. With
        /// no match it returns false and the enum's default value.
        /// </summary>
        public bool TryeGetCalculateFieldByUmCode(string umCode, out WarehouseUnitMeasureCalculateFieldType calculateField)
        {
            foreach (UmModel item in Ums)
            {
                if (item.UmCode.Equals(umCode))
                {
                    calculateField = item.CalculateFieldNameType;
                    return true;
                }
            }
            calculateField = default;
            return false;
        }

        public string SectorInfo { get; private set; }

        /// <summary>
        /// Converted from SectorInfo through EnumerateHelper on every read.
        /// </summary>
        public TraceabilitySectorType SectorInfoType => EnumerateHelper.GetValue<TraceabilitySectorType>(SectorInfo);

        public int QuantityNumberOfDecimal { get; private set; }

        public int PercentageNumberOfDecimal { get; private set; }

        public int PriceNumberOfDecimal { get; private set; }

        public int AmountNumberOfDecimal { get; private set; }

    }
}

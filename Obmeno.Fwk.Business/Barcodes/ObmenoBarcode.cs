/*
 * Wraps a scanned barcode string and classifies it. A format check decides whether the string
 * belongs to the system, and its first character selects an ObmenoBarcodeType through the enum's
 * Description attributes. The whole string can also match an ObmenoCommandType description. Static
 * helpers build new identifiers from a type prefix and check raw strings.
 */
using Obmeno.Fwk.Enumerates;
using System;
using System.Linq;

namespace Obmeno.Fwk.Business.Barcodes
{
	public class ObmenoBarcode
	{
		public ObmenoBarcode()
		{
			BarcodeString = string.Empty;
			IsEmpty = true;
		}

		public ObmenoBarcode(string barcode)
		{
			BarcodeString = barcode;
			// A whitespace-only string such as "  " also counts as empty.
			IsEmpty = string.IsNullOrEmpty(BarcodeString) || string.IsNullOrWhiteSpace(BarcodeString);
		}

		public bool IsEmpty { get; }

		public static ObmenoBarcode Empty => new ObmenoBarcode();

		public string BarcodeString { get; private set; }

		/// <summary>
		/// Computed on each read, and it throws for a null or empty string, so reading it on Empty
		/// throws.
		/// </summary>
		public ObmenoBarcodeType BarcodeType
		{
			get
			{ 
				return GetObmenoBarcodeType(BarcodeString);
			}
		}

		public bool IsObmenoBarcode()
		{
			if(string.IsNullOrEmpty(BarcodeString))
			{
				return false;
			}

			if(BarcodeString.Length != 20)
			{
				return false;
			}

			var firstChar = new char[] { 
				'A', 'C', 'M', 'O', 'P', 'T', 'U', 'X'
			};

			// Only this first character is upper-cased before the check, so "a" followed by 19
			// digits passes.
			if (!firstChar.Contains(BarcodeString.ToUpper().Substring(0, 1).ToCharArray()[0]))
			{
				return false;
			}

			var restString = BarcodeString.Substring(1, 19);
			var toUpperString = BarcodeString.Substring(1, 19).ToUpper();

			// Passes only when the other 19 characters contain no lowercase letters; for example
			// "AB12…" passes and "Ab12…" fails.
			return restString.Equals(toUpperString);
		}

		public ObmenoCommandType GetCommand()
		{
			var barcode = BarcodeString;
			// Compares the whole barcode, ignoring case, with each command's description. If
			// nothing matches, the enum's default value is returned.
			return (from i in Enum.GetValues(typeof(ObmenoCommandType)).Cast<ObmenoCommandType>().Select(
					value => new
					{
						value,
						description = EnumerateHelper.GetDescription(value)
					})
					.Where(i => i.description.ToUpper().Equals(barcode.ToUpper()))
					select i.value).FirstOrDefault();
		}

		public static ObmenoBarcodeType GetObmenoBarcodeType(string barcode)
		{
			if (string.IsNullOrEmpty(barcode))
			{
				throw new Exception("Il codice a barre non appartiene al sistema OBMENO");
			}

			// If no description equals the upper-cased first character, the enum's default value
			// is returned.
			return Enum.GetValues(typeof(ObmenoBarcodeType)).Cast<ObmenoBarcodeType>().FirstOrDefault(
					currTipoEtic => barcode.Substring(0, 1).ToUpper()
						.Equals(GetDescription(currTipoEtic)));
		}

		public static string GetObmenoBarcodeTypeToString(ObmenoBarcodeType obmenoBarcodeType)
		{
			return GetDescription(obmenoBarcodeType);
		}

		public static string GetUniqueIdentifierBarcode(ObmenoBarcodeType obmenoBarcodeType)
		{
			// An unsigned 64-bit number from the first 8 GUID bytes, kept to 19 digits and padded
			// with zeros, so the barcode is always 20 characters long.
			return GetObmenoBarcodeTypeToString(obmenoBarcodeType) + (BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0) % 10000000000000000000UL)
					.ToString("D19", System.Globalization.CultureInfo.InvariantCulture);
		}
			
		private static string GetDescription(Enum value)
		{
			var fi = value.GetType().GetField(value.ToString());

			var attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
			// Members without a Description attribute fall back to their own name.
			if (attributes.Length == 0)
			{
				return value.ToString();
			}

			return attributes[0].Description;
		}

		public static bool IsObmenoBarcode(string barcode)
		{
			var barcodeObj = new ObmenoBarcode(barcode);
			return barcodeObj.IsObmenoBarcode();
		}
	}
}

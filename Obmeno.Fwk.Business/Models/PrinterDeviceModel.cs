using System;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represent a Printer device model.
    /// </summary>
    public class PrinterDeviceModel : BusinessBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the PrinterDeviceModel class.
        /// Mark model as empty.
        /// </summary>
        public PrinterDeviceModel() : base()
        {
            // The empty printer has empty strings for name and description, so display code can
            // read them without a null check.
            IsEmpty = true;
            PrinterName = string.Empty;
            PrinterDescription = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the PrinterDeviceModel class.
        /// </summary>
        /// <param name="printerName">The printer name.</param>
        public PrinterDeviceModel(string printerName) : base()
        {
            // PrinterDescription starts empty and is not taken from any argument.
            PrinterName = printerName;
            IsEmpty = false;
            PrinterDescription = string.Empty;
        }

        /// <summary>
        /// Gets or sets the printer name.
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// Gets or sets the printer description.
        /// </summary>
        public string PrinterDescription { get; set; }

        /// <summary>
        /// Gets the color initial letters.
        /// </summary>
        public string InitialLetters
        {
            get
            {
                // Initials come from PrinterName, not PrinterDescription. A null or empty name
                // shows "-".
                if (string.IsNullOrEmpty(PrinterName))
                {
                    return "-";
                }

                // "Laser" gives "LA", "P" gives "P", and "Office Laser Jet" gives "OL", one letter
                // from each of the first two words.
                string[] words = PrinterName.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    return "-";
                }
                else if (words.Length == 1)
                {
                    if (words[0].Length < 2)
                    {
                        return words[0].ToUpperInvariant();
                    }
                    else
                    {
                        return words[0].Substring(0, 2).ToUpperInvariant();
                    }
                }
                else
                {
                    return $"{words[0].Substring(0, 1).ToUpperInvariant()}{words[1].Substring(0, 1).ToUpperInvariant()}";
                }
            }
        }

        /// <summary>
        /// Return an empty model.
        /// </summary>
        public static PrinterDeviceModel Empty
        {
            get
            {
                // Each get returns a new empty instance.
                return new PrinterDeviceModel();
            }
        }
    }
}

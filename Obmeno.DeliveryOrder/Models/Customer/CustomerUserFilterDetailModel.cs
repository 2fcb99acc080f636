using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.Models.Customer
{
    /// <summary>
    /// Holds the filter and sort mode of the rows of one customer order and keeps them in the app
    /// properties dictionary, under keys of its own, across sleep, start and resume.
    /// </summary>
    public sealed class CustomerUserFilterDetailModel : ProductUserFilterModel
    {
        /// <summary>
        /// One icon for each row-state filter.
        /// </summary>
        public ImageSource FilterModeButtonImage
        {
            get
            {
                switch (OrderRowsFilterModeCode)
                {
                    case "E":
                        return ImageSource.FromFile("filtermode_delivered.png");
                    case "I":
                        return ImageSource.FromFile("filtermode_delivering.png");
                    case "S":
                        return ImageSource.FromFile("filtermode_shelf.png");
                    default:
                        return ImageSource.FromFile("filtermode_all.png");
                }
            }
        }

        /// <summary>
        /// Moves the row-state filter on to the next one: all, delivered, to deliver, with a shelf
        /// barcode, then all again.
        /// </summary>
        public void SetFilterMode()
        {
            switch (OrderRowsFilterModeCode)
            {
                case "A":
                    OrderRowsFilterModeCode = "E";
                    break;
                case "E":
                    OrderRowsFilterModeCode = "I";
                    break;
                case "I":
                    OrderRowsFilterModeCode = "S";
                    break;
                default:
                    OrderRowsFilterModeCode = "A";
                    break;
            }
        }
    }
}

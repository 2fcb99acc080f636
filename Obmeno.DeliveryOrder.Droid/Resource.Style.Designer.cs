#pragma warning disable 1591

namespace Obmeno.DeliveryOrder.Droid {
	
	
	/// <summary>
	///  Android resource definition
	///</summary>
	public partial class Resource {
		/// <summary>
		/// Style resources.
		///</summary>
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591

using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Text;
using Xamarin.Forms;

namespace Obmeno.DeliveryOrder.ViewModels
{
    /// <summary>
    /// Classe che contiene le informazioni di configurazione per la consegna automatica.
    /// </summary>
    public partial class DeliveryModeUserSettingViewModel : ObservableObject
    {
        #region Private members

        /// <summary>
        /// buffer di riferimento
        /// </summary>
        private StringBuilder _builder;

        #endregion

        #region Observable Properties

        /// <summary>
        /// restituisce il testo delle impostazioni
        /// </summary>
        [ObservableProperty]
        private string settings;

        #endregion

        /// <summary>
        /// Settings stays null until Initialize completes.
        /// </summary>
        public DeliveryModeUserSettingViewModel()
        {
            _builder = new StringBuilder();
        }

        /// <summary>
        /// Procedura di lettura delle impostazioni
        /// </summary>
        public async void Initialize()
        {
            try
            {
                // The settings are looked up by device, application code and application type.
                var deviceGuid = App.ObmenoApp.DeviceGuid;
                var appCode = App.ObmenoApp.AppCode;
                var apptype = App.ObmenoApp.AppType;

                // Initialize is async void, so the caller cannot await it: a failure is shown here.
                var settings = await App.EnterpriseService.GetGlobalAppSettings(deviceGuid, appCode, apptype);

                foreach (var setting in settings)
                {
                    // The builder is never cleared, so calling Initialize a second time appends the
                    // settings again after the first copy.
                    _builder.Append(setting + Environment.NewLine);
                }

                Settings = _builder.ToString();
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(App.ObmenoApp.ProductName, ex.Message, "Ok");
            }
        }
    }
}

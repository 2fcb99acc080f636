/*
 * Drives a token-activation sign-up page. ActivateCommand is enabled only while Token is exactly
 * eight characters long. It calls Activate, which turns the enterprise service's numeric reply
 * into an ActivateTokenResult. On success, Activate stores the device id and loads enterprise
 * settings, and the command then swaps this page for a login page. Every property change re-checks
 * whether the command can run.
 */
using Obmeno.Fwk.Enumerates;
using Obmeno.Fwk.Presentation.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Application;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Obmeno.Fwk.Presentation.ViewModels
{
	public partial class SignUpViewModel : ObservableObject
	{
		public SignUpViewModel(ObmenoApplication app, ContentPage page, ContentPage firstPage)
		{
			this._app = app;
			this._page = page;
			this.ActivateCommand = new Command(async delegate ()
			{
				try
				{
					ActivateTokenResult activateTokenResult = await this.Activate(this.token);
					// Any result other than ActivateSucces ends here without navigating; only two
					// results show a message.
					switch (activateTokenResult)
					{
						case ActivateTokenResult.NoExistToken:
							this.Info = "ATTIVAZIONE NON RIUSCITA TOKEN NON VALIDO";
							return;
						case ActivateTokenResult.AlreadyActive:
							this.Info = "TOKEN GIA' ATTIVATO";
							return;
						case ActivateTokenResult.ActivateSucces:
							break;
						default:
							return;
					}
					// Inserting LoginView beneath the current page and then popping leaves the
					// login page where this one was, so going back does not return here.
					this._page.Navigation.InsertPageBefore(new LoginView(this._app, firstPage), this._page);
					await this._page.Navigation.PopAsync();
				}
				catch (Exception es)
				{
					this.Info = es.Message;
				}
			}, delegate ()
			{
				string text = this.Token;
				return text != null && text.Length == 8;
			});
		}

		public ICommand ActivateCommand { get; }

		public bool IsActivate { get; private set; }

		public async Task<ActivateTokenResult> Activate(string token)
		{
			// Only codes 0, 1, 2 and 10 are mapped; any other reply falls through to NoResponse.
			switch (await this._app.EnterpriseService.ActivateToken(token))
			{
				case 0:
					return ActivateTokenResult.NoExistToken;

				case 1:
					return ActivateTokenResult.AlreadyActive;

				case 2:
					return ActivateTokenResult.NoActivate;

				case 10:
					{
						// Fetching the device id, calling ActivateApp and loading settings happen
						// in this order before success is reported; an exception here becomes the
						// Info text through the command's catch.
						Guid deviceIdByToken = await this._app.EnterpriseService.GetDeviceIdByToken(token);
						this._app.ActivateApp(deviceIdByToken, token);
						await this._app.InitializeEnterpriseSettings();
						return ActivateTokenResult.ActivateSucces;
					}
			}
			return ActivateTokenResult.NoResponse;
		}

		public async Task<Guid> GetDeviceIdByToken(string token)
		{
			return await this._app.EnterpriseService.GetDeviceIdByToken(token);
		}

		public async Task<Dictionary<string, string>> GetGlobalSettings(Guid deviceId, string appCode, string appType)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			foreach (string text in await this._app.EnterpriseService.GetGlobalAppSettings(deviceId, appCode, appType))
			{
				// Each entry needs at least three '|' fields, e.g. "a|b|c" adds key "a" with value
				// "b"; fewer fields throw IndexOutOfRangeException, and a repeated key makes Add
				// throw.
				string[] split = text.Split(new[] { '|' }, StringSplitOptions.None);
				string key = split[0];
				string value = split[1];
				string item = split[2];
				dictionary.Add(key, value);
			}
			return dictionary;
		}

		/// <summary>
		/// Raising CanExecuteChanged after every property change lets the command become enabled
		/// once the generated Token property reaches eight characters.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			((Command)this.ActivateCommand).ChangeCanExecute();
		}

		private ObmenoApplication _app;
		private ContentPage _page;
		[ObservableProperty]
		private string token;
		[ObservableProperty]
		private string info;
	}
}

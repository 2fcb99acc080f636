using CommunityToolkit.Mvvm.ComponentModel;
using Obmeno.Fwk.Application;
using Obmeno.Fwk.Business.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Obmeno.Fwk.Presentation.ViewModels
{
	public partial class LoginViewModel : ObservableObject
	{
		public LoginViewModel(ObmenoApplication app, ContentPage page, ContentPage firstPage)
		{
			this._app = app;
			this._page = page;
			this._firstPage = firstPage;
			this.ExecuteLoginCommand = new Command(async delegate ()
			{
				try
				{
					UserModel user = await this._app.CompanyService.GetLoginAsync(this._app.CompanyCode, this.UserCode, this.Password);
					if (user == null || user.IsEmpty)
					{
						this.ErrorDescription = "UTENTE O PASSWORD NON VALIDI";
						return;
					}
					this._app.User = user;
					CompanyInfoModel companyInfo = await this._app.CompanyService.GetCompanyInfoAsync(this._app.CompanyCode, this._app.UserCode, this._app.WorkstationId);
					companyInfo.Ums = await this._app.CompanyService.GetUmListAsync(this._app.CompanyCode, this._app.UserCode);
					this._app.CompanyInfo = companyInfo;
					// As in the sign-up, the first page goes beneath this one before popping, so
					// the login cannot be returned to.
					this._page.Navigation.InsertPageBefore(this._firstPage, this._page);
					await this._page.Navigation.PopAsync();
				}
				catch (Exception es)
				{
					this.ErrorDescription = es.Message;
				}
			});
		}

		public ICommand ExecuteLoginCommand { get; }

		/// <summary>
		/// Version of the running app's assembly.
		/// </summary>
		public string CurrentVersion => Xamarin.Forms.Application.Current.GetType().Assembly.GetName().Version.ToString();

		public string WebPageUrl { get; private set; }

		/// <summary>
		/// On a start of an activated device the enterprise settings are not loaded yet: load
		/// them, then point the company service at the address they give.
		/// </summary>
		public async Task InitializeAsync()
		{
			try
			{
				if (this._app.EnterpriseSettings.Count == 0)
				{
					await this._app.InitializeEnterpriseSettings();
				}
				this._app.CompanyService.Url = this._app.EnterpriseSettings.GetValue<string>("url_company_service");
				this.WebPageUrl = this._app.EnterpriseSettings.GetValue<string>("url_login_page");
			}
			catch (Exception es)
			{
				this.ErrorDescription = es.Message;
			}
		}

		private ObmenoApplication _app;
		private ContentPage _page;
		private ContentPage _firstPage;
		[ObservableProperty]
		private string userCode;
		[ObservableProperty]
		private string password;
		[ObservableProperty]
		private string errorDescription;
	}
}

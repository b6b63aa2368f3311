/*
 * Backs a page of Medicaid contact details by exposing fixed phone numbers, websites and an email
 * address as read-only strings, each paired with a command that hands that value to the device.
 * The constructor wires each command to a private handler. Phone handlers send the number to the
 * system dialer, website handlers give the launcher an https address, the email handler opens a
 * mailto URI, and the close command pops the modal through the inherited Navigation.
 */
namespace GarviRex.Forms.Features.MedicaidCard.Pages.Shared
{
	using System.Threading.Tasks;

	using GarviRex.Forms.Extensions;

	using Xamarin.CommunityToolkit.ObjectModel;
	using Xamarin.Essentials;

	/// <summary>
	///  ViewModel for MedicaidInformationPageViewModel Page.
	/// </summary>
	public class MedicaidInformationPageViewModel : BaseViewModel
	{
		#region INSTANCE

		/// <summary>
		/// Initializes a new instance of the <see cref="MedicaidInformationPageViewModel" /> class.
		/// </summary>
		public MedicaidInformationPageViewModel()
		{
			// Each handler reads its matching string property, so changing a number or address
			// only means editing that property.
			this.CustomerServicePhoneCommand = new AsyncCommand(this.ExecuteCSPhoneCommand);
			this.CustomerServiceWebsiteCommand = new AsyncCommand(this.ExecuteCSWebsiteCommand);
			this.CustomerServiceEmailCommand = new AsyncCommand(this.ExecuteCSEmailCommand);
			this.HealthyPlanWebsiteCommand = new AsyncCommand(this.ExecuteHPWebsiteCommand);
			this.HealthyPlanPhoneCommand = new AsyncCommand(this.ExecuteHPPhoneCommand);
            this.ReportCommand = new AsyncCommand(this.ExecuteReportCommand);
            this.PharmacyCommand = new AsyncCommand(this.ExecutePharmacyCommand);
            this.CloseCommand = new AsyncCommand(this.ExecuteCloseCommand);
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// The hyphens here are only for display, because the dial handlers strip them before
		/// dialing.
		/// </summary>
		public string CSPhone => "1-800-555-0100";

        public string CSWebsite => "benefits.example";

        public string CSEmail => "help@benefits.example";

        public string HPWebsite => "www.healthplan.example";

        public string HPPhone => "1-800-555-0101";

        public string ReportPhone => "1-800-555-0102";

        public string PharmacyPhone => "1-800-555-0103";

        public IAsyncCommand CustomerServicePhoneCommand { get; set; }

		public IAsyncCommand CustomerServiceWebsiteCommand { get; set; }

        public IAsyncCommand CustomerServiceEmailCommand { get; set; }

        public IAsyncCommand HealthyPlanWebsiteCommand { get; set; }

        public IAsyncCommand HealthyPlanPhoneCommand { get; set; }

        public IAsyncCommand ReportCommand { get; set; }

        public IAsyncCommand PharmacyCommand { get; set; }

        public IAsyncCommand CloseCommand { get; set; }

        #endregion

        #region METHODS

        private async Task ExecuteCSPhoneCommand()
        {
            // Stripping hyphens turns 1-800-555-0100 into 18005550100 before it reaches the
            // dialer.
            PhoneDialer.Open(this.CSPhone.Replace("-", string.Empty));
        }

        private async Task ExecuteCSWebsiteCommand()
        {
            await Launcher.OpenAsync("https://" + this.CSWebsite);
        }

        private async Task ExecuteCSEmailCommand()
        {
            // Wrapping the address in a mailto URI makes the launcher treat it as an email address
            // rather than a web page.
            await Launcher.OpenAsync(new System.Uri("mailto:" + this.CSEmail));
        }

        private async Task ExecuteHPWebsiteCommand()
        {
            await Launcher.OpenAsync("https://" + this.HPWebsite);
        }

        private async Task ExecuteHPPhoneCommand()
        {
            PhoneDialer.Open(this.HPPhone.Replace("-", string.Empty));
        }

        private async Task ExecuteReportCommand()
        {
            PhoneDialer.Open(this.ReportPhone.Replace("-", string.Empty));
        }

        private async Task ExecutePharmacyCommand()
        {
            PhoneDialer.Open(this.PharmacyPhone.Replace("-", string.Empty));
        }

        private async Task ExecuteCloseCommand()
        {
            // Pops the modal page through the shared Navigation extension.
            await this.Navigation.PopModalSafely(true);
        }

        #endregion
    }
}

/*
 * Builds the page from its markup and, on a tap, logs the tap and opens the configured about
 * address outside the app.
 */
namespace GarviRex.Forms.Features.Dashboard.Settings {
	
	
	public partial class AboutPage : global::Xamarin.Forms.ContentPage {
		
		public AboutPage() {
			this.InitializeComponent();
		}
		
		private async void HandleLearnMoreTapped(object sender, global::System.EventArgs e) {
			global::GarviRex.Forms.Configuration.App.Logger.Log("Torvevik Link Tapped", null);
			// The Uri constructor throws if AboutUrl is null or not an absolute address.
			global::Xamarin.Forms.Device.OpenUri(new global::System.Uri(global::GarviRex.Forms.Configuration.App.ConfigState.AboutUrl));
		}
	}
}

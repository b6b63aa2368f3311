/*
 * Opens the platform share sheet with the title, text and link taken from app configuration.
 */
namespace GarviRex.Forms.Helpers
{
	using Configuration;
	using System.Threading.Tasks;
	using Xamarin.Essentials;

	public static class ShareService
	{
		public static Task OpenShareSheet()
		{
			// Raised before the sheet opens and not cleared here.
			App.IsShowingOSDialog = true;

			var request = new ShareTextRequest
			{
				Title = App.ConfigState.ShareTitle,
				Text = App.ConfigState.ShareText,
				Uri = App.ConfigState.ShareUrl
			};

			return Share.RequestAsync(request);
		}
	}
}

/*
 * Builds the home page's view tree in code: a background image behind a scroll view that stacks
 * the navigation bar, license frame, license button, wildlife frame and credential tiles. Controls
 * bind by member name to HomePageViewModel, so they resolve against the page's BindingContext.
 * Credential tiles are frames made by CreateCredentialTile, which uses AddTapCommand to attach a
 * tap bound to a view-model command.
 */
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Credentials.Services;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Identifiers = GarviRex.Forms.Configuration.Identifiers;

namespace GarviRex.Forms.Features.Dashboard.Pages.Home
{
	public partial class HomePage
	{
		private Image imgBackgroundImage;
		private StackLayout NavigationBar;
		private StackLayout ldwfLayout;
		private Frame ldwfFrame;
		private Image imgLicense;
		private Image imgOverlay;
		private Grid imageLayout;
		private HeavyLabel lblTapLicense;
		private Frame licenseFrame;
		private PrimaryButton btnHome;

		/// <summary>
		/// Shared by the count label's text and visibility bindings; the converter hides the label
		/// when the formatted count is null or empty.
		/// </summary>
		private static readonly string s_vehicleRegistrationCountPath =
			$"{nameof(HomePageViewModel.CredentialSummary)}.{nameof(CredentialSummaryModel.VehicleRegistration)}.{nameof(CredentialSummaryItemModel.ExpiredOrExpiringCountFormatted)}";

		/// <summary>
		/// Builds the page layout and binds it to the <see cref="HomePageViewModel"/>.
		/// </summary>
		private void InitializeComponent()
		{
			AutomationId = Identifiers.HomePage.Id;
			imgBackgroundImage = new Image { Aspect = Aspect.AspectFill };

			NavigationBar = new StackLayout();

			var credentialsLayout = new StackLayout();

			credentialsLayout.Children.Add(
				CreateCredentialTile(null, nameof(HomePageViewModel.ConcealedCarryPermitCommand), Identifiers.HomePage.ConcealedCarryPermitCard));

			var vehicleRegistrationTile =
				CreateCredentialTile(nameof(HomePageViewModel.IsVREnabled), nameof(HomePageViewModel.VehicleRegistrationCommand), Identifiers.HomePage.VehicleRegistrationCard);
			var lblVehicleRegistrationCount = new HeavyLabel();
			lblVehicleRegistrationCount.SetBinding(Label.TextProperty, s_vehicleRegistrationCountPath);
			lblVehicleRegistrationCount.SetBinding(VisualElement.IsVisibleProperty, s_vehicleRegistrationCountPath, converter: new IsNotNullOrEmptyConverter());
			vehicleRegistrationTile.Content = lblVehicleRegistrationCount;
			credentialsLayout.Children.Add(vehicleRegistrationTile);

			var mcoLayout = new StackLayout();
			mcoLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(HomePageViewModel.IsMCOEnabled));
			mcoLayout.Children.Add(CreateCredentialTile(null, nameof(HomePageViewModel.MedicaidCardCommand), Identifiers.HomePage.MedicaidCard));
			mcoLayout.Children.Add(CreateCredentialTile(null, nameof(HomePageViewModel.HealthCardCommand), Identifiers.HomePage.HealthCard));
			credentialsLayout.Children.Add(mcoLayout);

			ldwfLayout = new StackLayout();
			ldwfFrame = new Frame { Content = ldwfLayout, AutomationId = Identifiers.HomePage.WildlifeCard };
			AddTapCommand(ldwfFrame, nameof(HomePageViewModel.RaldeviaActionCommand));

			credentialsLayout.Children.Add(
				CreateCredentialTile(nameof(HomePageViewModel.IsMdlEnabled), nameof(HomePageViewModel.MdlCommand)));

			imgLicense = new Image { Aspect = Aspect.AspectFit };
			imgLicense.SetBinding(Image.SourceProperty, nameof(HomePageViewModel.LicenseImageSource));

			imgOverlay = new Image { Aspect = Aspect.AspectFit };

			var lblLicenseOverlay = new Label();
			lblLicenseOverlay.SetBinding(Label.TextProperty, nameof(HomePageViewModel.LicenseOverlayText));

			imageLayout = new Grid();
			imageLayout.Children.Add(imgLicense);
			imageLayout.Children.Add(imgOverlay);
			imageLayout.Children.Add(lblLicenseOverlay);

			var lblLicenseStatus = new Label();
			lblLicenseStatus.SetBinding(Label.TextProperty, nameof(HomePageViewModel.LicenseStatusText));
			lblLicenseStatus.SetBinding(VisualElement.IsVisibleProperty, nameof(HomePageViewModel.IsLicenseStatusVisible));

			lblTapLicense = new HeavyLabel();

			var licenseLayout = new StackLayout();
			licenseLayout.Children.Add(imageLayout);
			licenseLayout.Children.Add(lblLicenseStatus);
			licenseLayout.Children.Add(lblTapLicense);

			licenseFrame = new Frame { Content = licenseLayout };

			btnHome = new PrimaryButton();
			btnHome.SetBinding(Button.TextProperty, nameof(HomePageViewModel.LicenseButtonText));
			btnHome.SetBinding(VisualElement.IsVisibleProperty, nameof(HomePageViewModel.LicenseActionVisible));
			btnHome.SetBinding(Button.CommandProperty, nameof(HomePageViewModel.LicenseActionCommand));

			var contentLayout = new StackLayout();
			contentLayout.Children.Add(NavigationBar);
			contentLayout.Children.Add(licenseFrame);
			contentLayout.Children.Add(btnHome);
			contentLayout.Children.Add(ldwfFrame);
			contentLayout.Children.Add(credentialsLayout);

			var root = new Grid();
			root.Children.Add(imgBackgroundImage);
			root.Children.Add(new ScrollView { Content = contentLayout });

			Content = root;
		}

		/// <summary>
		/// Creates a tappable credential tile, optionally bound to a visibility flag.
		/// </summary>
		private static Frame CreateCredentialTile(string visibilityPath, string commandPath, string automationId = null)
		{
			var tile = new Frame { AutomationId = automationId };

			// A null path leaves IsVisible at its default of true, as for the concealed carry
			// tile.
			if (visibilityPath != null)
			{
				tile.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			}

			AddTapCommand(tile, commandPath);

			return tile;
		}

		/// <summary>
		/// Adds a tap gesture bound to the given command.
		/// </summary>
		private static void AddTapCommand(View view, string commandPath)
		{
			var tap = new TapGestureRecognizer();
			// The recognizer takes its binding context from the view it is added to.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
			view.GestureRecognizers.Add(tap);
		}
	}
}

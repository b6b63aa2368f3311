/*
 * Shows a QR code that encodes the user's license with a chosen set of shared data scopes, and
 * redraws it once a second while the tab is visible. OnAppearing sets keepRendering, keeps the
 * screen awake and starts a timer that invalidates the canvas. OnPainting builds the scope from
 * the three toggle flags, asks VerifyYouProvider to encode it and draws the result. Without a
 * purchased license it draws a fixed sample string over sample license details and shows the
 * warning label. OnDisappearing clears keepRendering, which ends the timer at its next tick.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Rendering.QR;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Mdl.Obsolete;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.VerifyYou;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
	public partial class VerifyYouCodeView: TabContentView, ILifecycleEvents
	{
		public static readonly BindableProperty VerifyYouLabelVisibleProperty = BindableProperty.Create(nameof(VerifyYouLabelVisible), typeof(bool),typeof(VerifyYouRemoteView), null, BindingMode.OneWay);

		private readonly VerifyYouProvider verifyYouProvider;
		private RenderQrCode render;
		/// <summary>
		/// The timer callback returns this value, so the repaint loop stops on the first tick after
		/// it becomes false.
		/// </summary>
		private bool keepRendering;
		/// <summary>
		/// The three scope flags are set to true in the constructor and flipped by the toggle
		/// handlers, and OnPainting reads them on every frame.
		/// </summary>
		private bool ageEnabled;
		private bool nameEnabled;
		private bool licenseNumberEnabled;
		public VerifyYouCodeView()
		{
			InitializeComponent();

			BindingContext = this;

			verifyYouProvider = App.Resolve<VerifyYouProvider>();

			// The canvas is a square sized from the shorter screen side, less the frame's margins
			// and padding. For a 400 by 800 screen with margins of 10 and padding of 5 on each
			// side, that gives 400 - 20 - 10 = 370.
			int minCanvasDimensions = App.ScreenWidth > App.ScreenHeight ? App.ScreenHeight : App.ScreenWidth;

			canvasView.WidthRequest =
				minCanvasDimensions - canvasFrame.Margin.Left - canvasFrame.Margin.Right - canvasFrame.Padding.Left -
				canvasFrame.Padding.Right;

			canvasView.HeightRequest = canvasView.WidthRequest;
			canvasFrame.HeightRequest = canvasView.HeightRequest;
			ageEnabled = true;
			nameEnabled = true;
			licenseNumberEnabled = true;
		}
		
		public bool VerifyYouLabelVisible { get => (bool)this.GetValue(VerifyYouLabelVisibleProperty); set => this.SetValue(VerifyYouLabelVisibleProperty, value); }

		public override Task OnAppearing()
		{
			keepRendering = true;
			DeviceDisplay.KeepScreenOn = true;
			SetOptionText();
			
			Device.StartTimer(TimeSpan.FromSeconds(1), () =>
			{
				canvasView.InvalidateSurface();
				return keepRendering;
			});

			return Task.CompletedTask;
		}

		public override Task OnDisappearing()
		{
			keepRendering = false;
			DeviceDisplay.KeepScreenOn = false;
			
			return Task.CompletedTask;
		}

		private void OnPainting(object sender, SKPaintSurfaceEventArgs e)
		{
			// Skips frames drawn before layout has given the canvas a usable size.
			if (canvasView.CanvasSize.Width < 10)
			{
				return;
			}

			// Sample details are used whenever real details are missing or the license is not
			// purchased. That is the same case in which the sample string is drawn below, so the
			// portrait always matches the QR contents.
			var licenseDetailsState = App.LicenseDetailsState == null || !(App.LicenseState?.IsPurchased ?? false) ?
				LicenseStateHelper.SampleLicenseDetailsState : App.LicenseDetailsState;
			
			var portrait =
				licenseDetailsState.LicenseMedia.FirstOrDefault(x => x.LicenseMediaType == "FrontPortrait");

			// Status and Portrait are always shared, matching the footnote under the switches.
			VerifyYouDataScopes scope = VerifyYouDataScopes.ValidLicenseCheck | VerifyYouDataScopes.DriversLicensePortrait;
			
			// For example, with age and name on and license number off, the scope becomes
			// ValidLicenseCheck | DriversLicensePortrait | CoarseAgeCheck | LicenseNameAccess.
			if (ageEnabled)
			{
				scope |= VerifyYouDataScopes.CoarseAgeCheck;
			}

			if (nameEnabled)
			{
				scope |= VerifyYouDataScopes.LicenseNameAccess;
			}

			if (licenseNumberEnabled)
			{
				scope |= VerifyYouDataScopes.LicenseNumberAccess;
			}

			var canvas = e.Surface?.Canvas;
			string stringToRender = string.Empty;

			if (App.LicenseState != null && App.LicenseDetailsState != null && App.LicenseState.IsPurchased)
			{
				var encodedState = verifyYouProvider.Encode(App.LicenseState.SecretId, scope);
				// On any encode failure the canvas is cleared and the method returns, so no QR
				// code is drawn and the labels keep their previous visibility.
				if (encodedState == null || encodedState.ExceptionalCase || !string.IsNullOrEmpty(encodedState.ErrorMessage))
				{
					canvas.Clear();
					return;
				}
				
				stringToRender = encodedState.EncodedValue;
				lblWarning.IsVisible = false;
				lblVerifyMeHelp.IsVisible = true;
				licenseInfoLayout.IsVisible = true;
				
				// Refills the labels when any of them is still empty. This covers license data
				// that arrives after OnAppearing has already run SetOptionText.
				if (ageLbl.Text == string.Empty || nameLbl.Text == string.Empty || statusLbl.Text == string.Empty ||
				    licenseNumberLbl.Text == string.Empty || portraitLbl.Text == string.Empty)
				{
					SetOptionText();
				}
			}
			else
			{
				stringToRender = "This is a sample encoded value";
				lblWarning.IsVisible = true;
				lblVerifyMeHelp.IsVisible = false;
				licenseInfoLayout.IsVisible = false;
			}
			
			// A new renderer is built on every paint. Its size equals the canvas width, so the
			// code fills the square canvas, and the portrait, if one was found, is drawn into it.
			render = new RenderQrCode
			{
				ProfileImage = portrait?.Data,
				QrContents = stringToRender,
				DarkColor = SKColors.Black,
				LightColor = SKColors.White,
				Opacity = 160,
				Size = (int)canvasView.CanvasSize.Width,
				Margin = 0,
				DataDotScale = .25f
			};

			render.OnPainting(canvas);
		}
		
		private void SetOptionText()
		{
			var license = App.LicenseState;
			var licenseDetails = App.LicenseDetailsState;

			// When either license object is missing, all five labels are blanked. OnPainting
			// treats a blank label as a signal to call this method again.
			if (license != null && licenseDetails != null)
			{
				statusLbl.Text = license.PersonalStatus.ToTitleCase();
				ageLbl.Text = licenseDetails.DateOfBirth.GetCoarseAge(TimeZoneInfo.Local);
				nameLbl.Text = (license.FirstName + " " + license.MiddleName + " " + license.LastName + " " + license.Suffix).ToTitleCase();
				licenseNumberLbl.Text = license.DriverLicenseNumber;
				portraitLbl.Text = "Yes";
			}
			else
			{
				statusLbl.Text = string.Empty;
				ageLbl.Text = string.Empty;
				nameLbl.Text = string.Empty;
				licenseNumberLbl.Text = string.Empty;
				portraitLbl.Text = string.Empty;
			}
		}

		async void DisplayInfoPopup(object sender, EventArgs e) => await Navigation.PushModalAsync(new WhatIsVerifyYouPage(), false);

		/// <summary>
		/// Each toggle event flips its flag, and the new scope appears in the QR code at the next
		/// one-second repaint.
		/// </summary>
		void AgeToggled(object sender, ToggledEventArgs e) => ageEnabled = !ageEnabled;
		
		void NameToggled(object sender, ToggledEventArgs e) => nameEnabled = !nameEnabled;

		void LicenseNumberToggled(object sender, ToggledEventArgs e) => licenseNumberEnabled = !licenseNumberEnabled;
	}
}

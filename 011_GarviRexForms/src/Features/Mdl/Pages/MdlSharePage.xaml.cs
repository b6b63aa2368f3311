/*
 * Shows a sharing page that reacts to its view model's engagement events, keeping the screen awake
 * and sizing a square barcode to the screen while an engagement runs; the finalizer removes the
 * handlers.
 */
using System;
using GarviRex.Forms.Features.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat;
using ZXing.Common;
using Application = Xamarin.Forms.Application;

namespace GarviRex.Forms.Features.Mdl.Pages
{
	public partial class MdlSharePage : BasePage
	{
		private readonly MdlSharePageViewModel vm;
		public MdlSharePage(MdlSharePageViewModel vm) : base(vm)
		{
			this.vm = vm;

			InitializeComponent();

			vm.SharingEngagementStarted += HandleSharingEngagementStarted;
			vm.SharingEngagementEnded += HandleSharingEngagementEnded;
		}

		~MdlSharePage()
		{
			if (vm == null) return;
			vm.SharingEngagementStarted -= HandleSharingEngagementStarted;
			vm.SharingEngagementEnded -= HandleSharingEngagementEnded;
		}

		protected override async void OnAppearing()
		{
			await vm.OnAppearing();
		}

		private async void HandleSharingEngagementStarted(object sender, EventArgs e)
		{
			// While engaged, pausing the app on Android no longer raises the page's disappearing
			// event.
			Application.Current.On<Android>().SendDisappearingEventOnPause(value: false);

			DeviceDisplay.KeepScreenOn = true;

			// Skips the refresh while an approval is pending.
			if (!vm.IsApprovalInProgress)
				await vm.OnAppearing();
			var width = (int)Device.Info.PixelScreenSize.Width;
			// Widths outside 301–9999 keep the current options; a 1080-pixel-wide screen gives a
			// 1080×1080 barcode.
			if (width <= 300 || width >= 10000) return;
			vm.BarcodeOptions = new EncodingOptions
			{
				PureBarcode = true,
				Width = width,
				Height = width
			};
		}

		private void HandleSharingEngagementEnded(object sender, EventArgs e)
		{
			Application.Current.On<Android>().SendDisappearingEventOnPause(value: true);

			DeviceDisplay.KeepScreenOn = false;
		}

		/// <summary>
		/// Returning true consumes the back press, so the page can't be left this way.
		/// </summary>
		protected override bool OnBackButtonPressed() => true;
	}
}

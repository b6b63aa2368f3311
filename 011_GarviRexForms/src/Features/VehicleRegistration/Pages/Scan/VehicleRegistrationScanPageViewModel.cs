/*
 * View model for the scanner when it reads a vehicle registration card. It limits scanning to
 * PDF417 and turns off mDL engagement. It turns barcode data into a VehicleRegistrationViewModel.
 * On success it plays a sound, raises BarcodeScanned and pops the page. On failure it shows an
 * error and keeps the scanner open.
 */
using System;
using System.Threading.Tasks;
using Common.Iso18013.Engagement;
using Common.Iso18013.SessionManagers.Reader;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Features.VehicleRegistration.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;
using SoundEffects = GarviRex.Forms.Resource.Helpers.SoundEffects;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Scan;
public class VehicleRegistrationScanPageViewModel : CredentialScannerPageViewModel
{
	public override string TopBarText => "Scan your vehicle registration bar code.\nCover the small QR code before\nscanning if your registration\ncard has one.";

	public override string BottomBarText => "Scanning will happen automatically";

	public override string BottomButtonText => "Cancel";

	/// <summary>
	/// PDF417 is the only symbology requested. The top bar text tells the user to cover any QR code
	/// that is also on the card.
	/// </summary>
	public override ScannerSymbology[] Symbologies => new[] { ScannerSymbology.PDF417 };

	public override bool CanShowVerifyYouProCompany => false;

	/// <summary>
	/// Subscribers get the parsed registration before the scanner page is popped.
	/// </summary>
	public event EventHandler<VehicleRegistrationViewModel> BarcodeScanned;

	/// <summary>
	/// The primary button is labelled "Cancel", so it only leaves the scanner.
	/// </summary>
	protected override Task ExecutePrimaryActionCommand()
	{
		return Navigation.PopAsync();
	}

	public override async Task NativeScanningComplete(BarcodeScanResult result)
	{
		var resultViewModel = VehicleRegistrationBarcodeParser.ParseBarcode(result.BarcodeData);

        // A null parse result means the barcode data could not be read as a registration. The page
        // stays open so the user can scan again.
        if(resultViewModel is null)
        {
            await DialogService.ShowError("We are unable to read the barcode on your vehicle registration. Please turn your flashlight on and try again.");
            App.Logger.LogError($"Vehicle Registration Scan - Could not parse PDF417 code on vehicle registration.");
            return;
        }

        SoundEffects.Scanned();
        // The event is raised before PopAsync, so handlers run while this page is still on the
        // stack.
        BarcodeScanned?.Invoke(this, resultViewModel);
        await Navigation.PopAsync();

		App.Logger.Log($"Vehicle registration information scanned.");
	}

	/// <summary>
	/// With mDL scanning off, the NFC and engagement overrides below throw NotSupportedException if
	/// they are ever called.
	/// </summary>
	protected override  bool ShouldScanForMdl { get => false; }

	protected override void ReadNfcTag(byte[] nfcTag)
	{
		throw new NotSupportedException();
	}

	protected override Task MdlHandleEngage(IMdlReadEngageRequest arg, System.Threading.CancellationToken cancellationToken)
	{
		throw new NotSupportedException();
	}
}

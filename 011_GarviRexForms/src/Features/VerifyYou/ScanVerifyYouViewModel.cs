/*
 * Runs a scanner page that reads QR and PDF417 codes and routes each scan by its content. SMART
 * Health Card payloads, which may be split over several QR codes, are put back together and
 * verified. Certain https links go to the app-link processor for remote verification approval.
 * mdoc: codes and NFC tags start an mDL reader session, and any other QR code is sent to the API
 * as a code. PDF417 licence barcodes are parsed and sent for verification. A company selection
 * kept in the user state turns on company mode, which adds the device location to scans and needs
 * location permission before the camera runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Common.Iso18013.OfflineRetrieval.Request;
using Common.Iso18013.SessionManagers.Reader;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Popups.HealthCards;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Features.VerifyYou.HealthCards;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using Xamarin.Essentials;
using Xamarin.Forms;
using SoundEffects = GarviRex.Forms.Resource.Helpers.SoundEffects;

namespace GarviRex.Forms.Features.VerifyYou;

public class ScanVerifyYouViewModel : ScannerPageViewModel
{
	/// <summary>
	/// Segment state for multi-part health card QR codes. It holds the index just read, the total
	/// given in the header, and the payloads collected so far keyed by index. All three are reset
	/// once a card is assembled, cancelled or handled as a single code.
	/// </summary>
	private int currentBarcodeSegment;
	private int totalBarcodeSegments;
	private Dictionary<int, string> barcodeSegments = new Dictionary<int, string>();
	private readonly ApiService apiService = App.Resolve<ApiService>();
	private readonly VerifyYouSmartHealthCardService verifyYouSmartHealthCardService = new VerifyYouSmartHealthCardService();
	private readonly IAppLinkProcessor appLinkProcessor;
	/// <summary>
	/// The popup the mDL session is showing now, kept so each stage can dismiss the previous one
	/// before showing the next.
	/// </summary>
	private Popup currentPopup;

	public override string TopBarText => "Scan a VerifyYou™ Code or SMART Health Card";

	public override string BottomBarText => "Scanning will happen automatically";

	/// <summary>
	/// A new two-element array is built on every read.
	/// </summary>
	public override ScannerSymbology[] Symbologies => new ScannerSymbology[2]
	{
		ScannerSymbology.QR,
		ScannerSymbology.PDF417
	};

	/// <summary>
	/// False when no config state is loaded.
	/// </summary>
	public override bool CanShowVerifyYouProCompany => App.ConfigState?.IsVerifyYouProCustomer ?? false;

	public ScanVerifyYouViewModel()
	{
		RefreshCompany();
		appLinkProcessor = App.Resolve<IAppLinkProcessor>();
		// Runs RefreshCompany again each time the RefreshCompany message arrives, so the company
		// list follows config updates.
		MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "RefreshCompany", delegate
		{
			RefreshCompany();
		});
	}

	/// <summary>
	/// Dispatches on symbology, then on prefix in a fixed order. An https code that IsPotentialLink
	/// rejects is not an mdoc: code, so it goes to SubmitVerifyYouCode.
	/// </summary>
	public override async Task NativeScanningComplete(BarcodeScanResult result)
	{
		if (result.Symbology == ScannerSymbology.QR)
		{
			if (result.BarcodeData.StartsWith("shc:"))
			{
				await HandleSmartHealthCardScan(result);
			}
			else if (result.BarcodeData.StartsWith("https:") && appLinkProcessor.IsPotentialLink(result.BarcodeData))
			{
				await HandleLinkScan(result);
			}
			else if (result.BarcodeData.StartsWith("mdoc:"))
			{
				await HandleMdlScan(result);
			}
			else
			{
				await SubmitVerifyYouCode(result);
			}
		}
		else if (result.Symbology == ScannerSymbology.PDF417)
		{
			await DisplayAamvaResults(result);
		}
		else
		{
			// Reached for any symbology other than QR and PDF417; the scanner restarts when the
			// error is closed.
			await DialogService.ShowError("You have scanned an invalid barcode.", "Oops", "Close", delegate
			{
				StartScanner();
			});
		}
	}

	protected override async Task<bool> CanActivateCamera()
	{
		// Starts true, so outside company mode, or when personal use is selected, the camera is
		// allowed without a location check.
		bool flag = true;
		if (CanShowVerifyYouProCompany && base.HasCompanySelected)
		{
			bool valueOrDefault = flag;
			flag = valueOrDefault & (await CheckLocationPermissions());
		}
		return flag;
	}

	protected override async Task CompanyChanged()
	{
		if (App.ConfigState.IsVerifyYouProCustomer)
		{
			if (SelectedCompany != null)
			{
				int id = SelectedCompany.Id;
				UserState currentUserState = App.CurrentUserState;
				int? verifyYouProCompanyId = currentUserState.VerifyYouProCompanyId;
				int num = 0;
				// True only when the stored company id was positive and the new selection has a
				// negative id, as the personal entry's -1 does. For example, stored 12 and new -1
				// gives true and shows the alert below.
				bool flag = verifyYouProCompanyId.GetValueOrDefault() > num && verifyYouProCompanyId.HasValue && id < 0;
				// Only positive ids are stored; the personal entry's -1 is saved as null.
				currentUserState.VerifyYouProCompanyId = ((id > 0) ? new int?(id) : ((int?)null));
				App.CurrentUserState = currentUserState;
				if (flag)
				{
					await DialogService.ShowAlert("Now Using Personal Account", "You have switched from the company account to your personal account. Credential scans will not be logged in the system.", "Close");
				}
			}
			// If location is already granted or not needed, the scanner starts. Otherwise it is
			// stopped, and the permission request decides whether it restarts.
			if (await CanShowScanner())
			{
				await StartScanner();
			}
			else
			{
				await StopScanner();
				if (await CheckLocationPermissions())
				{
					await StartScanner();
				}
			}
		}
		// Raised even outside company mode so bound views refresh.
		OnPropertyChanged("BackgroundColor");
		OnPropertyChanged("SelectedCompany");
		OnPropertyChanged("ScannerName");
	}

	public override async Task OnTabAppearing()
	{
		await base.OnTabAppearing();
		// Runs after the base tab logic and shows a prompt only when a company delta is pending.
		await PromptNewVerifyYouProCompany();
	}

	protected override bool ShouldScanForMdl => true;

	public string ReferenceNumber { get; set; }

	protected void RefreshCompany()
	{
		if (CanShowVerifyYouProCompany)
		{
			// Personal entry with id -1. CompanyChanged treats negative ids as personal use.
			VerifyYouProCompanyContract verifyYouProCompanyContract = new VerifyYouProCompanyContract(-1, PersonalUseString);
			Companies.Clear();
			foreach (VerifyYouProCompanyContract company in App.ConfigState.VerifyYouProCompanies)
			{
				Companies.Add(company);
			}
			// Inserted at the top only if the config list has no entry with the personal name, so
			// this method adds it at most once.
			if (Companies.All((VerifyYouProCompanyContract x) => x.Name != PersonalUseString))
			{
				Companies.Insert(0, verifyYouProCompanyContract);
			}
			// Picks the company whose id matches the stored one and falls back to the personal
			// entry. A null stored id matches no company, because int compared with a null int? is
			// false.
			VerifyYouProCompanyContract verifyYouProCompanyContract2 = Companies.FirstOrDefault((VerifyYouProCompanyContract x) => x.Id == App.CurrentUserState?.VerifyYouProCompanyId) ?? Companies.SingleOrDefault((VerifyYouProCompanyContract x) => x.Name == PersonalUseString);
			int? num = verifyYouProCompanyContract2?.Id;
			int? num2 = selectedCompany?.Id;
			// Writes the field instead of SelectedCompany, and only when the ids differ; a null on
			// just one side counts as different. The notifications below then refresh the
			// bindings.
			if (!(num.GetValueOrDefault() == num2.GetValueOrDefault() & num.HasValue == num2.HasValue))
			{
				selectedCompany = verifyYouProCompanyContract2;
			}
		}
		OnPropertyChanged("BackgroundColor");
		OnPropertyChanged("SelectedCompany");
		OnPropertyChanged("ScannerName");
		OnPropertyChanged("CanShowVerifyYouProCompany");
		OnPropertyChanged("HasCompanySelected");
	}

	private async Task<bool> CheckLocationPermissions()
	{
		PermissionStatus permissionStatus = await this.CheckPermissions(new Permissions.LocationWhenInUse(), base.HasCompanySelected);
		// Android disclosure path, taken when permission is neither granted nor unknown and the
		// disclosure has not been accepted yet. Accepting records that, so it is not asked again,
		// then requests permission and starts the scanner on success.
		if (permissionStatus != PermissionStatus.Granted && permissionStatus != PermissionStatus.Unknown && Device.RuntimePlatform == "Android" && !App.CurrentUserState.HasAcceptedLocationProminentDisclosure && await DialogService.ShowConfirm("Location Access", "GarviRex requires permission to access your device's precise location to use this feature. Your location is used to determine where a commercial scan occurs for compliance purposes.", "Accept", "Deny", null))
		{
			UserState currentUserState = App.CurrentUserState;
			currentUserState.HasAcceptedLocationProminentDisclosure = true;
			App.CurrentUserState = currentUserState;
			permissionStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
			if (permissionStatus == PermissionStatus.Granted)
			{
				await StartScanner();
				return true;
			}
		}
		// Any result other than Granted, including Unknown or a declined disclosure, shows the
		// settings prompt and returns false.
		if (permissionStatus != PermissionStatus.Granted)
		{
			await ShowPermissionDeniedPrompt("To scan for a Verify You Pro company, you must enable precise location permissions in your device settings.");
		}
		return permissionStatus == PermissionStatus.Granted;
	}

	/// <summary>
	/// True outside company mode. In company mode it is true when personal use is selected or
	/// location is already granted. It only checks status and never prompts.
	/// </summary>
	public async Task<bool> CanShowScanner()
	{
		if (!CanShowVerifyYouProCompany)
		{
			return true;
		}
		PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
		return !base.HasCompanySelected || permissionStatus == PermissionStatus.Granted;
	}

	private async Task SubmitVerifyYouCode(BarcodeScanResult result)
	{
		SoundEffects.Scanned();
		DialogService.ShowLoading("Verifying...");
		VerifyYouContract value;
		// In company mode the code goes inside a contract that carries the company id, location
		// and reference number; otherwise the raw string is sent.
		VerifyYouProContract verifyYouProContract = await GetVerifyYouProContract();
		if (verifyYouProContract != null)
		{
			verifyYouProContract.VerifyYouMessage = result.BarcodeData;
			// A null result from Execute leaves value null, which leads to the restart path below.
			value = (await apiService.Execute((IApiClient x) => x.VerifyOther(verifyYouProContract), showLoading: false, validationErrorPopupTitle: "Oops"))?.Result;
		}
		else
		{
			value = (await apiService.Execute((IApiClient x) => x.VerifyOther(result.BarcodeData), showLoading: false, validationErrorPopupTitle: "Oops"))?.Result;
		}
		DialogService.HideLoading();
		if (value != null)
		{
			// Cleared after a successful result, so the reference number is not attached to the
			// next scan.
			ReferenceNumber = null;
			await DisplayVerifyYouPopup(value);
			App.Logger.Log("VerifyYou Code Scanned");
		}
		else
		{
			// On failure no result popup is shown; the scanner restarts after 400 ms.
			await Task.Delay(400);
			await StartScanner();
			App.Logger.Log("VerifyYou Code Error");
		}
	}

	private async Task DisplayAamvaResults(BarcodeScanResult result)
	{
		// A null parse result means the barcode could not be read, and the user gets an error
		// instead of a result.
		ParsedBarcodeContract license = ParseBarcodeService.ParseBarcode(result.BarcodeData);
		if (license == null)
		{
			await DialogService.ShowError("We are unable to read the barcode on your license. Please turn your flashlight on and try again.", "Oops", "Close", null);
			App.Logger.LogError("Verify You Scan - Could not parse PDF417 code on back of physical license.");
			return;
		}
		SoundEffects.Scanned();
		string formattedName = license.CreateNameScope();
		DialogService.ShowLoading("Verifying...");
		VerifyYouProContract verifyYouProContract = await GetVerifyYouProContract();
		// The company, location and reference fields come from GetVerifyYouProContract and stay
		// null in personal mode.
		PhysicalLicenseVerifyYouContract contract = new PhysicalLicenseVerifyYouContract
		{
			DriverLicenseNumber = license.DriverLicenseNumber,
			AuditNumber = license.AuditNumber,
			IssuerIdentificationNumber = license.IssuerIdentificationNumber,
			VerifyYouProCompanyId = verifyYouProContract?.CompanyId,
			Latitude = verifyYouProContract?.Latitude,
			Longitude = verifyYouProContract?.Longitude,
			ReferenceNumber = verifyYouProContract?.ReferenceNumber,
			Name = formattedName,
			DateOfBirth = license.DateOfBirth,
			ExpirationDate = license.ExpirationDate
		};
		VerifyYouContract value = (await apiService.Execute((IApiClient x) => x.VerifyPhysicalLicense(contract), showLoading: false, validationErrorPopupTitle: "Oops"))?.Result;
		// Server results are used only for Dorneto credentials; other licenses, or a failed
		// call, show just the name and coarse age parsed locally from the barcode.
		if (!contract.IsDornetoCredential || value == null)
		{
			value = new VerifyYouContract
			{
				CredentialType = license.CredentialType,
				ScopeData = new List<VerifyYouScopeData>
				{
					new VerifyYouScopeData
					{
						Scope = VerifyYouDataScopes.LicenseNameAccess,
						ScopeData = formattedName
					},
					new VerifyYouScopeData
					{
						Scope = VerifyYouDataScopes.CoarseAgeCheck,
						ScopeData = license.DateOfBirth.GetCoarseAge(TimeZoneInfo.Local)
					}
				}
			};
		}
		DialogService.HideLoading();
		await DisplayVerifyYouPopup(value);
	}

	/// <summary>
	/// The sub-header reads Driver's License only for that credential type; every other type shows
	/// Identification Card. Dismissing plays the dismiss sound and restarts the scanner.
	/// </summary>
	private async Task DisplayVerifyYouPopup(VerifyYouContract verifyYouContract)
	{
		VerifyYouPopup popup = new VerifyYouPopup("scanVerifyResultPopup", "VerifyYou™ Results", verifyYouContract)
		{
			SubHeaderText = ((verifyYouContract.CredentialType == DornetoCredentialType.DriverLicense) ? "Driver's License" : "Identification Card"),
			IsLargePopup = true
		};
		popup.AddDismiss(async delegate
		{
			SoundEffects.Dismiss();
			await StartScanner();
		});
		await popup.Show();
	}

	/// <summary>
	/// Returns null when no company is selected, and callers treat that as personal mode. Otherwise
	/// it waits up to 5 seconds for a best-accuracy fix and reads the company id from the user
	/// state.
	/// </summary>
	private async Task<VerifyYouProContract> GetVerifyYouProContract()
	{
		if (base.HasCompanySelected)
		{
			Location location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(5.0)));
			return new VerifyYouProContract
			{
				CompanyId = App.CurrentUserState.VerifyYouProCompanyId.Value,
				Latitude = location.Latitude,
				Longitude = location.Longitude,
				ReferenceNumber = ReferenceNumber
			};
		}
		return null;
	}

	private async Task PromptNewVerifyYouProCompany()
	{
		List<VerifyYouProCompanyContract> verifyYouProCompanyDelta = App.VerifyYouProCompanyDelta;
		// Does nothing when no delta of newly added companies is pending.
		if (verifyYouProCompanyDelta == null || !verifyYouProCompanyDelta.Any())
		{
			return;
		}
		Popup popup = new Popup("verifyYouProUpdatePopup", "Verify You Pro change")
		{
			IsLargePopup = true
		};
		// When there are several new companies, only the first by name is offered.
		VerifyYouProCompanyContract company = verifyYouProCompanyDelta.OrderBy((VerifyYouProCompanyContract x) => x.Name).First();
		popup.AddText(company.Name + " has added your GarviRex account as an official scanner for the VerifyYou™ Pro system. Would you like to switch from your personal scanner to the " + company.Name + " scanner? All scans under the business account will be documented in the VerifyYou™ Pro system. You can switch between your personal and VerifyYou™ Pro scanner at any time.", false);
		// Yes selects the company and runs CompanyChanged, which stores the id and handles
		// location permission.
		popup.AddPositiveAction("Yes", async delegate
		{
			SelectedCompany = company;
			await CompanyChanged();
		});
		// The delta is cleared only in the dismiss handler. While it stays set, each
		// OnTabAppearing shows the prompt again.
		popup.AddDismiss(delegate
		{
			App.VerifyYouProCompanyDelta = null;
		});
		await popup.Show();
	}

	private async Task HandleSmartHealthCardScan(BarcodeScanResult barcodeScanResult)
	{
		DialogService.ShowLoading("Verifying...");
		string qrCodeText = barcodeScanResult.BarcodeData.Replace("shc:/", string.Empty);
		// After the prefix is removed, a multi-part code starts with a four-character header such
		// as 1/3/, taken from the first four characters.
		string text = qrCodeText.Substring(0, 4);
		ScannedHealthCardDto results = null;
		// Only single-digit headers match. For 2/3/ the segment index is 2 and the total is 3.
		// Anything else is treated as one complete code.
		if (Regex.IsMatch(text, "^\\d\\/\\d/$"))
		{
			if (!int.TryParse(text.Substring(0, 1), out currentBarcodeSegment) || !int.TryParse(text.Substring(2, 1), out totalBarcodeSegments))
			{
				DialogService.HideLoading();
				await DialogService.ShowError("There was an error verifying this SMART Health Card", "Oops", "Close", async delegate
				{
					await StartScanner();
				});
				return;
			}
			// Scanning a segment that is already held is rejected, and the stored parts stay as
			// they are.
			if (barcodeSegments.ContainsKey(currentBarcodeSegment))
			{
				DialogService.HideLoading();
				await DialogService.ShowError("This barcode has already been scanned. Please scan the next barcode.", "Oops", "Close", async delegate
				{
					await StartScanner();
				});
				return;
			}
			string value = qrCodeText.Substring(4);
			barcodeSegments.Add(currentBarcodeSegment, value);
			// Example: with a total of 3 and segments 1 and 3 held, Count is 2, so scanning goes
			// on. Cancel throws away every part.
			if (barcodeSegments.Count < totalBarcodeSegments)
			{
				DialogService.HideLoading();
				if (!(await DialogService.ShowConfirm("Barcode Scanned", $"Barcode {barcodeSegments.Count} of {totalBarcodeSegments} scanned successfully", "Next", "Cancel")))
				{
					barcodeSegments.Clear();
					currentBarcodeSegment = 0;
					totalBarcodeSegments = 0;
				}
				// The scanner restarts on the main thread whether the user chose Next or Cancel.
				await Device.InvokeOnMainThreadAsync(async delegate
				{
					await StartScanner();
				});
				return;
			}
			// Completion is judged by count alone. The payloads are then joined in ascending index
			// order, so the order they were scanned in does not matter.
			IEnumerable<string> source = from x in barcodeSegments
				orderby x.Key
				select x.Value;
			qrCodeText = string.Join("", source);
		}
		// Reset for both assembled and single codes so the next card starts clean.
		barcodeSegments.Clear();
		currentBarcodeSegment = 0;
		totalBarcodeSegments = 0;
		try
		{
			// A thrown exception is only logged; it leaves results null, which leads to the error
			// path below.
			results = await verifyYouSmartHealthCardService.VerifyHealthCard(qrCodeText);
		}
		catch (Exception ex)
		{
			App.Logger.LogException(ex);
		}
		if (results?.VaccinePatientDto == null)
		{
			DialogService.HideLoading();
			await DialogService.ShowError("There was an error verifying this SMART Health Card", "Oops", "Close", async delegate
			{
				await StartScanner();
			});
			return;
		}
		// Attaches the company id, which is null in personal mode, before the result is shown and
		// logged.
		results.VerifyYouProCompanyId = App.CurrentUserState.VerifyYouProCompanyId;
		VerifyYouHealthCardPopup verifyYouHealthCardPopup = new VerifyYouHealthCardPopup("scanVerifyResultHealthCardPopup", "Health Card Status", results)
		{
			IsLargePopup = true
		};
		verifyYouHealthCardPopup.AddDismiss(async delegate
		{
			await StartScanner();
		});
		await verifyYouHealthCardPopup.Show();
		DialogService.HideLoading();
		// The scan is logged to the API only when some network access exists, after the popup is
		// already showing. What the user sees does not depend on that call.
		if (Connectivity.NetworkAccess != NetworkAccess.None)
		{
			CommandResultBase commandResultBase = await apiService.Execute((IApiClient x) => x.LogVerifyYouHealthCardScan(results), showLoading: false, validationErrorPopupTitle: "Oops");
			if (commandResultBase != null)
			{
				_ = commandResultBase.HasErrors;
			}
		}
	}

	private async Task HandleLinkScan(BarcodeScanResult barcodeScanResult)
	{
		var (isValid, uri) = appLinkProcessor.IsValidUri(barcodeScanResult.BarcodeData);
		// Only valid links whose host ends in ".garvirex.com" and contains "link" are processed;
		// other https codes get the unsupported-code error.
		if (!isValid || !uri.Host.EndsWith(".garvirex.com", StringComparison.InvariantCultureIgnoreCase) || !uri.Host.Contains("link"))
		{
			await DialogService.ShowError("GarviRex only supports VerifyYou codes and SMART Health Cards. Please try a different code.", "Oops", "Close", null);
			return;
		}
		// A stored licence is required before any link is decoded.
		if (App.LicenseState == null)
		{
			await DialogService.ShowAlert("Oops", "You must first add your license to be able to use this feature.", "Close");
			return;
		}
		// The scanned link is decoded first, and ProcessLink is given the decoded text.
		string text = await App.Resolve<IDynamicLinkDecoder>().DecodeDynamicLink(barcodeScanResult.BarcodeData);
		await appLinkProcessor.ProcessLink(text, null, async delegate(DynamicLink link)
		{
			// Links without a token parameter do nothing in this callback.
			if (link.Parameters.TryGetValue("token", out var linkToken))
			{
				CommandResultBase<VerifyYouRemoteContract> commandResultBase = await apiService.Execute((IApiClient c) => c.ValidateRemoteVerifyYouLink(linkToken), showLoading: true, validationErrorPopupTitle: "Oops");
				if (commandResultBase == null)
				{
					await DialogService.ShowError("There was an error submitting your response, please try again.", "Error", "Close", async delegate
					{
						await StartScanner();
					});
				}
				else if (!string.IsNullOrEmpty(commandResultBase.Result?.ErrorMessage) || commandResultBase.HasErrors)
				{
					// Uses the message in the result if there is one, otherwise the first entry in
					// Errors.
					await DialogService.ShowError(commandResultBase.Result?.ErrorMessage ?? commandResultBase.Errors.First().ErrorMessage, "Error", "Close", async delegate
					{
						await StartScanner();
					});
				}
				else
				{
					VerifyYouRemoteContract result = commandResultBase.Result;
					RemoteVerifyApprovalViewModel vm = new RemoteVerifyApprovalViewModel(apiService)
					{
						ReasonText = result.ReasonText,
						Expiration = result.ExpirationTimestamp,
						DataScopes = result.DataScopes,
						LinkToken = linkToken
					};
					RemoteVerifyApprovalPopup remoteVerifyApprovalPopup = new RemoteVerifyApprovalPopup(vm);
					// The outcome is reported when the modal disappears: approval, rejection or an
					// error message. The scanner then restarts in every case.
					remoteVerifyApprovalPopup.Disappearing += async delegate
					{
						if (vm.SuccessfullyApproved)
						{
							await DialogService.ShowSuccess(vm.StatusMessage, "Remote Verification Successful");
						}
						else if (vm.SuccessfullyRejected)
						{
							await DialogService.ShowSuccess(vm.StatusMessage, "Remote Verification Rejected");
						}
						else
						{
							await DialogService.ShowError(vm.ErrorMessage ?? "An unknown error has occurred, please try again later.", "Error", "Close", null);
						}
						await StartScanner();
					};
					// Pushed without animation as a modal page over the app's main page.
					await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(remoteVerifyApprovalPopup, false);
				}
			}
		});
	}

	private async Task HandleMdlScan(BarcodeScanResult result)
	{
		// The scanner is stopped while the QR payload is passed to the mDL session and restarted
		// in finally whether or not reading throws. Exceptions are only logged.
		try
		{
			await StopScanner();
			await MdlSessionHandle.QrCodeRead(result.BarcodeData);
		}
		catch (Exception arg)
		{
			App.Logger.LogException(arg);
		}
		finally
		{
			await StartScanner();
		}
	}

	/// <summary>
	/// Because this is an async void override no caller can await it, so exceptions are caught
	/// here. It uses the same stop, read and restart order as HandleMdlScan.
	/// </summary>
	protected override async void ReadNfcTag(byte[] nfcTag)
	{
		try
		{
			await StopScanner();
			await MdlSessionHandle.NfcTagRead(nfcTag);
		}
		catch (Exception arg)
		{
			App.Logger.LogException(arg);
		}
		finally
		{
			await StartScanner();
		}
	}

	/// <summary>
	/// Connects over the first mode the holder offers and runs one read; while it runs, page
	/// appear and disappear events leave the scanner and the session alone.
	/// </summary>
	protected override async Task MdlHandleEngage(IMdlReadEngageRequest arg, CancellationToken cancellationToken)
	{
		// Set before connecting and cleared in finally, so it is reset even when connecting or the
		// session throws or is cancelled.
		IsConnectingToMdl = true;
		try
		{
			IMdlReadHandle mdlConnection = await arg.ConnectUsing(arg.MdlSupportedModes.First(), cancellationToken);
			// The caller's token reaches both the connection and the session.
			await RunSession(mdlConnection, cancellationToken);
		}
		finally
		{
			IsConnectingToMdl = false;
		}
	}

	private async Task RunSession(IMdlReadHandle mdlConnection, CancellationToken cancellationToken)
	{
		// ISO 18013-5 request for the mDL doctype asking for the given and family names, birth
		// date and portrait, plus the AAMVA DHS_compliance element. Each element's flag is the
		// intent-to-retain flag, which is true only for DHS_compliance.
		DeviceRequest deviceRequest = new DeviceRequest
		{
			Version = "1.0",
			DocRequests = new List<DocRequest>
			{
				new DocRequest
				{
					ItemsRequest = new ItemsRequest
					{
						DocType = "org.iso.18013.5.1.mDL",
						Namespaces = new NameSpaces
						{
							MdlDataElements = new Dictionary<string, bool>
							{
								{ "given_name", false },
								{ "family_name", false },
								{ "birth_date", false },
								{ "portrait", false }
							},
							AamvaDataElements = new Dictionary<string, bool> { { "DHS_compliance", true } }
						}
					}
				}
			}
		};
		// The linked source lets the popup's Cancel stop the request without cancelling the
		// caller's token, while cancelling the caller's token still reaches the request.
		CancellationTokenSource docRequestCancel = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
		// Any popup left over from a previous stage is dismissed so only one is on screen.
		if (currentPopup != null)
		{
			await currentPopup.Dismiss();
			currentPopup = null;
		}
		currentPopup = new Popup(string.Empty, "Sending Request");
		currentPopup.AddText("We have sent a request, they generally need to approve using their device.", false);
		currentPopup.AddNegativeAction("Cancel", delegate
		{
			docRequestCancel.Cancel();
		});
		await currentPopup.Show();
		try
		{
			// The request gets the linked token, so both the popup's Cancel and caller
			// cancellation reach it.
			IReadResponse readResponse = await mdlConnection.Request(deviceRequest, docRequestCancel.Token);
			if (currentPopup != null)
			{
				await currentPopup.Dismiss();
				currentPopup = null;
			}
			// When the holder closed the session, no close notification is sent; the method waits
			// until the user dismisses the notice.
			if (readResponse.RemoteClosed)
			{
				currentPopup = new Popup(string.Empty, "Read Cancelled");
				currentPopup.AddText("The other party disconnected, declined, or rejected your request.", false);
				// Completed from the dismiss handler, so the method, and with it the session,
				// waits until the popup is closed. TrySetResult tolerates the handler running more
				// than once.
				TaskCompletionSource<bool> confirmed = new TaskCompletionSource<bool>();
				currentPopup.AddDismiss(delegate
				{
					confirmed.TrySetResult(result: true);
				});
				await currentPopup.Show();
				await confirmed.Task;
				return;
			}
			// The close notification is sent before the result is shown, so the holder's side ends
			// while the user reads the result.
			await mdlConnection.SendCloseNotification();
			MdlPopup resultPopup = new MdlPopup("scanVerifyResultPopup", "mDL Scan Result", readResponse)
			{
				SubHeaderText = "Result",
				IsLargePopup = true
			};
			currentPopup = resultPopup;
			TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
			resultPopup.AddDismiss(delegate
			{
				SoundEffects.Dismiss();
				done.TrySetResult(result: true);
			});
			await resultPopup.Show();
			// Returns only after dismissal, which keeps IsConnectingToMdl set the whole time the
			// result is on screen.
			await done.Task;
		}
		catch (TaskCanceledException)
		{
			// On cancellation the popup is closed and the holder is notified, with no message
			// shown.
			if (currentPopup != null)
			{
				await currentPopup.Dismiss();
				currentPopup = null;
			}
			await mdlConnection.SendCloseNotification();
		}
		catch (Exception exception)
		{
			// Other failures are logged and the holder is notified. An error popup is then shown,
			// and the method waits until it is dismissed.
			App.Logger.LogException(exception);
			if (currentPopup != null)
			{
				await currentPopup.Dismiss();
				currentPopup = null;
			}
			await mdlConnection.SendCloseNotification();
			Popup errorPopup = new Popup(string.Empty, "Error");
			errorPopup.AddText("We were unable to complete this session.", false);
			errorPopup.AddText("Please try again, contact support if this continues.", false);
			TaskCompletionSource<bool> confirmedError = new TaskCompletionSource<bool>();
			errorPopup.AddDismiss(delegate
			{
				confirmedError.TrySetResult(result: true);
			});
			await errorPopup.Show();
			await confirmedError.Task;
		}
	}
}

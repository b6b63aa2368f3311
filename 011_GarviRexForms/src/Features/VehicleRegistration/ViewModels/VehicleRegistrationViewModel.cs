/*
 * Extends the vehicle registration DTO with read-only display properties for a registration
 * record. Expiry checks go to VehicleRegistrationValidation, and renewal eligibility depends on
 * app configuration and on the signed-in driver's licence number. Status and warning titles,
 * messages and alert types are chosen from those results. Every computed property is re-evaluated
 * on each read from the inherited fields and the settable LastUpdatedDateUtc and RenewalStatus.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.Features.SelriVex.Extensions;
using GarviRex.Common.Unified.Features.SelriVex.Features.Flags;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.ViewModels;

public class VehicleRegistrationViewModel : VehicleRegistrationDto, INotifyPropertyChanged
{
		public DateTimeOffset LastUpdatedDateUtc { get; set; }
		public VehicleRegistrationDto Dto { get; set; }
		/// <summary>
		/// A missing ReferenceId yields Guid.Empty rather than null.
		/// </summary>
		public Guid Id => ReferenceId ?? Guid.Empty;
		public string RenewalStatus { get; set; }

		public string ExpirationDateFormatted => ExpirationDate.ToString("MM/yyyy");
		/// <summary>
		/// A null LastRenewalProcessUtc formats the type's default value instead of throwing;
		/// RenewalStatusMessage tests for null before using this.
		/// </summary>
		public string LastRenewalProcessDateFormatted => LastRenewalProcessUtc.GetValueOrDefault().ToString("MM/dd/yyyy");
		public bool IsExpired => VehicleRegistrationValidation.IsExpired(ExpirationDate);
		public bool IsExpiring => VehicleRegistrationValidation.IsExpiring(ExpirationDate);
		public int DaysToExpiration => VehicleRegistrationValidation.GetDaysUntilExpiration(ExpirationDate);
		public bool IsExpiredOrExpiring => VehicleRegistrationValidation.IsExpiredOrExpiring(ExpirationDate);
		public bool ShowDetailsButton => SearchResponseType.IsProvisionable();
		public bool ShowAsIneligible => !ShowDetailsButton;

		public bool IsRenewalEnabled => GarviRex.Forms.Configuration.App.ConfigState?.VRRenewalAllowed ?? false;
		public bool IsReadyForRenewal => IsExpiredOrExpiring && IsEligibleForRenewal;
		/// <summary>
		/// CanRenew already requires renewal to be enabled and the record to be expired or
		/// expiring, so the extra condition here is that no renewal is pending.
		/// </summary>
		public bool IsRenewalActionEnabled => IsExpiredOrExpiring && IsRenewalEnabled && CanRenew && !IsRenewalPending;
		/// <summary>
		/// A null ConfigState counts as renewal disabled. The record's licence number must equal
		/// the app's current one. Any RenewalStatus other than empty, "PendingPayment" or
		/// "IssuanceComplete" blocks renewal.
		/// </summary>
		public bool CanRenew => IsRenewalEnabled && IsReadyForRenewal && DriversLicenseNumber == GarviRex.Forms.Configuration.App.LicenseState.DriverLicenseNumber && (
		                             string.IsNullOrEmpty(RenewalStatus) ||
		                             RenewalStatus == "PendingPayment" ||
		                             RenewalStatus == "IssuanceComplete");
		/// <summary>
		/// Blank parts are dropped, so plate "ABC123" with an empty state gives "ABC123".
		/// </summary>
		public string LicensePlateAndState => string.Join(" ", new[] {LicensePlateNumber, Address.State}.Where(x => !string.IsNullOrWhiteSpace(x)));
		/// <summary>
		/// Parts are not filtered here, so Year "2019", empty Make and Model "Civic" give "2019
		/// Civic" with a double space.
		/// </summary>
		public string YearMakeModel => string.Join(" ", Description.Year, Description.Make, Description.Model);
		public string FullDescription => string.Join(" ", new[] {Description.Year, Description.Color, Description.Make, Description.Model}.Where(x => !string.IsNullOrWhiteSpace(x)));
		/// <summary>
		/// The comma is attached only to a non-blank city, e.g. "1 Main St", "Springfield", "IL",
		/// "62701" gives "1 Main St Springfield, IL 62701".
		/// </summary>
		public string FullAddress => string.Join(" ", new[] {Address.Street ?? "", string.IsNullOrWhiteSpace(Address.City) ? Address.City : Address.City + ",", Address.State, Address.ZipCode}.Where(x => !string.IsNullOrWhiteSpace(x)));
		public string Street => Address?.Street;
		public string City => Address?.City;
		public string State => Address?.State;
		public string ZipCode => Address?.ZipCode;

		/// <summary>
		/// The base64 text is decoded again on every read; malformed text makes Convert throw
		/// FormatException.
		/// </summary>
		public byte[] CertificateByteArray =>
			!string.IsNullOrEmpty(CertificateImage)
				? Convert.FromBase64String(CertificateImage)
				: null;

		/// <summary>
		/// The stream factory reads CertificateByteArray each time it runs, so each stream decodes
		/// the image afresh.
		/// </summary>
		public ImageSource CertificateImageSource =>
			CertificateByteArray != null
				? ImageSource.FromStream(() => new System.IO.MemoryStream(CertificateByteArray))
				: null;

		public bool IsValidFlags => VehicleRegistrationFlagsHelper.IsValid(Flags);

		/// <summary>
		/// Because IsValid is exactly !IsExpired, a non-valid record is always expired.
		/// </summary>
		public bool IsValid => !IsExpired;
		/// <summary>
		/// Unlike IsValid, this also requires valid flags and hides the status while expiring.
		/// </summary>
		public bool DisplayStatus => 
			IsValidFlags &&
			!IsExpired &&
			!IsExpiring;

		public AlertType StatusType => IsValid
			? AlertType.Success
			: IsExpired
				? AlertType.Danger
				: AlertType.Question;

		public string StatusTitle => IsValid
			? "Valid"
			: IsExpired
				? "Expired"
				: "Status Unknown";

		public string StatusMessage => IsValid
			? LastUpdatedText
			: IsExpired
				? $"Expiration Date: {ExpirationDateFormatted}"
				: "Please contact support for further assistance";

		/// <summary>
		/// A pending renewal takes precedence over the expiring state.
		/// </summary>
		public AlertType RenewalStatusType => IsRenewalPending
			? AlertType.Info
			: IsExpiring
				? AlertType.Warning
				: AlertType.Question;

		public string RenewalStatusTitle => IsRenewalPending
			? "Pending Renewal"
			: IsExpiring
				? "Expiring Soon"
				: "Status Unknown";

		public string RenewalStatusMessage => IsRenewalPending
			? (LastRenewalProcessUtc == null
				? "A new issuance is currently being processed."
				: $"A new issuance was requested on {LastRenewalProcessDateFormatted}.")
			: IsExpiring
				? $"Your registration expires on: {ExpirationDateFormatted}"
				: "Please contact support for further assistance.";

		public bool IsRenewalStatusVisible => IsRenewalPending || IsExpiring;
		public bool IsWarningVisible => IsRenewalPending || IsExpiring;
		public string WarningTitle => IsRenewalPending ? "Renewal Pending" : (IsExpired ? "Expired" : "Expiring Soon");
		
		/// <summary>
		/// Payment or issuance in progress overrides expiry text. Otherwise, DaysToExpiration 1
		/// gives "Expires in 1 day.", 5 gives "Expires in 5 days." and 0 gives the "today" message.
		/// </summary>
		public string WarningMessage => 
				RenewalStatus == "PaymentComplete" || 
			    RenewalStatus == "PendingIssuance"
				? "Renewal in Progress"
				: IsExpired
					? $"Registration expired on {ExpirationDateFormatted}"
					: DaysToExpiration switch
					{
						0 => "Your Registration expires today.",
						_ => $"Expires in {DaysToExpiration} day{(DaysToExpiration > 1 || DaysToExpiration < -1 ? "s" : string.Empty)}."
					};
		
		public string LastUpdatedText => RelativeTime.LastUpdatedTimeAgo(LastUpdatedDateUtc);

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling property's name when none is passed.
		/// </summary>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
}

/*
 * Holds the human-readable label for each flag as a constant, and VehicleRegistrationFlag reads
 * each one as a DTO's Description. Every member name here also appears in
 * VehicleRegistrationFlagCode, and VehicleRegistrationFlag pairs the two by that shared name.
 * Adding a flag therefore takes a constant of the same name in both classes plus a field that uses
 * both. As constants, the 76 labels are copied into referencing assemblies at compile time, so a
 * text change needs those assemblies rebuilt.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
	/// <summary>
	/// Members follow the same order as in VehicleRegistrationFlagCode, which differs from
	/// VehicleRegistrationFlag. NotActualMileage and NonTitledForcedRegistration come right after
	/// MileageExceedsMechanicalLimits here but later there. This order has no effect on
	/// VehicleRegistrationFlags.All.
	/// </summary>
	public class VehicleRegistrationFlagDescription
	{
        public const string AssembledVehicle = "Assembled Vehicle";
		public const string ClearTitle = "Clear Title";
		public const string ContinuationStatement = "Continuation Statement";
		public const string DesignatedHandicap = "Designated Handicap";
		public const string DuplicateTitle = "Duplicate Title";
		public const string ElectronicLien = "Electronic Lien";
		public const string ForeignTitle = "Foreign Title";
		public const string GoodFaith = "Good Faith";
		public const string GliderKit = "Glider Kit";
		public const string GreyMarketVehicle = "Grey Market Vehicle";
		public const string HailDamage = "Hail Damage";
		public const string HearingImpaired = "Hearing Impaired";
		public const string JusticeOfThePeace = "Justice of the Peace";
		public const string KitCar = "Kit Car";
		public const string MileageExceedsMechanicalLimits = "Mileage Exceeds Mechanical Limits";
		public const string NotActualMileage = "Not Actual Mileage";
		/// <summary>
		/// Labels are written out by hand rather than derived from the member names, so their
		/// spelling and case can differ from the name. Examples are the hyphen here and the
		/// capitals in NoLiabilitySecurityCoverage.
		/// </summary>
		public const string NonTitledForcedRegistration = "Non-Titled Forced Registration";
		public const string ReconstructedVehicle = "Reconstructed Vehicle";
		public const string VinReplacement = "VIN Replacement";
		public const string WaterDamaged = "Water Damaged";
		public const string OneLien = "One Lien";
		public const string TwoLiens = "Two Liens";
		public const string ThreeLiens = "Three Liens";
		public const string CrescentCityConnection = "Crescent City Connection";
		public const string Comments = "Comments";
		public const string LienTermination = "Lien Termination";
		public const string OfficialReportOfStoredVehicle = "Official Report of Stored Vehicle";
		public const string ReprintTitle = "Reprint Title";
		/// <summary>
		/// From this label down, VehicleRegistrationFlag builds every DTO as neither provisionable
		/// nor renewable, with Status "N/A".
		/// </summary>
		public const string CashForClunkers = "Cash for Clunkers";
		public const string CrushedKatrina = "Crushed Katrina";
		public const string AutoHulk = "Auto Hulk";
		public const string CertificateOfDestruction = "Certificate of Destruction";
		public const string CancelledPlate = "Cancelled Plate";
		public const string CrushedVehicle = "Crushed Vehicle";
		public const string NoticeOfSuspension = "Notice of Suspension";
		public const string NoticeOfSuspensionHardshipPlate = "Notice of Suspension Hardship Plate";
		public const string DismantledVehicle = "Dismantled Vehicle";
		public const string FinancialResponsibility = "Financial Responsibility";
		public const string FreeTag = "Free Tag";
		public const string FarmEquipmentVehicle = "Farm Equipment Vehicle";
		public const string InterstateHaulers = "Interstate Haulers";
		public const string NoLiabilitySecurityCoverage = "NO Liability Security Coverage";
		public const string NoPrintTitle = "No-Print Title";
		public const string NonUseAffidavit = "Non-Use Affidavit";
		public const string NonConformWarranty = "Non-Conform Warranty";
		public const string PlateForfeited = "Plate Forfeited";
		public const string PermitToSell = "Permit to Sell";
		public const string RescindedSale = "Rescinded Sale";
		public const string ForResalePurpose = "For Resale Purpose";
		public const string SaleCancelled = "Sale Cancelled";
		public const string SatisfiedInsuranceRequirements = "Satisfied Insurance Requirements";
		public const string SalvageKatrina = "Salvage Katrina";
		public const string SalvageTitle = "Salvage Title";
		public const string ApportionedPlate = "Apportioned Plate";
		public const string ChildSupport = "Child Support";
		public const string La1TollBridgeFacility = "La1Toll Bridge Facility";
		public const string LostPlate = "Lost Plate";
		public const string StatePoliceMCSAP = "State Police (MCSAP)";
		public const string MissingPlate = "Missing Plate";
		public const string NSFCheck = "NSF Check";
		public const string NoticeOfViolation = "Notice of Violation";
		public const string PermissionToCrush = "Permission to Crush";
		public const string PersonalStop = "Personal Stop";
		public const string PlateInFile = "Plate in File";
		public const string PrivateTransfer = "Private Transfer";
		public const string StickerInFile = "Sticker in File";
		public const string StolenLicensePlate = "Stolen License Plate";
		public const string SalvageRetention = "Salvage Retention";
		public const string StolenVehicle = "Stolen Vehicle";
		public const string TitleInFile = "Title in File";
		public const string TitleOutstanding = "Title Outstanding";
		public const string VehicleTradedToDealer = "Vehicle Traded to Dealer";
		public const string TitleSurrendered = "Title Surrendered";
		public const string TollViolation = "Toll Violation";
		public const string VehicleTransferred = "Vehicle Transferred";
		public const string VoluntarilySurrendered = "Voluntarily Surrendered";
    }
}

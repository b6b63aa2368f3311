/*
 * Holds the short code for each vehicle registration flag as a compile-time constant, and
 * VehicleRegistrationFlag passes each one as a DTO's Code. All 76 values differ from one another,
 * and all but one are two characters long. Because they are const, C# copies each value into every
 * assembly that references it at compile time. A changed code therefore reaches callers only after
 * they are rebuilt.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
	public class VehicleRegistrationFlagCode
	{
        public const string AssembledVehicle = "AB";
		public const string ClearTitle = "CL";
		public const string ContinuationStatement = "CS";
		public const string DesignatedHandicap = "DH";
		public const string DuplicateTitle = "DT";
		public const string ElectronicLien = "EL";
		public const string ForeignTitle = "FN";
		public const string GoodFaith = "GF";
		public const string GliderKit = "GK";
		public const string GreyMarketVehicle = "GM";
		public const string HailDamage = "HD";
		public const string HearingImpaired = "HI";
		public const string JusticeOfThePeace = "JP";
		public const string KitCar = "KC";
		public const string MileageExceedsMechanicalLimits = "ME";
		public const string NotActualMileage = "NM";
		/// <summary>
		/// NonTitledForcedRegistration and CrescentCityConnection sit in this first block, but
		/// VehicleRegistrationFlag builds both as provisionable and not renewable, unlike their
		/// neighbours here.
		/// </summary>
		public const string NonTitledForcedRegistration = "NT";
		public const string ReconstructedVehicle = "RC";
		public const string VinReplacement = "VR";
		public const string WaterDamaged = "WA";
		/// <summary>
		/// These three are the only codes that start with a digit. La1TollBridgeFacility further
		/// down is the only other code that contains one.
		/// </summary>
		public const string OneLien = "1L";
		public const string TwoLiens = "2L";
		public const string ThreeLiens = "3L";
		public const string CrescentCityConnection = "CC";

        /// <summary>
        /// These four are set apart from the block above, but VehicleRegistrationFlag still builds
        /// them as provisionable and renewable with Status "Valid". The grouping of constants in
        /// this class changes no value.
        /// </summary>
        public const string Comments = "CO";
		public const string LienTermination = "LT";
		public const string OfficialReportOfStoredVehicle = "PO";
		public const string ReprintTitle = "RT";

        //flags without renewable and provisional data
        public const string CashForClunkers = "DC";
		public const string CrushedKatrina = "CK";
		public const string AutoHulk = "AH";
		public const string CertificateOfDestruction = "CD";
		public const string CancelledPlate = "CP";
		public const string CrushedVehicle = "CV";
		public const string NoticeOfSuspension = "DS";
		/// <summary>
		/// This is the only four-character code, and it begins with "DS", which is the whole code
		/// of NoticeOfSuspension. Matching by prefix would not tell the two apart, so a lookup
		/// needs a full string comparison.
		/// </summary>
		public const string NoticeOfSuspensionHardshipPlate = "DSHD";
		public const string DismantledVehicle = "DV";
		public const string FinancialResponsibility = "FR";
		public const string FreeTag = "FT";
		public const string FarmEquipmentVehicle = "FV";
		public const string InterstateHaulers = "IH";
		public const string NoLiabilitySecurityCoverage = "NI";
		public const string NoPrintTitle = "NP";
		public const string NonUseAffidavit = "NU";
		public const string NonConformWarranty = "NW";
		public const string PlateForfeited = "PF";
		public const string PermitToSell = "PS";
		public const string RescindedSale = "RS";
		public const string ForResalePurpose = "RP";
		public const string SaleCancelled = "SC";
		public const string SatisfiedInsuranceRequirements = "SF";
		public const string SalvageKatrina = "SK";
		public const string SalvageTitle = "ST";
		public const string ApportionedPlate = "AP";
		public const string ChildSupport = "CH";
		public const string La1TollBridgeFacility = "L1";
		public const string LostPlate = "LP";
		public const string StatePoliceMCSAP = "MC";
		public const string MissingPlate = "MP";
		public const string NSFCheck = "NS";
		public const string NoticeOfViolation = "NV";
		public const string PermissionToCrush = "PC";
		public const string PersonalStop = "PE";
		public const string PlateInFile = "PI";
		public const string PrivateTransfer = "PT";
		public const string StickerInFile = "SI";
		public const string StolenLicensePlate = "SL";
		public const string SalvageRetention = "SR";
		public const string StolenVehicle = "SV";
		public const string TitleInFile = "TI";
		public const string TitleOutstanding = "TO";
		public const string VehicleTradedToDealer = "TR";
		public const string TitleSurrendered = "TS";
		public const string TollViolation = "TV";
		public const string VehicleTransferred = "VT";
		public const string VoluntarilySurrendered = "VS";

    }
}

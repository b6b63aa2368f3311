/*
 * Builds one shared VehicleRegistrationFlagDto for each vehicle registration flag, pairing the
 * code constant from VehicleRegistrationFlagCode with the label of the same name from
 * VehicleRegistrationFlagDescription. The arguments after the label choose which DTO constructor
 * runs, and that choice sets IsProvisionable, IsRenewable and Status: 22 flags get both booleans
 * true and Status "Valid", four get both true with an explicit empty Status, two are provisionable
 * but not renewable, and the other 48 get both false with Status "N/A". The objects are created
 * once, before any field is first read, and VehicleRegistrationFlags.All lists these same
 * instances.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
	/// <summary>
	/// The fields are public, static and not readonly, so every reader shares one instance per
	/// flag. Setting a property on one, such as Status, changes it for every holder of that flag,
	/// including VehicleRegistrationFlags.All. Assigning a new object to a field leaves All holding
	/// the old one, because the list took the references when it was built.
	/// </summary>
	public class VehicleRegistrationFlag
	{
		/// <summary>
		/// Four arguments ending in two bools bind to the constructor taking isProvisionable and
		/// isRenewable, which derives Status from IsProvisionable. For AssembledVehicle this gives
		/// IsProvisionable = true and IsRenewable = true, so Status becomes "Valid". Every field
		/// through NotActualMileage is built the same way, and since all properties have public
		/// setters these are only starting values.
		/// </summary>
		public static VehicleRegistrationFlagDto AssembledVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.AssembledVehicle, VehicleRegistrationFlagDescription.AssembledVehicle, true, true);
		public static VehicleRegistrationFlagDto ClearTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ClearTitle, VehicleRegistrationFlagDescription.ClearTitle, true, true);
		public static VehicleRegistrationFlagDto ContinuationStatement = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ContinuationStatement, VehicleRegistrationFlagDescription.ContinuationStatement, true, true);
		public static VehicleRegistrationFlagDto DesignatedHandicap = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.DesignatedHandicap, VehicleRegistrationFlagDescription.DesignatedHandicap, true, true);
		public static VehicleRegistrationFlagDto DuplicateTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.DuplicateTitle, VehicleRegistrationFlagDescription.DuplicateTitle, true, true);
		public static VehicleRegistrationFlagDto ElectronicLien = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ElectronicLien, VehicleRegistrationFlagDescription.ElectronicLien, true, true);
		public static VehicleRegistrationFlagDto ForeignTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ForeignTitle, VehicleRegistrationFlagDescription.ForeignTitle, true, true);
		public static VehicleRegistrationFlagDto GoodFaith = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.GoodFaith, VehicleRegistrationFlagDescription.GoodFaith, true, true);
		public static VehicleRegistrationFlagDto GliderKit = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.GliderKit, VehicleRegistrationFlagDescription.GliderKit, true, true);
		public static VehicleRegistrationFlagDto GreyMarketVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.GreyMarketVehicle, VehicleRegistrationFlagDescription.GreyMarketVehicle, true, true);
		public static VehicleRegistrationFlagDto HailDamage = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.HailDamage, VehicleRegistrationFlagDescription.HailDamage, true, true);
		public static VehicleRegistrationFlagDto HearingImpaired = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.HearingImpaired, VehicleRegistrationFlagDescription.HearingImpaired, true, true);
		public static VehicleRegistrationFlagDto JusticeOfThePeace = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.JusticeOfThePeace, VehicleRegistrationFlagDescription.JusticeOfThePeace, true, true);
		public static VehicleRegistrationFlagDto KitCar = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.KitCar, VehicleRegistrationFlagDescription.KitCar, true, true);
		public static VehicleRegistrationFlagDto MileageExceedsMechanicalLimits = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.MileageExceedsMechanicalLimits, VehicleRegistrationFlagDescription.MileageExceedsMechanicalLimits, true, true);
		public static VehicleRegistrationFlagDto ReconstructedVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ReconstructedVehicle, VehicleRegistrationFlagDescription.ReconstructedVehicle, true, true);
		public static VehicleRegistrationFlagDto VinReplacement = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.VinReplacement, VehicleRegistrationFlagDescription.VinReplacement, true, true);
		/// <summary>
		/// Comments, LienTermination, OfficialReportOfStoredVehicle and ReprintTitle form a
		/// separate block in VehicleRegistrationFlagCode, but here they are built exactly like the
		/// flags above them. The grouping of the constants has no effect on any DTO value.
		/// </summary>
		public static VehicleRegistrationFlagDto Comments = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.Comments, VehicleRegistrationFlagDescription.Comments, true, true);
		public static VehicleRegistrationFlagDto LienTermination = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.LienTermination, VehicleRegistrationFlagDescription.LienTermination, true, true);
		public static VehicleRegistrationFlagDto OfficialReportOfStoredVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.OfficialReportOfStoredVehicle, VehicleRegistrationFlagDescription.OfficialReportOfStoredVehicle, true, true);
		public static VehicleRegistrationFlagDto ReprintTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ReprintTitle, VehicleRegistrationFlagDescription.ReprintTitle, true, true);
		/// <summary>
		/// NotActualMileage follows ReprintTitle here, while in VehicleRegistrationFlagCode it sits
		/// next to MileageExceedsMechanicalLimits. VehicleRegistrationFlags.All uses the order of
		/// this class, so this field, not the constant, decides its position in that list.
		/// </summary>
		public static VehicleRegistrationFlagDto NotActualMileage = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NotActualMileage, VehicleRegistrationFlagDescription.NotActualMileage, true, true);
		/// <summary>
		/// Passing string.Empty as the third argument selects the five-parameter constructor, which
		/// stores the given status as it is instead of deriving it. WaterDamaged therefore ends
		/// with IsProvisionable = true and IsRenewable = true like the flags above, but its Status
		/// is the empty string rather than "Valid". The same applies to OneLien, TwoLiens and
		/// ThreeLiens below. Dropping the string argument would turn their Status into "Valid".
		/// </summary>
		public static VehicleRegistrationFlagDto WaterDamaged = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.WaterDamaged, VehicleRegistrationFlagDescription.WaterDamaged, string.Empty, true, true);
		/// <summary>
		/// OneLien, TwoLiens and ThreeLiens are three independent objects built with identical
		/// settings. Only their Code and Description differ, because the DTO has no field that
		/// holds a count.
		/// </summary>
		public static VehicleRegistrationFlagDto OneLien = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.OneLien, VehicleRegistrationFlagDescription.OneLien, string.Empty, true, true);
		public static VehicleRegistrationFlagDto TwoLiens = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.TwoLiens, VehicleRegistrationFlagDescription.TwoLiens, string.Empty, true, true);
		public static VehicleRegistrationFlagDto ThreeLiens = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ThreeLiens, VehicleRegistrationFlagDescription.ThreeLiens, string.Empty, true, true);
		/// <summary>
		/// With the arguments true and false, the four-parameter constructor sets IsProvisionable =
		/// true and IsRenewable = false. Status still becomes "Valid", because it depends only on
		/// IsProvisionable and ignores IsRenewable.
		/// </summary>
		public static VehicleRegistrationFlagDto CrescentCityConnection = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CrescentCityConnection, VehicleRegistrationFlagDescription.CrescentCityConnection, true, false);
		/// <summary>
		/// NonTitledForcedRegistration is built the same way, so these two fields are the only ones
		/// that are provisionable but not renewable. In VehicleRegistrationFlagCode its constant
		/// sits in the first block instead.
		/// </summary>
		public static VehicleRegistrationFlagDto NonTitledForcedRegistration = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NonTitledForcedRegistration, VehicleRegistrationFlagDescription.NonTitledForcedRegistration, true, false);
		/// <summary>
		/// A single bool matches both the three-parameter constructor and the four-parameter one
		/// with isRenewable defaulted. C# picks the three-parameter constructor because it needs no
		/// default values, and that constructor copies the one value into both booleans:
		/// IsProvisionable = false, IsRenewable = false, Status = "N/A". If that constructor were
		/// removed, this call would bind to the other one, and IsRenewable would become true while
		/// Status stayed "N/A". Every field from here to the end is built this way.
		/// </summary>
		public static VehicleRegistrationFlagDto CashForClunkers = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CashForClunkers, VehicleRegistrationFlagDescription.CashForClunkers, false);
		public static VehicleRegistrationFlagDto CrushedKatrina = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CrushedKatrina, VehicleRegistrationFlagDescription.CrushedKatrina, false);
		public static VehicleRegistrationFlagDto AutoHulk = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.AutoHulk, VehicleRegistrationFlagDescription.AutoHulk, false);
		public static VehicleRegistrationFlagDto CertificateOfDestruction = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CertificateOfDestruction, VehicleRegistrationFlagDescription.CertificateOfDestruction, false);
		public static VehicleRegistrationFlagDto CancelledPlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CancelledPlate, VehicleRegistrationFlagDescription.CancelledPlate, false);
		public static VehicleRegistrationFlagDto CrushedVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.CrushedVehicle, VehicleRegistrationFlagDescription.CrushedVehicle, false);
		public static VehicleRegistrationFlagDto NoticeOfSuspension = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NoticeOfSuspension, VehicleRegistrationFlagDescription.NoticeOfSuspension, false);
		public static VehicleRegistrationFlagDto NoticeOfSuspensionHardshipPlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NoticeOfSuspensionHardshipPlate, VehicleRegistrationFlagDescription.NoticeOfSuspensionHardshipPlate, false);
		public static VehicleRegistrationFlagDto DismantledVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.DismantledVehicle, VehicleRegistrationFlagDescription.DismantledVehicle, false);
		public static VehicleRegistrationFlagDto FinancialResponsibility = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.FinancialResponsibility, VehicleRegistrationFlagDescription.FinancialResponsibility, false);
		public static VehicleRegistrationFlagDto FreeTag = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.FreeTag, VehicleRegistrationFlagDescription.FreeTag, false);
		public static VehicleRegistrationFlagDto FarmEquipmentVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.FarmEquipmentVehicle, VehicleRegistrationFlagDescription.FarmEquipmentVehicle, false);
		public static VehicleRegistrationFlagDto InterstateHaulers = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.InterstateHaulers, VehicleRegistrationFlagDescription.InterstateHaulers, false);
		public static VehicleRegistrationFlagDto NoLiabilitySecurityCoverage = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NoLiabilitySecurityCoverage, VehicleRegistrationFlagDescription.NoLiabilitySecurityCoverage, false);
		public static VehicleRegistrationFlagDto NoPrintTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NoPrintTitle, VehicleRegistrationFlagDescription.NoPrintTitle, false);
		public static VehicleRegistrationFlagDto NonUseAffidavit = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NonUseAffidavit, VehicleRegistrationFlagDescription.NonUseAffidavit, false);
		public static VehicleRegistrationFlagDto NonConformWarranty = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NonConformWarranty, VehicleRegistrationFlagDescription.NonConformWarranty, false);
		public static VehicleRegistrationFlagDto PlateForfeited = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PlateForfeited, VehicleRegistrationFlagDescription.PlateForfeited, false);
		public static VehicleRegistrationFlagDto PermitToSell = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PermitToSell, VehicleRegistrationFlagDescription.PermitToSell, false);
		public static VehicleRegistrationFlagDto RescindedSale = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.RescindedSale, VehicleRegistrationFlagDescription.RescindedSale, false);
		public static VehicleRegistrationFlagDto ForResalePurpose = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ForResalePurpose, VehicleRegistrationFlagDescription.ForResalePurpose, false);
		public static VehicleRegistrationFlagDto SaleCancelled = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.SaleCancelled, VehicleRegistrationFlagDescription.SaleCancelled, false);
		public static VehicleRegistrationFlagDto SatisfiedInsuranceRequirements = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.SatisfiedInsuranceRequirements, VehicleRegistrationFlagDescription.SatisfiedInsuranceRequirements, false);
		public static VehicleRegistrationFlagDto SalvageKatrina = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.SalvageKatrina, VehicleRegistrationFlagDescription.SalvageKatrina, false);
		public static VehicleRegistrationFlagDto SalvageTitle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.SalvageTitle, VehicleRegistrationFlagDescription.SalvageTitle, false);
		public static VehicleRegistrationFlagDto ApportionedPlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ApportionedPlate, VehicleRegistrationFlagDescription.ApportionedPlate, false);
		public static VehicleRegistrationFlagDto ChildSupport = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.ChildSupport, VehicleRegistrationFlagDescription.ChildSupport, false);
		public static VehicleRegistrationFlagDto La1TollBridgeFacility = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.La1TollBridgeFacility, VehicleRegistrationFlagDescription.La1TollBridgeFacility, false);
		public static VehicleRegistrationFlagDto LostPlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.LostPlate, VehicleRegistrationFlagDescription.LostPlate, false);
		public static VehicleRegistrationFlagDto StatePoliceMCSAP = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.StatePoliceMCSAP, VehicleRegistrationFlagDescription.StatePoliceMCSAP, false);
		public static VehicleRegistrationFlagDto MissingPlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.MissingPlate, VehicleRegistrationFlagDescription.MissingPlate, false);
		public static VehicleRegistrationFlagDto NSFCheck = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NSFCheck, VehicleRegistrationFlagDescription.NSFCheck, false);
		public static VehicleRegistrationFlagDto NoticeOfViolation = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.NoticeOfViolation, VehicleRegistrationFlagDescription.NoticeOfViolation, false);
		public static VehicleRegistrationFlagDto PermissionToCrush = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PermissionToCrush, VehicleRegistrationFlagDescription.PermissionToCrush, false);
		public static VehicleRegistrationFlagDto PersonalStop = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PersonalStop, VehicleRegistrationFlagDescription.PersonalStop, false);
		public static VehicleRegistrationFlagDto PlateInFile = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PlateInFile, VehicleRegistrationFlagDescription.PlateInFile, false);
		public static VehicleRegistrationFlagDto PrivateTransfer = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.PrivateTransfer, VehicleRegistrationFlagDescription.PrivateTransfer, false);
		public static VehicleRegistrationFlagDto StickerInFile = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.StickerInFile, VehicleRegistrationFlagDescription.StickerInFile, false);
		public static VehicleRegistrationFlagDto StolenLicensePlate = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.StolenLicensePlate, VehicleRegistrationFlagDescription.StolenLicensePlate, false);
		public static VehicleRegistrationFlagDto SalvageRetention = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.SalvageRetention, VehicleRegistrationFlagDescription.SalvageRetention, false);
		public static VehicleRegistrationFlagDto StolenVehicle = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.StolenVehicle, VehicleRegistrationFlagDescription.StolenVehicle, false);
		public static VehicleRegistrationFlagDto TitleInFile = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.TitleInFile, VehicleRegistrationFlagDescription.TitleInFile, false);
		public static VehicleRegistrationFlagDto TitleOutstanding = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.TitleOutstanding, VehicleRegistrationFlagDescription.TitleOutstanding, false);
		public static VehicleRegistrationFlagDto VehicleTradedToDealer = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.VehicleTradedToDealer, VehicleRegistrationFlagDescription.VehicleTradedToDealer, false);
		public static VehicleRegistrationFlagDto TitleSurrendered = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.TitleSurrendered, VehicleRegistrationFlagDescription.TitleSurrendered, false);
		public static VehicleRegistrationFlagDto TollViolation = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.TollViolation, VehicleRegistrationFlagDescription.TollViolation, false);
		public static VehicleRegistrationFlagDto VehicleTransferred = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.VehicleTransferred, VehicleRegistrationFlagDescription.VehicleTransferred, false);
		/// <summary>
		/// VehicleRegistrationFlags.All names every one of these 76 fields explicitly. A flag added
		/// here is left out of that list until it is added there too.
		/// </summary>
		public static VehicleRegistrationFlagDto VoluntarilySurrendered = new VehicleRegistrationFlagDto(VehicleRegistrationFlagCode.VoluntarilySurrendered, VehicleRegistrationFlagDescription.VoluntarilySurrendered, false);
    }
}

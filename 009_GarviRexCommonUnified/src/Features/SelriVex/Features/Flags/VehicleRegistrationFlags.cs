/*
 * Collects the flag instances from VehicleRegistrationFlag into one list, so callers can enumerate
 * flags without naming each field.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
	public static class VehicleRegistrationFlags
	{
		/// <summary>
		/// Holds the same 76 objects, not copies, in their declaration order in
		/// VehicleRegistrationFlag, so a property set through the list shows through the matching
		/// field and the reverse. Building All reads VehicleRegistrationFlag's fields, and C# runs
		/// that class's initializers first, so no entry is null. The list is built once: a later
		/// reassignment of a field in VehicleRegistrationFlag does not reach it, while Add or
		/// Remove on All changes it for every caller. A new flag needs its own entry here.
		/// </summary>
		public static List<VehicleRegistrationFlagDto> All = new List<VehicleRegistrationFlagDto> { VehicleRegistrationFlag.AssembledVehicle, VehicleRegistrationFlag.ClearTitle,
							VehicleRegistrationFlag.ContinuationStatement, VehicleRegistrationFlag.DesignatedHandicap, VehicleRegistrationFlag.DuplicateTitle, VehicleRegistrationFlag.ElectronicLien,
							VehicleRegistrationFlag.ForeignTitle, VehicleRegistrationFlag.GoodFaith, VehicleRegistrationFlag.GliderKit, VehicleRegistrationFlag.GreyMarketVehicle,
							VehicleRegistrationFlag.HailDamage, VehicleRegistrationFlag.HearingImpaired, VehicleRegistrationFlag.JusticeOfThePeace, VehicleRegistrationFlag.KitCar,
							VehicleRegistrationFlag.MileageExceedsMechanicalLimits, VehicleRegistrationFlag.ReconstructedVehicle, VehicleRegistrationFlag.VinReplacement,
							VehicleRegistrationFlag.Comments, VehicleRegistrationFlag.LienTermination, VehicleRegistrationFlag.OfficialReportOfStoredVehicle, VehicleRegistrationFlag.ReprintTitle,
							VehicleRegistrationFlag.NotActualMileage, VehicleRegistrationFlag.WaterDamaged, VehicleRegistrationFlag.OneLien, VehicleRegistrationFlag.TwoLiens,
							VehicleRegistrationFlag.ThreeLiens, VehicleRegistrationFlag.CrescentCityConnection, VehicleRegistrationFlag.NonTitledForcedRegistration,
							VehicleRegistrationFlag.CashForClunkers, VehicleRegistrationFlag.CrushedKatrina, VehicleRegistrationFlag.AutoHulk,
							VehicleRegistrationFlag.CertificateOfDestruction, VehicleRegistrationFlag.CancelledPlate, VehicleRegistrationFlag.CrushedVehicle,
							VehicleRegistrationFlag.NoticeOfSuspension, VehicleRegistrationFlag.NoticeOfSuspensionHardshipPlate, VehicleRegistrationFlag.DismantledVehicle,
							VehicleRegistrationFlag.FinancialResponsibility, VehicleRegistrationFlag.FreeTag,VehicleRegistrationFlag.FarmEquipmentVehicle,
							VehicleRegistrationFlag.InterstateHaulers, VehicleRegistrationFlag.NoLiabilitySecurityCoverage, VehicleRegistrationFlag.NoPrintTitle,
							VehicleRegistrationFlag.NonUseAffidavit, VehicleRegistrationFlag.NonConformWarranty, VehicleRegistrationFlag.PlateForfeited, VehicleRegistrationFlag.PermitToSell,
							VehicleRegistrationFlag.RescindedSale, VehicleRegistrationFlag.ForResalePurpose, VehicleRegistrationFlag.SaleCancelled, VehicleRegistrationFlag.SatisfiedInsuranceRequirements,
							VehicleRegistrationFlag.SalvageKatrina, VehicleRegistrationFlag.SalvageTitle, VehicleRegistrationFlag.ApportionedPlate,
							VehicleRegistrationFlag.ChildSupport, VehicleRegistrationFlag.La1TollBridgeFacility, VehicleRegistrationFlag.LostPlate, VehicleRegistrationFlag.StatePoliceMCSAP,
							VehicleRegistrationFlag.MissingPlate, VehicleRegistrationFlag.NSFCheck, VehicleRegistrationFlag.NoticeOfViolation, VehicleRegistrationFlag.PermissionToCrush,
							VehicleRegistrationFlag.PersonalStop, VehicleRegistrationFlag.PlateInFile, VehicleRegistrationFlag.PrivateTransfer, VehicleRegistrationFlag.StickerInFile,
							VehicleRegistrationFlag.StolenLicensePlate, VehicleRegistrationFlag.SalvageRetention, VehicleRegistrationFlag.StolenVehicle, VehicleRegistrationFlag.TitleInFile,
							VehicleRegistrationFlag.TitleOutstanding, VehicleRegistrationFlag.VehicleTradedToDealer, VehicleRegistrationFlag.TitleSurrendered,
							VehicleRegistrationFlag.TollViolation, VehicleRegistrationFlag.VehicleTransferred, VehicleRegistrationFlag.VoluntarilySurrendered};
	}
}

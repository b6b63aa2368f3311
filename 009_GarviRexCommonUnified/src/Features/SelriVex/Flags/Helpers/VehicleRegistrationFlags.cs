/*
 * Defines the fixed catalogue of vehicle registration flags, each pairing a display name with an
 * abbreviation, a status message and two permission switches.
 * VehicleRegistrationFlagsHelper.ParseFlagsString matches parsed abbreviations against All, and
 * FlagsAllowRenewal then checks CanRenew on every match. AllowProvision and AllowRenewal are
 * filtered from All once, during type initialization before any field is first read. All three are
 * public mutable static fields shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.SelriVex.Flags.Helpers;
public static class VehicleRegistrationFlags
{
  /// <summary>
  /// Entries that give only a name and abbreviation take the constructor defaults: status "Valid",
  /// with provisioning and renewal both allowed. Entries passing string.Empty as the status still
  /// allow both. NT and CC allow provisioning but block renewal. The entries marked "N/A" block
  /// both, so any one of them in a parsed flags string makes FlagsAllowRenewal return false.
  /// </summary>
  public static List<VehicleRegistrationFlagDto> All = new List<VehicleRegistrationFlagDto>()
  {
    new ("Assembled Vehicle", "AB"),
    new ("Clear Title", "CL"),
    new ("Continuation Statement", "CS"),
    new ("Designated Handicap", "DH"),
    new ("Duplicate Title", "DT"),
    new ("Electronic Lien", "EL"),
    new ("Foreign Title", "FN"),
    new ("Good Faith", "GF"),
    new ("Glider Kit", "GK"),
    new ("Grey Market Vehicle", "GM"),
    new ("Hail Damage", "HD"),
    new ("Hearing Impaired", "HI"),
    new ("Justice of the Peace", "JP"),
    new ("Kit Car", "KC"),
    new ("Mileage Exceeds Mechanical Limits", "ME"),
    new ("Not Actual Mileage", "NM"),
    new ("Not Titled-Forced Registration", "NT", canRenew: false),
    new ("Reconstructed Vehicle", "RC"),
    new ("Vin Replacement", "VR"),
    new ("Water Damaged", "WA", string.Empty),
    new ("One Lien", "1L", string.Empty),
    new ("Two Liens", "2L", string.Empty),
    new ("Three Liens", "3L", string.Empty),
    new ("Crescent City Connection", "CC", canRenew: false),
    new ("Comments", "CO"),
    new ("Lien Termination", "LT"),
    new ("Official Report of Stored Vehicle", "PO"),
    new ("Reprint Title", "RT"),
    new ("Justice of the Peace", "JP"),
    new ("Cash for Clunkers,", "DC", "N/A", canProvision:false, canRenew:false),
    new ("Kit Car", "KC"),
    new ("Crushed Katrina,", "CK", "N/A", canProvision:false, canRenew:false),
    new ("Auto Hulk,", "AH", "N/A", canProvision:false, canRenew:false),
    new ("Certificate of Destruction,", "CD", "N/A", canProvision:false, canRenew:false),
    new ("Cancelled Plate", "CP", "N/A", canProvision:false, canRenew:false),
    new ("Crushed Vehicle", "CV", "N/A", canProvision:false, canRenew:false),
    new ("Notice of Suspension", "DS", "N/A", canProvision:false, canRenew:false),
    new ("Notice of Suspension Hardship Plate", "DSHD", "N/A", canProvision:false, canRenew:false),
    new ("Dismantled Vehicle", "DV", "N/A", canProvision:false, canRenew:false),
    new ("Financial Responsibility", "FR", "N/A", canProvision:false, canRenew:false),
    new ("Free Tag", "FT", "N/A", canProvision:false, canRenew:false),
    new ("Farm Equipment Vehicle", "FV", "N/A", canProvision:false, canRenew:false),
    new ("Interstate Haulers", "IH", "N/A", canProvision:false, canRenew:false),
    new ("NO Liability Security Coverage", "NI", "N/A", canProvision:false, canRenew:false),
    new ("No-Print Title", "NP", "N/A", canProvision:false, canRenew:false),
    new ("Non-Use Affidavit", "NU", "N/A", canProvision:false, canRenew:false),
    new ("Non-Conform Warranty", "NW", "N/A", canProvision:false, canRenew:false),
    new ("Plate Forfeited", "PF", "N/A", canProvision:false, canRenew:false),
    new ("Permit to Sell", "PS", "N/A", canProvision:false, canRenew:false),
    new ("Rescinded Sale", "RS", "N/A", canProvision:false, canRenew:false),
    new ("For Resale Purpose", "RP", "N/A", canProvision:false, canRenew:false),
    new ("Sale Cancelled", "SC", "N/A", canProvision:false, canRenew:false),
    new ("Satisfied Insurance Requirements", "SF", "N/A", canProvision:false, canRenew:false),
    new ("Salvage Katrina", "SK", "N/A", canProvision:false, canRenew:false),
    new ("Salvage Title", "ST", "N/A", canProvision:false, canRenew:false),
    new ("Apportioned Plate", "AP", "N/A", canProvision:false, canRenew:false),
    new ("Child Support", "CH", "N/A", canProvision:false, canRenew:false),
    new ("La1Toll Bridge Facility", "L1", "N/A", canProvision:false, canRenew:false),
    new ("Lost Plate", "LP", "N/A", canProvision:false, canRenew:false),
    new ("State Police (MCSAP)", "MC", "N/A", canProvision:false, canRenew:false),
    new ("Missing Plate", "MP", "N/A", canProvision:false, canRenew:false),
    new ("NSF Check", "NS", "N/A", canProvision:false, canRenew:false),
    new ("Notice of Violation", "NV", "N/A", canProvision:false, canRenew:false),
    new ("Permission to Crush", "PC", "N/A", canProvision:false, canRenew:false),
    new ("Personal Stop", "PE", "N/A", canProvision:false, canRenew:false),
    new ("Plate in File", "PI", "N/A", canProvision:false, canRenew:false),
    new ("Private Transfer", "PT", "N/A", canProvision:false, canRenew:false),
    new ("Sticker in File", "SI", "N/A", canProvision:false, canRenew:false),
    new ("Stolen License Plate", "SL", "N/A", canProvision:false, canRenew:false),
    new ("Salvage Retention", "SR", "N/A", canProvision:false, canRenew:false),
    new ("Stolen Vehicle", "SV", "N/A", canProvision:false, canRenew:false),
    new ("Title in File", "TI", "N/A", canProvision:false, canRenew:false),
    new ("Title Outstanding", "TO", "N/A", canProvision:false, canRenew:false),
    new ("Vehicle Traded to Deale", "TR", "N/A", canProvision:false, canRenew:false),
    new ("Title Surrendered", "TS", "N/A", canProvision:false, canRenew:false),
    new ("Toll Violator", "TV", "N/A", canProvision:false, canRenew:false),
    new ("Vehicle Transferred", "VT", "N/A", canProvision:false, canRenew:false),
    new ("Voluntarily Surrendered", "VS", "N/A", canProvision:false, canRenew:false)
  };

  /// <summary>
  /// This must stay below All, because static field initializers run in textual order; placed
  /// first, it would call Where on a null All and throw during type initialization. ToList copies
  /// the matches, so later edits to All do not reach this list, which holds every entry except
  /// those marked N/A.
  /// </summary>
  public static List<VehicleRegistrationFlagDto> AllowProvision = All.Where(x => x.CanProvision).ToList();
  /// <summary>
  /// The same snapshot rule applies here; with the entries above, this list holds everything except
  /// NT, CC and the N/A entries.
  /// </summary>
  public static List<VehicleRegistrationFlagDto> AllowRenewal = All.Where(x => x.CanRenew).ToList();
}

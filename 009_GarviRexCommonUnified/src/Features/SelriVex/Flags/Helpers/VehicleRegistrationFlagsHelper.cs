/*
 * Turns a stored flags string into catalogue entries and decides whether they permit renewal, by
 * stripping asterisks and pairing characters into abbreviations.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.SelriVex.Flags.Helpers;
public static class VehicleRegistrationFlagsHelper
{
  public static bool FlagsAllowRenewal(string flags)
  {
    return FlagsAllowRenewal(ParseFlagsString(flags));
  }

  /// <summary>
  /// Returns true for an empty list, so a null, empty or unmatched string allows renewal.
  /// </summary>
  public static bool FlagsAllowRenewal(List<VehicleRegistrationFlagDto> flags)
  {
    return flags.All(x => x.CanRenew);
  }

  public static List<VehicleRegistrationFlagDto> ParseFlagsString(string flagsString)
  {
    string loadFlags = RemoveDelimiters(flagsString);
    int odd = 0;
    int even = 0;
    List<string> abbreviations = new();

    // Pairs consecutive characters: "AB*CL" becomes "ABCL", giving "AB" at j=2 and "CL" at j=4; an
    // odd trailing character is dropped.
    for (int j = 1; j <= loadFlags.Length; j++)
    {
      if (j % 2 != 0)
      {
        odd = j;
      }
      else
      {
        even = j;
      }
      if (even > odd)
      {
        abbreviations.Add((string.Format("{0}{1}", loadFlags[odd - 1], loadFlags[even - 1])));
      }
    }

    return VehicleRegistrationFlags.All.Where(x => abbreviations.Any(z => z == x.Abbreviation)).ToList();
  }

  static string RemoveDelimiters(string flags)
  {
    return !string.IsNullOrEmpty(flags)
      ? flags.Replace("*", string.Empty)
      : string.Empty;
  }
}

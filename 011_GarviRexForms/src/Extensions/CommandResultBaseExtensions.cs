using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Compatibility;

namespace GarviRex.Forms.Extensions;

public static class CommandResultBaseExtensions
{
    /// <summary>
    /// Joins every error one per line; an empty Errors list gives an empty string.
    /// </summary>
    public static string GetErrorMessage(this CommandResultBase result)
    {
        return string.Join("\n", result.Errors);
    }

    /// <summary>
    /// The errors for a log entry: one per property name (a missing name counts as empty), its
    /// messages joined with bullets, so repeated or missing names don't throw.
    /// </summary>
    public static Dictionary<string, string> GetErrorsByProperty(this CommandResultBase result)
    {
        return result.Errors.GroupBy(x => x.PropertyName ?? string.Empty).ToDictionary(g => g.Key, g => string.Join(" • ", g.Select(x => x.ErrorMessage)));
    }
}

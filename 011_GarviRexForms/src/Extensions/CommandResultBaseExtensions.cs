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
}

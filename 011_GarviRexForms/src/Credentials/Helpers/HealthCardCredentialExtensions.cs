using GarviRex.Common.Unified.Features.HealthCards;
using System;

namespace GarviRex.Forms.Credentials.Helpers
{
    /// <summary>
    /// Maps a status string to SearchHealthCardResponseType, case-insensitively.
    /// </summary>
    public static class HealthCardCredentialExtensions
    {
        public static SearchHealthCardResponseType GetSearchHealthCardResponseType(this string str)
        {
            // Unrecognised or null text becomes the default, NotFound, instead of throwing.
            return Enum.TryParse(str, true, out SearchHealthCardResponseType result) ? result : default;
        }
    }
}

/*
 * Decides whether a cached credential should be shown as expired by deserializing its JSON data
 * into a CredentialDto.
 */
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.SelriVex.Extensions;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Forms.Credentials.Domain;
using Newtonsoft.Json;

namespace GarviRex.Forms.Extensions;

public static class CredentialCacheModelExtensions
{
    public static bool ShouldShowExpired(this CredentialCacheModel credentialCacheModel)
    {
        // A null model or empty data returns false before any parsing.
        if (string.IsNullOrEmpty(credentialCacheModel?.Data))
        {
            return false;
        }

        var vr = JsonConvert.DeserializeObject<CredentialDto>(credentialCacheModel.Data);
        if (vr == null)
        {
            return false;
        }

        // Credentials the user removed are never flagged, whatever their date.
        if (vr.Elements.GetIsRemovedByUser())
        {
            return false;
        }

        var expirationDate = vr.Elements.GetVehicleExpirationDate();
        // Both already-expired and soon-expiring dates count as expired for display.
        if (VehicleRegistrationValidation.IsExpired(expirationDate) || VehicleRegistrationValidation.IsExpiring(expirationDate))
        {
            return true;
        }

        return false;
    }
}

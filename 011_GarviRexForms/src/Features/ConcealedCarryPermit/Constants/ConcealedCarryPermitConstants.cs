/*
 * Builds permit error messages once, when the type is initialized. NotFound reuses ContactSupport,
 * which must stay declared above it because static fields initialize in textual order.
 */
using static GarviRex.Forms.Configuration.App;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Constants
{
    public static class ConcealedCarryPermitConstants
    {
        public static string ContactSupport = $"If this issue persists contact State Police for further assistance {ConfigState.ConcealedCarryPermitPhoneNumber}";
        public static string NotFound = $"Your permit could no longer be located. {ContactSupport}";
    }
}

/*
 * Exposes Mdl configuration choices as option lists paired with the current selections. There are
 * lists of mode options, device key modes, device and session key curves and boolean options.
 * Three selected BooleanOption values cover debug double-signing, ident checking and allowing
 * insecure keys. Every member is read-only.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Common.Iso18013;
using Common.Iso18013.Crypto;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.Mdl.Services
{
    public interface IMdlOptions
    {
        List<ModeOption> ModeOptions { get; }
        List<KeyMode> DeviceKeyModes { get; }
        List<BooleanOption> BooleanOptions { get; }
        List<KnownCurve> DeviceKeyCurves { get; }
        List<KnownCurve> SessionKeyCurves { get; }
        ModeOption SelectedModeOption { get; }
        KeyMode SelectedDeviceKeyMode { get; }
        KnownCurve SelectedDeviceKeyCurve { get; }
        KnownCurve SelectedSessionKeyCurve { get; }
        BooleanOption SelectedDebugDoubleSign { get; }
        BooleanOption SelectedDebugCheckIdent { get; }
        BooleanOption SelectedDebugAllowInsecureKeys { get; }

    }
}

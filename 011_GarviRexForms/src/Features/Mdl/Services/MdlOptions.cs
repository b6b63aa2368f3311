/*
 * Supplies the fixed choice lists for the mDL settings and resolves the current selections from
 * App.MdlSettingsState. The lists are built once in the constructor. Every Selected property is
 * recomputed on each read by matching a stored name, so changes to the settings state take effect
 * immediately. Unmatched or missing settings fall back to the first list entry, or to P256 for
 * curves.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Iso18013.Crypto;
using Common.Iso18013.SessionManagers.Present;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Mdl.Models;

namespace GarviRex.Forms.Features.Mdl.Services;

/// <inheritdoc/>
public class MdlOptions : IMdlOptions
{
    public List<ModeOption> ModeOptions { get; }
    public List<KeyMode> DeviceKeyModes { get; }
    public List<BooleanOption> BooleanOptions { get; }
    public List<KnownCurve> DeviceKeyCurves { get; }
    public List<KnownCurve> SessionKeyCurves { get; }

    public MdlOptions()
    {
        ModeOptions = new()
        {
            new() {DisplayName = "Only Peripheral Server", BleOption = MdlPresentBleTransportOptions.PeripheralServerOnly},
            new() {DisplayName = "Only Central Client", BleOption = MdlPresentBleTransportOptions.CentralClientOnly},
            new() {DisplayName = "Both Modes", BleOption = MdlPresentBleTransportOptions.Both}
        };

        DeviceKeyModes = new()
        {
            new() {FriendlyName = "Default", DeviceKeyOption = DeviceKeyOptions.Default},
            new() {FriendlyName = "Key Agreement / ECDH", DeviceKeyOption = DeviceKeyOptions.KeyAgreement},
            new() {FriendlyName = "Signature", DeviceKeyOption = DeviceKeyOptions.Signature}
        };

        BooleanOptions = new()
        {
            new() {Value = false},
            new() {Value = true},
        };

        DeviceKeyCurves = KnownCurves.All.ToList();

        // Session curves are limited to those whose V1CurvePurpose includes the KeyAgreement flag,
        // while device curves take every known curve.
        SessionKeyCurves = KnownCurves
            .All
            .Where(x => (x.V1CurvePurpose & CurvePurpose.KeyAgreement) == CurvePurpose.KeyAgreement)
            .ToList();
    }

    /// <summary>
    /// Matching is by display text, so a stored name that no longer matches any entry falls back to
    /// the first option, Only Peripheral Server.
    /// </summary>
    public ModeOption SelectedModeOption =>
        ModeOptions.FirstOrDefault(x => x.DisplayName == App.MdlSettingsState?.BleModeOption)
        ?? ModeOptions[0];

    public KeyMode SelectedDeviceKeyMode =>
        DeviceKeyModes.FirstOrDefault(x => x.FriendlyName == App.MdlSettingsState?.DeviceKeyMode)
        ?? DeviceKeyModes[0];

    /// <summary>
    /// Unlike modes, curves fall back to P256 rather than to the list's first entry.
    /// </summary>
    public KnownCurve SelectedDeviceKeyCurve =>
        DeviceKeyCurves
            .FirstOrDefault(x => x.FriendlyName == App.MdlSettingsState?.SelectedDeviceKeyCurve)
        ?? KnownCurves.P256;

    public KnownCurve SelectedSessionKeyCurve =>
        SessionKeyCurves
            .FirstOrDefault(x => x.FriendlyName == App.MdlSettingsState?.SelectedSessionKeyCurve)
        ?? KnownCurves.P256;

    //Debug

    public BooleanOption SelectedDebugDoubleSign =>
        GetBooleanOptionForProp(x => x.DebugDoubleSignValue);

    public BooleanOption SelectedDebugCheckIdent =>
        GetBooleanOptionForProp(x => x.DebugCheckIdent);

    public BooleanOption SelectedDebugAllowInsecureKeys =>
        GetBooleanOptionForProp(x => x.DebugAllowInsecureKeys);

    /// <summary>
    /// Returns the list's own true or false instance rather than a new object, so the result is
    /// always an item of BooleanOptions.
    /// </summary>
    private BooleanOption GetBooleanOptionForProp(System.Func<MdlSettingsState, bool> propSelector)
    {
        if (GetBoolFromSettingsState(propSelector))
        {
            return BooleanOptions[1];
        }

        return BooleanOptions[0];
    }

    private bool GetBoolFromSettingsState(System.Func<MdlSettingsState, bool> propSelector)
    {
        // A null settings state reads as false for every debug flag.
        var supportsMultipleCurves = App.MdlSettingsState != null && propSelector(App.MdlSettingsState);

        return supportsMultipleCurves;
    }
}

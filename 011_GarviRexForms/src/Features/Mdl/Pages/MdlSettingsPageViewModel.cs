/*
 * View model for an mDL settings page. It copies the current selections from IMdlOptions into
 * private fields and exposes the option lists for the pickers. Whenever the device key curve, the
 * device key mode or the session key curve changes, SetModes keeps the three consistent with each
 * other. Both commands ask for confirmation first, then replace App.MdlSettingsState and send the
 * navigation message. Edits stay in the fields until a command is confirmed, so cancelling leaves
 * App state as it was.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.Pages;

public class MdlSettingsPageViewModel : BasePageViewModel
{
    /// <summary>
    /// Supplies both the starting selections and the choice lists. Within this class it is only
    /// read, never written back.
    /// </summary>
    private readonly IMdlOptions mdlOptions;

    private ModeOption modeOption;

    public ICommand ApplySettingsCommand { get; set; }
    public ICommand ApplyDefaultsCommand { get; set; }

    /// <summary>
    /// These three fields are linked. SetModes rewrites them directly instead of through the
    /// setters, so adjusting one never re-enters SetModes.
    /// </summary>
    private global::Common.Iso18013.Crypto.KnownCurve selectedDeviceKeyCurve;
    private KeyMode selectedDeviceKeyMode;

    private global::Common.Iso18013.Crypto.KnownCurve selectedSessionKeyCurve;

    private BooleanOption selectedDebugDoubleSignValue;
    private BooleanOption selectedDebugCheckIdentValue;
    private BooleanOption selectedDebugAllowInsecureKeysValue;

    public MdlSettingsPageViewModel(IMdlOptions mdlOptions) : base()
    {
        this.mdlOptions = mdlOptions;

        modeOption = mdlOptions.SelectedModeOption;
        selectedDeviceKeyMode = mdlOptions.SelectedDeviceKeyMode;
        selectedDeviceKeyCurve = mdlOptions.SelectedDeviceKeyCurve;
        selectedSessionKeyCurve = mdlOptions.SelectedSessionKeyCurve;
        selectedDebugDoubleSignValue = mdlOptions.SelectedDebugDoubleSign;
        selectedDebugCheckIdentValue = mdlOptions.SelectedDebugCheckIdent;
        selectedDebugAllowInsecureKeysValue = mdlOptions.SelectedDebugAllowInsecureKeys;

        // AsyncCommand wraps the Task-returning handlers so the page can bind them as ICommand.
        ApplySettingsCommand = new AsyncCommand(ApplySettings);
        ApplyDefaultsCommand = new AsyncCommand(ApplyDefaults);
    }

    /// <summary>
    /// These return mdlOptions' own lists, so picker items and the defaults chosen by index in
    /// ApplyDefaults refer to the same entries.
    /// </summary>
    public List<ModeOption> ModeOptions => this.mdlOptions.ModeOptions;
    public List<KeyMode> DeviceKeyModes => this.mdlOptions.DeviceKeyModes;
    public List<global::Common.Iso18013.Crypto.KnownCurve> DeviceKeyCurves => this.mdlOptions.DeviceKeyCurves;
    public List<BooleanOption> BooleanOptions => this.mdlOptions.BooleanOptions;
    public List<global::Common.Iso18013.Crypto.KnownCurve> SessionKeyCurves => this.mdlOptions.SessionKeyCurves;

    public ModeOption ModeOption
    {
        get => modeOption;
        set
        {
            modeOption = value;

            OnPropertyChanged(nameof(ModeOption));
        }
    }

    /// <summary>
    /// Unlike the plain properties, this setter leaves notification to SetModes, because changing
    /// the mode can also change the curves.
    /// </summary>
    public KeyMode SelectedDeviceKeyMode
    {
        get => selectedDeviceKeyMode;
        set
        {
            selectedDeviceKeyMode = value;

            SetModes(nameof(SelectedDeviceKeyMode));
        }
    }

    public global::Common.Iso18013.Crypto.KnownCurve SelectedDeviceKeyCurve
    {
        get => selectedDeviceKeyCurve;
        set
        {
            selectedDeviceKeyCurve = value;

            SetModes(nameof(SelectedDeviceKeyCurve));
        }
    }

    public global::Common.Iso18013.Crypto.KnownCurve SelectedSessionKeyCurve
    {
        get => selectedSessionKeyCurve;
        set
        {
            selectedSessionKeyCurve = value;

            SetModes(nameof(SelectedSessionKeyCurve));
        }
    }

    public BooleanOption SelectedDebugDoubleSignValue
    {
        get => selectedDebugDoubleSignValue;
        set
        {
            selectedDebugDoubleSignValue = value;

            OnPropertyChanged(nameof(SelectedDebugDoubleSignValue));
        }
    }

    public BooleanOption SelectedDebugCheckIdentValue
    {
        get => selectedDebugCheckIdentValue;
        set
        {
            selectedDebugCheckIdentValue = value;

            OnPropertyChanged(nameof(SelectedDebugCheckIdentValue));
        }
    }

    public BooleanOption SelectedDebugAllowInsecureKeysValue
    {
        get => selectedDebugAllowInsecureKeysValue;
        set
        {
            selectedDebugAllowInsecureKeysValue = value;

            OnPropertyChanged(nameof(SelectedDebugAllowInsecureKeysValue));
        }
    }

    private async Task ApplySettings()
    {
        // Returning on cancel skips both the state update and navigation.
        var confirmation = await DialogService.ShowConfirm("Confirmation", "Are you sure you want to save these settings?", "Confirm", "Cancel");
        if (!confirmation) return;

        UpdateSettingsState();

        CloseSettings();
    }

    private async Task ApplyDefaults()
    {
        var confirmation = await DialogService.ShowConfirm("Confirmation", "Are you sure you want to revert to the default settings?", "Confirm", "Cancel");
        if (!confirmation) return;

        // Defaults take the first entry of each list, and indexing throws if a list is empty. Each
        // setter runs SetModes, so order matters: setting the mode can first reset the curve to
        // P256. Setting the curve to P256 then copies it into the session curve when the mode is
        // key agreement. Last, the session curve is set to P256.
        ModeOption = mdlOptions.ModeOptions[0];
        SelectedDeviceKeyMode = mdlOptions.DeviceKeyModes[0];
        // P256 comes from KnownCurves here rather than from the DeviceKeyCurves list.
        SelectedDeviceKeyCurve = global::Common.Iso18013.Crypto.KnownCurves.P256;
        SelectedSessionKeyCurve = global::Common.Iso18013.Crypto.KnownCurves.P256;
        SelectedDebugDoubleSignValue = mdlOptions.BooleanOptions[0];
        SelectedDebugCheckIdentValue = mdlOptions.BooleanOptions[0];
        SelectedDebugAllowInsecureKeysValue = mdlOptions.BooleanOptions[0];

        UpdateSettingsState();

        CloseSettings();
    }

    private void CloseSettings()
    {
        // The share page under this one listens for it (MdlSharePageViewModel).
        MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToMdlDownload");
    }

    private void SetModes(string propChanged)
    {
        // Both flags test the curve's V1CurvePurpose bitmask before any change in this call. In
        // the mode branch they therefore describe the curve that was selected when the mode
        // changed.
        var supportsKeyAgreement = (selectedDeviceKeyCurve.V1CurvePurpose & global::Common.Iso18013.Crypto.CurvePurpose.KeyAgreement) != 0;
        var supportsSigning = (selectedDeviceKeyCurve.V1CurvePurpose & (global::Common.Iso18013.Crypto.CurvePurpose.SigningEd | global::Common.Iso18013.Crypto.CurvePurpose.SigningEcdsa)) != 0;

        // A curve change moves the mode to one the curve supports. For example, a curve with
        // KeyAgreement but neither signing flag switches a Signature mode to the KeyAgreement
        // entry. Single throws unless exactly one entry has that option.
        if ("SelectedDeviceKeyCurve" == propChanged)
        {
            if (supportsKeyAgreement && !supportsSigning && selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.Signature)
            {
                selectedDeviceKeyMode = mdlOptions.DeviceKeyModes.Single(y => y.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement);
            }

            if (!supportsKeyAgreement && supportsSigning && selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement)
            {
                selectedDeviceKeyMode = mdlOptions.DeviceKeyModes.Single(y => y.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.Signature);
            }

            // In key-agreement mode the session curve follows the device curve, so both keys use
            // the same curve.
            if (selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement)
            {
                selectedSessionKeyCurve = selectedDeviceKeyCurve;
            }
        }

        // A mode change keeps the mode and instead falls back to P256 when the current curve lacks
        // the needed purpose.
        if ("SelectedDeviceKeyMode" == propChanged)
        {
            if (!supportsSigning && selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.Signature)
            {
                selectedDeviceKeyCurve = global::Common.Iso18013.Crypto.KnownCurves.P256;
            }

            if (!supportsKeyAgreement && selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement)
            {
                selectedDeviceKeyCurve = global::Common.Iso18013.Crypto.KnownCurves.P256;
            }

            if (selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement)
            {
                selectedSessionKeyCurve = selectedDeviceKeyCurve;
            }
        }

        // Only key-agreement mode mirrors the session curve into the device curve. In signature
        // mode the two curves are set independently.
        if ("SelectedSessionKeyCurve" == propChanged)
        {
            if (selectedDeviceKeyMode.DeviceKeyOption == global::Common.Iso18013.Crypto.DeviceKeyOptions.KeyAgreement)
            {
                selectedDeviceKeyCurve = selectedSessionKeyCurve;
            }
        }

        // All three are raised whatever changed, because any of them may have been rewritten
        // through its field above.
        OnPropertyChanged(nameof(SelectedDeviceKeyCurve));
        OnPropertyChanged(nameof(SelectedDeviceKeyMode));
        OnPropertyChanged(nameof(SelectedSessionKeyCurve));
    }

    private void UpdateSettingsState()
    {
        // The whole state object is replaced. It holds display and friendly names and the
        // BooleanOption values, not the selected objects themselves.
        App.MdlSettingsState = new MdlSettingsState()
        {
            BleModeOption = modeOption.DisplayName,
            SelectedDeviceKeyCurve = selectedDeviceKeyCurve.FriendlyName,
            DeviceKeyMode = selectedDeviceKeyMode.FriendlyName,
            SelectedSessionKeyCurve = selectedSessionKeyCurve.FriendlyName,
            DebugDoubleSignValue = selectedDebugDoubleSignValue.Value,
            DebugCheckIdent = selectedDebugCheckIdentValue.Value,
            DebugAllowInsecureKeys = selectedDebugAllowInsecureKeysValue.Value
        };
    }
}

namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// The mDL developer settings, stored by display name and flag value.
    /// </summary>
    public class MdlSettingsState
    {
        public string BleModeOption { get; set; }
        public string DeviceKeyMode { get; set; }
        public string SelectedDeviceKeyCurve { get; set; }
        public string SelectedSessionKeyCurve { get; set; }
        public bool DebugDoubleSignValue { get; set; }
        public bool DebugCheckIdent { get; set; }
        public bool DebugAllowInsecureKeys { get; set; }
    }
}

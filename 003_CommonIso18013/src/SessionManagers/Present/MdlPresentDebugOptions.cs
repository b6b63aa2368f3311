/*
 * Two settable debug switches for presenting; both start false.
 */
namespace Common.Iso18013.SessionManagers.Present;

public sealed class MdlPresentDebugOptions
{
    public bool DebugDoubleSign { get; set; }
    public bool EnableIdentCheck { get; set; }
}

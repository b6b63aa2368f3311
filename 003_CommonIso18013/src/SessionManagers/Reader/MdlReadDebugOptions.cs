/*
 * Carries one settable debug flag for reading, off by default.
 */
namespace Common.Iso18013.SessionManagers.Reader
{
    public class MdlReadDebugOptions
    {
        public bool DebugDoubleSign { get; set; }
    }
}

/*
 * Holds the reader's configuration, exposing the debug options passed at construction, which stay
 * null when none are given.
 */
namespace Common.Iso18013.SessionManagers.Reader
{
    public class MdlReadConfigurationOptions : IMdlReadConfigurationOptions
    {
        public MdlReadDebugOptions DebugOptions { get; }

        public MdlReadConfigurationOptions(MdlReadDebugOptions debugOptions = null)
        {
            DebugOptions = debugOptions;
        }
    }
}

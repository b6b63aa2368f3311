/*
 * Holds one retrieval method: its numeric type, its version and its options.
 */
namespace Common.Iso18013.Engagement
{
    public class DeviceRetrievalMethod
    {
        public uint Type { get; set; }
        public uint Version { get; set; }
        public RetrievalOption RetrievalOptions { get; set; }
    }
}

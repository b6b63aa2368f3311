/*
 * Declares an asynchronous NFC contract with paired start and stop calls for presenting an NDEF
 * tag and for reading tags.
 */
using System.Threading.Tasks;
#nullable enable

namespace Common.Iso18013.NfcTransport
{
    public interface INfcTransportProvider
    {
        
        Task<NfcWriteResult> StartPresentingNdefV4Tag(PresentConfiguration configuration);

        Task StopPresentingTag();

        Task<NfcReadStatus> StartReadingTags(ReadConfiguration configuration);

        Task StopReadingTags();
    }

    public enum NfcReadStatus
    {
        ReaderActive,
        NfcNotAvailable,
        NfcInUse
    }

    /// <summary>
    /// Both start results share the unavailable and in-use cases.
    /// </summary>
    public enum NfcWriteResult
    {
        TagPresenting,
        NfcNotAvailable,
        NfcInUse
    }
}

using System;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Reader
{
    /// <summary>
    /// This is the entry point for a reader to start an mDL read engage session. 
    /// </summary>
    /// <remarks>
    /// The Configure method is to be called once after creating the factory and later if configuration changes. This is an idempotent function which you can call to clear cached network content.
    /// Call WaitForRead to initiate a read engage session and once the user has shared the initialization data from the remote party, call NfcTagRead or QrCodeRead as appropriate.
    /// </remarks>
    public interface IMdlReadSessionFactory
    {
        /// <summary>
        /// Sets read configuration for this reader device. This may be configured once or multiple times. For example: This controls the trust roots that the factory will use to validate  the signature chains in responses.
        /// This invocation is idempotent. Call this once and later if you want to reduce memory consumption by clearning cached content.
        /// </summary>
        /// <param name="mdlReadConfigurationOptions">Configuration settings</param>
        Task<bool> Configure(IMdlReadConfigurationOptions mdlReadConfigurationOptions);

        /// <summary>
        /// Begin a read engage session. After starting, share the initialization data from the presentation device using NfcTagRead or QrCodeRead on the returned handle as appropriate.
        /// </summary>
        /// <param name="handleEngage">Handler called whenever an engage request is seen. Should promt the user to select a mode and call ConnectUsing, and after connecting the read handle will be non-null.</param>
        IMdlReadSessionHandle WaitForRead(Func<IMdlReadEngageRequest, System.Threading.CancellationToken, Task> handleEngage);

    }
}

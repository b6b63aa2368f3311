/*
 * Turns a completed device engagement into one live read connection. ConnectUsing picks a BLE
 * transport for the chosen mode and builds the matching offline read handle from the serializers,
 * trust provider, configuration, engagement, session transcript and reader key held here, then
 * connects it. One successful connection is allowed per instance. A failed connect disposes the
 * half-built handle and leaves the instance free to try again. DisposeAsync cancels the shared
 * token source and then disposes the connected handle, if there is one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.Engagement;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Reader
{
    public class MdlReadEngagementRequest : IMdlReadEngageRequest
    {
        private readonly ICborSerializer serializer;
        private readonly ICborDeserializer deserializer;
        private readonly IBleTransportProvider bleTransportProvider;
        private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
        private readonly IMdlReadConfigurationOptions currentConfig;
        private readonly BleOptions bleOptions;
        private readonly DeviceEngagement deserializedEngagement;
        private readonly SessionTranscript sessionTranscript;
        private readonly ICurveKeys readerKey;
        private readonly CancellationTokenSource cancellationTokenSource;

        private IMdlReadHandle currentReadHandle;

        public MdlReadEngagementRequest(
            ICborSerializer serializer,
            ICborDeserializer deserializer,
            IBleTransportProvider bleTransportProvider,
            IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider,
            IMdlReadConfigurationOptions currentConfig,
            ICollection<MdlSupportedMode> mdlSupportedModes,
            BleOptions bleOptions,
            DeviceEngagement deserializedEngagement,
            SessionTranscript sessionTranscript,
            ICurveKeys readerKey,
            CancellationTokenSource cancellationTokenSource)
        {
            this.serializer = serializer;
            this.deserializer = deserializer;
            this.bleTransportProvider = bleTransportProvider;
            this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
            this.currentConfig = currentConfig;
            this.bleOptions = bleOptions;
            this.deserializedEngagement = deserializedEngagement;
            MdlSupportedModes = mdlSupportedModes;
            this.sessionTranscript = sessionTranscript;
            this.readerKey = readerKey;
            this.cancellationTokenSource = cancellationTokenSource;
        }

        public ICollection<MdlSupportedMode> MdlSupportedModes { get; }

        public async Task<IMdlReadHandle> ConnectUsing(MdlSupportedMode selectedMode, CancellationToken cancellationToken)
        {
            // This guard only sees handles whose connect succeeded, because the field is assigned
            // after Connect returns.
            if (currentReadHandle != null)
            {
                throw new Exception("You are already connected");
            }

            MdlReadHandleBaseOffline channel;
            if (selectedMode == MdlSupportedMode.BleCentral)
            {
                // For BleCentral the code opens a server handle from the transport provider and
                // wraps it in the central-client read handle.
                var bleServer = bleTransportProvider.CreateServerHandle();
                channel = new MdlReadHandleBleCentralClient(
                    bleServer,
                    bleOptions,
                    serializer,
                    deserializer,
                    issuingAuthorityTrustProvider,
                    currentConfig,
                    deserializedEngagement,
                    sessionTranscript,
                    readerKey);
            }
            else if (selectedMode == MdlSupportedMode.BlePeripheral)
            {
                // For BlePeripheral the pairing is reversed: a client handle feeds the
                // peripheral-server read handle.
                var bleClient = bleTransportProvider.CreateClientHandle();
                channel = new MdlReadHandleBlePeripheralServer(
                    bleClient,
                    bleOptions,
                    serializer,
                    deserializer,
                    issuingAuthorityTrustProvider,
                    currentConfig,
                    deserializedEngagement,
                    sessionTranscript,
                    readerKey);
            }
            else
            {
                // Any other mode value is rejected here, before any transport handle is created.
                throw new Exception("Unhandled mode " + selectedMode.ToString());
            }

            try
            {
                await channel.Connect(cancellationToken);
                // Recorded only after a successful connect, so a failed attempt leaves nothing for
                // the guard above or for DisposeAsync.
                currentReadHandle = channel;
            }
            catch (Exception e1)
            {
                try
                {
                    // The handle never reached the field, so nothing else here would dispose it
                    // after a failed connect.
                    await channel.DisposeAsync();
                }
                catch (Exception e2)
                {
                    // If disposal fails too, both errors surface together, the disposal error
                    // first and the connect error second.
                    throw new AggregateException(e2, e1);
                }

                // Otherwise the original connect exception is rethrown with its stack trace kept.
                throw;
            }

            return channel;
        }

        public async ValueTask DisposeAsync()
        {
            // Cancellation is signalled before the handle is disposed; with no connection, only
            // the cancel happens.
            cancellationTokenSource.Cancel();
            if (currentReadHandle != null)
            {
                await currentReadHandle.DisposeAsync();
            }
        }
    }
}

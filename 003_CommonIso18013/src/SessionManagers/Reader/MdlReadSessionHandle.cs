/*
 * Turns a scanned engagement into a reader engagement request. NfcTagRead and QrCodeRead each
 * decode the device engagement, create a random reader session key on the curve of the device's
 * key and build the session transcript, then call TriggerEngagement. That method picks the BLE
 * options, works out which BLE modes the device offers, replaces any earlier engagement request
 * and hands the new one to the caller's handleEngage callback with a fresh cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.Engagement;
using Common.Iso18013.Helpers;
using Common.Iso18013.Ndef;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Reader;

public class MdlReadSessionHandle : IMdlReadSessionHandle, IAsyncDisposable
{
    private readonly ICborSerializer serializer;
    private readonly ICborDeserializer deserializer;
    private readonly IBleTransportProvider bleTransportProvider;
    private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
    private readonly IMdlReadConfigurationOptions currentConfig;
    private readonly Func<IMdlReadEngageRequest, CancellationToken, Task> handleEngage;
    /// <summary>
    /// At most one engagement request is held; a new scan or DisposeAsync disposes the old one
    /// first.
    /// </summary>
    private MdlReadEngagementRequest currentReadEngagement;

    public MdlReadSessionHandle(ICborSerializer serializer, ICborDeserializer deserializer, IBleTransportProvider bleTransportProvider, IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider, IMdlReadConfigurationOptions currentConfig, Func<IMdlReadEngageRequest, CancellationToken, Task> handleEngage)
    {
        this.serializer = serializer;
        this.deserializer = deserializer;
        this.bleTransportProvider = bleTransportProvider;

        this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
        this.currentConfig = currentConfig;
        this.handleEngage = handleEngage;
    }

    public async ValueTask DisposeAsync()
    {
        if (currentReadEngagement != null)
        {
            await currentReadEngagement.DisposeAsync();
            currentReadEngagement = null;
        }
    }

    public async Task NfcTagRead(byte[] value)
    {
        // Null or zero-length tag data is rejected before parsing.
        if (value == null || !value.Any())
        {
            throw new Exception("NFC tag was missing");
        }

        var nfcHandoverInfo = NdefMessageBuilder.ParseIsoStaticHandoverSelectMessage(value);
        if (nfcHandoverInfo == null)
        {
            throw new Exception("Could not parse NFC tag as static handover select " + BitConverter.ToString(value));
        }
        var deserializedEngagement = deserializer.Deserialize<DeviceEngagement>(nfcHandoverInfo.DeviceEngagementBytes);
        // The device key is loaded only to learn its curve, and is disposed when the method ends.
        using var mdlKey = new BcCurveKeys(deserializedEngagement.Security.DeviceKey);

        var readerKey = CertGeneration.GenerateRandomSessionKey(mdlKey.Curve);
        // For NFC, the transcript also records the whole raw tag bytes as the handover select
        // message.
        var sessionTranscript = new SessionTranscript
        {
            DeviceEngagementBytes = nfcHandoverInfo.DeviceEngagementBytes,
            EReaderKeyBytes = serializer.Serialize(readerKey.CosePublic),
            NfcHandover = new NfcHandover
            {
                HandoverSelect = value
            }
        };

        // BLE options from the NFC handover are passed on to take precedence over those in the
        // engagement.
        await TriggerEngagement(readerKey, deserializedEngagement, sessionTranscript, nfcHandoverInfo.BleOption);
    }

    public async Task QrCodeRead(string value)
    {
        var qrCodeBytes = DeviceExchangeHelper.FromQrCodeString(value);

        var deserializedEngagement = deserializer.Deserialize<DeviceEngagement>(qrCodeBytes);
        using var mdlKey = new BcCurveKeys(deserializedEngagement.Security.DeviceKey);

        var readerKey = CertGeneration.GenerateRandomSessionKey(mdlKey.Curve);
        // A QR engagement has no handover, so NfcHandover is null and the decoded QR bytes serve
        // as the engagement bytes.
        var sessionTranscript = new SessionTranscript
        {
            DeviceEngagementBytes = qrCodeBytes,
            EReaderKeyBytes = serializer.Serialize(readerKey.CosePublic),
            NfcHandover = null
        };

        await TriggerEngagement(readerKey, deserializedEngagement, sessionTranscript);
    }

    private async Task TriggerEngagement(ICurveKeys readerKey, DeviceEngagement deserializedEngagement, SessionTranscript sessionTranscript, BleOptions overrideBle = null)
    {
        var mdlSupportedModes = new List<MdlSupportedMode>();

        // Without an override, the first retrieval method whose options are BleOptions is used; if
        // none is, no mode is found and the method throws below.
        var bleOptions = overrideBle ?? deserializedEngagement.DeviceRetrievalMethods.Select(x => x.RetrievalOptions as BleOptions).FirstOrDefault(x => x != null);
        if (bleOptions != null)
        {
            // A mode counts only when its flag is set and its UUID present; for example, central
            // client support with a null CentralClientUuid adds nothing.
            if (bleOptions.SupportsCentralClientMode && bleOptions.CentralClientUuid != null)
            {
                mdlSupportedModes.Add(MdlSupportedMode.BleCentral);
            }

            if (bleOptions.SupportsPeripheralServerMode && bleOptions.PeripheralServerUuid != null)
            {
                mdlSupportedModes.Add(MdlSupportedMode.BlePeripheral);
            }
        }

        if (!mdlSupportedModes.Any())
        {
            throw new Exception("No supported modes found");
        }

        var cancellationTokenSource = new CancellationTokenSource();
        // The previous engagement request is disposed and cleared before a new one replaces it.
        if (currentReadEngagement != null)
        {
            await currentReadEngagement.DisposeAsync();
            currentReadEngagement = null;
        }

        currentReadEngagement = new MdlReadEngagementRequest(serializer, deserializer, bleTransportProvider, issuingAuthorityTrustProvider,
            currentConfig, new ReadOnlyCollection<MdlSupportedMode>(mdlSupportedModes), bleOptions,
            deserializedEngagement, sessionTranscript, readerKey, cancellationTokenSource);
        try
        {
            // The token passed here comes from the same source given to the engagement request.
            await handleEngage(currentReadEngagement, cancellationTokenSource.Token);
        }
        catch (TaskCanceledException)
        {
            Trace.WriteLine("mdl engage canceled");
        }
    }
}

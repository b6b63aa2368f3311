/*
 * Reader handle for the BLE mode in which it talks to a BLE server through
 * ReaderCentralClientCommunication. The base class asks for the channel through
 * GetSessionCommunicationChannel the first time Connect runs; this override computes an ident from
 * the engagement's security section and passes it, together with the base's OnDataReceived as the
 * receive callback, to the new channel. The serializer is kept in its own field because the base
 * class's copy is private.
 */
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.Engagement;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Request;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Reader;

public sealed class MdlReadHandleBleCentralClient : MdlReadHandleBaseOffline
{
    private readonly IBleServer bleServer;
    private readonly BleOptions bleOptions;
    private readonly ICborSerializer serializer;
    private readonly DeviceEngagement deserializedEngagement;

    public MdlReadHandleBleCentralClient(IBleServer bleServer, BleOptions bleOptions, ICborSerializer serializer, ICborDeserializer deserializer, IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider, IMdlReadConfigurationOptions currentConfig, DeviceEngagement deserializedEngagement, SessionTranscript sessionTranscript, ICurveKeys readerKey) : base(serializer, deserializer, issuingAuthorityTrustProvider, currentConfig, deserializedEngagement, sessionTranscript, readerKey)
    {
        this.bleServer = bleServer;
        this.bleOptions = bleOptions;
        this.serializer = serializer;
        this.deserializedEngagement = deserializedEngagement;
    }

    protected override ISessionCommunicationChannel GetSessionCommunicationChannel()
    {
        var ident = deserializedEngagement.Security.ComputeIdent(serializer);

        return new ReaderCentralClientCommunication(serializer, bleServer, bleOptions, OnDataReceived, ident);
    }
}

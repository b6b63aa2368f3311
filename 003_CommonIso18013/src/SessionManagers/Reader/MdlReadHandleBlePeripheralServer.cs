/*
 * Reader handle for the BLE mode that uses an IBleClient through
 * ReaderPeripheralServerCommunication. Everything but channel creation comes from the base class;
 * when Connect first needs a channel, this override builds one from the BLE client, options and
 * serializer and hands it the base's OnDataReceived, so replies flow back into the shared
 * decrypt-and-verify path. Unlike the central client handle, no ident is computed or passed.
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

public sealed class MdlReadHandleBlePeripheralServer : MdlReadHandleBaseOffline
{
    private readonly IBleClient bleClient;
    private readonly BleOptions bleOptions;
    private readonly ICborSerializer serializer;

    public MdlReadHandleBlePeripheralServer(IBleClient bleClient, BleOptions bleOptions, ICborSerializer serializer, ICborDeserializer deserializer, IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider, IMdlReadConfigurationOptions currentConfig, DeviceEngagement deserializedEngagement, SessionTranscript sessionTranscript, ICurveKeys readerKey) :
        base(serializer, deserializer, issuingAuthorityTrustProvider, currentConfig, deserializedEngagement, sessionTranscript, readerKey)
    {
        this.bleClient = bleClient;
        this.bleOptions = bleOptions;
        this.serializer = serializer;
    }

    protected override ISessionCommunicationChannel GetSessionCommunicationChannel()
    {
        return new ReaderPeripheralServerCommunication(serializer, bleClient, bleOptions, OnDataReceived);
    }
}

/*
 * Runs the reader's side of an offline device retrieval session over a channel that subclasses
 * supply. Connect must run first, since it creates the channel lazily through
 * GetSessionCommunicationChannel and Request sends through it. Request encrypts a device request,
 * sends it, and waits on a task completion source that OnDataReceived, the channel's receive
 * callback, completes. OnDataReceived decrypts the reply and checks each returned document's
 * issuer signature, digests, device authentication and issuer trust, collecting the results rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Common.Iso18013.Engagement;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Mso;
using Common.Iso18013.OfflineRetrieval.Request;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Reader;

public abstract class MdlReadHandleBaseOffline : IMdlReadHandle, IAsyncDisposable
{
    private readonly ICborSerializer serializer;
    private readonly ICborDeserializer deserializer;
    private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
    private readonly IMdlReadConfigurationOptions currentConfig;
    private readonly SessionTranscript sessionTranscript;
    private readonly ICurveKeys readerKey;
    /// <summary>
    /// Derives the session keys once from the reader key, the device key in the engagement and the
    /// transcript; requests go out under the reader key and replies come back under the device key.
    /// </summary>
    private readonly OfflineEncryptedSession encryptedChannel;

    /// <summary>
    /// False until the first Request; only that request is sent as a SessionEstablishment carrying
    /// the reader's public key.
    /// </summary>
    private bool hasSentEngagement;
    private ISessionCommunicationChannel sessionCommunicationChannel;
    /// <summary>
    /// Only the latest request's completion source is kept, and OnDataReceived completes whichever
    /// one is stored when a reply arrives.
    /// </summary>
    private TaskCompletionSource<ReadResponse> outstandingTask;

    protected MdlReadHandleBaseOffline(ICborSerializer serializer, ICborDeserializer deserializer, IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider, IMdlReadConfigurationOptions currentConfig, DeviceEngagement deserializedEngagement, SessionTranscript sessionTranscript, ICurveKeys readerKey)
    {
        this.serializer = serializer;
        this.deserializer = deserializer;
        this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
        this.currentConfig = currentConfig;
        this.sessionTranscript = sessionTranscript;
        this.readerKey = readerKey;

        encryptedChannel = new OfflineEncryptedSession(readerKey, deserializedEngagement.Security.DeviceKey, sessionTranscript, serializer);
    }

    public async Task SendCloseNotification()
    {
        if (sessionCommunicationChannel != null)
        {
            await sessionCommunicationChannel.SendCloseNotification();
        }
    }

    public async Task<IReadResponse> Request(DeviceRequest deviceRequest, CancellationToken cancellationToken)
    {
        var requestBytes = serializer.Serialize(deviceRequest);
        var encryptedRequest = encryptedChannel.EncryptWithSkReader(requestBytes);

        byte[] encodedEstablishment;
        if (!hasSentEngagement)
        {
            // First time, so prefix with ReaderKey/sesssion establishment
            var establishRequest = new SessionEstablishment
            {
                ReaderKey = readerKey.CosePublic,
                Payload = encryptedRequest
            };

            encodedEstablishment = serializer.Serialize(establishRequest);
        }
        else
        {
            var dataTransfer = new SessionData()
            {
                Data = encryptedRequest
            };

            encodedEstablishment = serializer.Serialize(dataTransfer);
        }

        var newTask = new TaskCompletionSource<ReadResponse>();
        // Cancelling the token cancels the awaited task; the registration is removed when this
        // method returns.
        using var registered = cancellationToken.Register(() => newTask.TrySetCanceled());
        outstandingTask = newTask;

        hasSentEngagement = true;
        await sessionCommunicationChannel.SendRequest(encodedEstablishment, cancellationToken);

        return await newTask.Task;
    }

    protected async Task OnDataReceived(Task<byte[]> arg)
    {
        try
        {
            var sessionDataBytes = await arg;

            var sessionData = deserializer.Deserialize<SessionData>(sessionDataBytes);
            // A message with any status set is treated as the remote side closing, so it is not
            // decrypted and the caller gets RemoteClosed.
            if (sessionData.Status != null)
            {
                outstandingTask?.TrySetResult(new ReadResponse() { RemoteClosed = true });
                return;
            }

            var decryptedResponse = encryptedChannel.DecryptWithSkDevice(sessionData.Data);

            var response = deserializer.Deserialize<DeviceResponse>(decryptedResponse);
            var authenticityFailures = new List<AuthenticityFailures>();
            var trustResults = new List<TrustResult>();
            
            // Checks never stop the loop: each failed check adds one entry, so one document can
            // add up to three and several documents can repeat the same failure.
            foreach (var document in response.Documents)
            {
                var pkiCoseSign1 = document.IssuerSigned.IssuerAuth;
                // Unprotected header label 33, the COSE certificate chain, supplies both the key
                // for the signature check and the subject of the trust check.
                var unprotectedCertChain = pkiCoseSign1.Unprotected[33u];
                var pkiSigner = new BcCertificateHelper(unprotectedCertChain);
                var verified = pkiCoseSign1.Verify(pkiSigner.CurveKeys, deserializer, serializer);
                if (!verified)
                {
                    authenticityFailures.Add(AuthenticityFailures.MsoSignatureInvalid);
                }

                // The signed payload is CBOR wrapped around further encoded bytes, so it is
                // unwrapped before the mobile security object is read.
                var payload = deserializer.Deserialize<DoubleEncodedCborBytes>(pkiCoseSign1.Payload);
                var mso = deserializer.Deserialize<MobileSecurityObject>(payload.Data);

                var msoVerified = mso.VerifyMdlDigests(document.IssuerSigned.NameSpaces.MdlDataElements, serializer);
                if (!msoVerified)
                {
                    authenticityFailures.Add(AuthenticityFailures.MsoDigestsInvalid);
                }

                // Device authentication is checked with the device key taken from the signed
                // security object, not from the engagement.
                var deviceVerified = response.VerifyDeviceAuth(sessionTranscript, readerKey, mso.DeviceKeyInfo.DeviceKey, serializer, deserializer, currentConfig.DebugOptions?.DebugDoubleSign ?? false);
                if (!deviceVerified)
                {
                    authenticityFailures.Add(AuthenticityFailures.DeviceAuthInvalid);
                }

                var trustResult = issuingAuthorityTrustProvider.IsTrustedForDocumentIssuance(pkiSigner);
                trustResults.Add(trustResult);
            }

            // SingleOrDefault gives a null trust result for an empty document list and throws for
            // two or more, which the general catch turns into a faulted request.
            outstandingTask?.TrySetResult(new ReadResponse()
            {
                DeviceResponse = response,
                TrustResult = trustResults.SingleOrDefault(),
                AuthenticityFailures = authenticityFailures.AsReadOnly()
            });
        }
        catch (TaskCanceledException)
        {
            // A cancelled receive is reported as a remote close rather than as an error.
            outstandingTask?.TrySetResult(new ReadResponse() { RemoteClosed = true });
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
            outstandingTask?.TrySetException(ex);
        }
    }

    /// <summary>
    /// The channel is made only once and reused if Connect is called again.
    /// </summary>
    internal async Task Connect(CancellationToken cancellationToken)
    {
        if (sessionCommunicationChannel == null)
        {
            sessionCommunicationChannel = GetSessionCommunicationChannel();
        }

        await sessionCommunicationChannel.Connect(cancellationToken);
    }

    protected abstract ISessionCommunicationChannel GetSessionCommunicationChannel();

    public async ValueTask DisposeAsync()
    {
        if (sessionCommunicationChannel != null)
        {
            await sessionCommunicationChannel.DisposeAsync();
        }
    }

    /// <summary>
    /// The failures list defaults to empty, so a remote-close response still exposes a non-null
    /// collection.
    /// </summary>
    private sealed class ReadResponse : IReadResponse
    {
        public DeviceResponse DeviceResponse { get; internal set; }
        public bool RemoteClosed { get; internal set; }
        public TrustResult TrustResult { get; internal set; }
        public ICollection<AuthenticityFailures> AuthenticityFailures { get; internal set; } = new List<AuthenticityFailures>();
    }
}

/*
 * Runs the holder side of an offline mDL presentation over BLE, reached through NFC static
 * handover or a QR code. The constructor makes an ephemeral session key, builds the engagement
 * bytes and starts the configured BLE roles; Init then fetches the device key, starts the NFC tag
 * and exposes the QR string. Incoming BLE messages pass through HandleDataReceived: the first sets
 * up the transcript and encryption, and later ones carry requests or a close status. Each
 * decrypted request reaches the caller as an MdlDocumentRequest that answers on the transport it
 * came from, and every outcome lands in resultTask.
 */
using System;
using System.Collections.Generic;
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
using Common.Iso18013.NfcTransport;
using Common.Iso18013.Ndef;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Request;
using Common.Iso18013.OfflineRetrieval.Response;

namespace Common.Iso18013.SessionManagers.Present
{
    internal class MdlPresentSessionHandle : IMdlPresentSessionHandle, IAsyncDisposable
    {
        /// <summary>
        /// Locked only by DisposeAsync, so that two concurrent dispose calls create one disposeTask
        /// between them.
        /// </summary>
        private readonly object instanceSync = new object();
        private readonly Func<CancellationToken, Task> handleStartCalled;
        private readonly Func<IMdlDocumentRequest, CancellationToken, Task> handleDocumentRequest;
        /// <summary>
        /// Every path completes this with TrySet*, so the first outcome wins and later ones are
        /// ignored.
        /// </summary>
        private readonly TaskCompletionSource<IMdlSessionResult> resultTask;
        /// <summary>
        /// Linked to the caller's token, so cancelling that token cancels this one too.
        /// DisposeResources can also cancel it without touching the caller's token. Its token is
        /// passed to both caller callbacks.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;
        private readonly ICborSerializer serializer;
        private readonly ICborDeserializer deserializer;
        private readonly IPlatformCurveKeysProvider platformCurveKeysProvider;
        private readonly INfcTransportProvider nfcTransportProvider;
        private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
        private readonly MdlPresentConfigurationOptions config;
        /// <summary>
        /// Ephemeral key whose public part goes into the engagement and which keys the session
        /// encryption. The long-term deviceKey fetched in Init is the key that MACs or signs
        /// responses.
        /// </summary>
        private readonly ICurveKeys mdlSessionKey;
        /// <summary>
        /// Both engagement encodings are fixed here because the transcript must later use exactly
        /// the bytes the reader received.
        /// </summary>
        private readonly byte[] serializedNfcDeviceEngagement;
        private readonly byte[] serializedQrDeviceEngagement;
        /// <summary>
        /// The NDEF handover select message. It is presented on the tag and also copied into the
        /// NFC form of the transcript.
        /// </summary>
        private readonly byte[] nfcTagValue;
        private readonly MdlPeripheralServerCommunication peripheralServerHandle;
        private readonly MdlCentralClientCommunication centralClientHandle;
        /// <summary>
        /// Stays null until DisposeAsync runs. The handlers test it to drop work that arrives after
        /// disposal.
        /// </summary>
        private Task disposeTask = null;
        /// <summary>
        /// Set from the NFC stack's tag-read callback. It picks the transcript form when session
        /// establishment arrives.
        /// </summary>
        private bool nfcTagWasRead;
        private ICurveKeys deviceKey;
        private SessionTranscript sessionTranscript;
        /// <summary>
        /// Stays null until session establishment. HandleDataReceived reads null as "the next
        /// message is a SessionEstablishment".
        /// </summary>
        private OfflineEncryptedSession offlineEncryptedSession;

        public MdlPresentSessionHandle(
            Func<CancellationToken, Task> handleStartCalled,
            Func<IMdlDocumentRequest, CancellationToken, Task> handleDocumentRequest,
            CancellationToken cancellationToken,
            ICborSerializer serializer,
            ICborDeserializer deserializer,
            IBleTransportProvider bleTransportProvider,
            IPlatformCurveKeysProvider platformCurveKeysProvider,
            INfcTransportProvider nfcTransportProvider,
            IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider,
            MdlPresentConfigurationOptions config)
        {
            this.handleStartCalled = handleStartCalled;
            this.handleDocumentRequest = handleDocumentRequest;
            this.resultTask = new TaskCompletionSource<IMdlSessionResult>();
            cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            this.serializer = serializer;
            this.deserializer = deserializer;
            this.platformCurveKeysProvider = platformCurveKeysProvider;
            this.nfcTransportProvider = nfcTransportProvider;
            this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
            this.config = config;
            this.mdlSessionKey = CertGeneration.GenerateRandomSessionKey(config.PresentAuthOption.SessionKeyCurve);

            var securityMessage = new Common.Iso18013.Engagement.Security
            {
                DeviceKey = mdlSessionKey.CosePublic,
                SuiteIdentifier = 1,
            };
            // The Security object is serialized and read back, so both engagements and
            // ComputeIdent use the deserialized form rather than the object built above.
            var serializedSecurity = this.serializer.Serialize(securityMessage);
            securityMessage = this.deserializer.Deserialize<Common.Iso18013.Engagement.Security>(serializedSecurity);

            var uuidBytes = GuidUtility.CopyWithEndianSwap(Guid.NewGuid().ToByteArray());
            // The masks clear bits in bytes 7 and 9 of the swapped bytes. For example, 0xFF at
            // byte 7 becomes 0x4F and 0xFF at byte 9 becomes 0xBF.
            uuidBytes[7] = (byte) (0x4F & uuidBytes[7]);
            uuidBytes[9] = (byte) (0xBF & uuidBytes[9]);
            Guid peripheralModeUuid = new Guid(GuidUtility.CopyWithEndianSwap(uuidBytes));

            // These bytes, not the Guid itself, go into the BLE options. The same value serves as
            // the UUID for both the peripheral and the central role.
            byte[] peripheralModeUuidBytes = GuidUtility.CopyWithEndianSwap(peripheralModeUuid.ToByteArray());

            var deviceEngagement = new DeviceEngagement()
            {
                Version = "1.0",
                Security = securityMessage
            };

            // A single BleOptions instance is shared by both role blocks below. With Both set it
            // carries both UUIDs and both support flags, and it is the one embedded in the QR
            // engagement and the NFC message.
            var bleOptions = new BleOptions();
            if (config.MdlPresentBleTransportOptions == MdlPresentBleTransportOptions.Both ||
                config.MdlPresentBleTransportOptions == MdlPresentBleTransportOptions.PeripheralModeOnly)
            {
                var server = bleTransportProvider.CreateServerHandle();
                bleOptions.PeripheralServerUuid = peripheralModeUuidBytes;
                bleOptions.SupportsPeripheralServerMode = true;
                this.peripheralServerHandle = new MdlPeripheralServerCommunication(serializer, server, bleOptions,
                    x => HandleDataReceived(x, SourceType.BlePeripheralServer));
                // Connecting begins in the constructor, before Init. The continuation runs
                // HandleConnect on the finished task, and HandleConnect routes failures into
                // resultTask because nothing awaits this chain.
                this.peripheralServerHandle.Connect(cancellationToken)
                    .ContinueWith(x => HandleConnect(x, SourceType.BlePeripheralServer));
            }

            if (config.MdlPresentBleTransportOptions == MdlPresentBleTransportOptions.Both ||
                config.MdlPresentBleTransportOptions == MdlPresentBleTransportOptions.CentralModeOnly)
            {
                var client = bleTransportProvider.CreateClientHandle();
                bleOptions.CentralClientUuid = peripheralModeUuidBytes;
                bleOptions.SupportsCentralClientMode = true;
                // The ident is computed only when the debug ident check is enabled. Otherwise null
                // is passed and the client gets no ident.
                var embeddedIdent = this.config.PresentDebugOptions?.EnableIdentCheck == true ? securityMessage.ComputeIdent(serializer) : null;
                this.centralClientHandle = new MdlCentralClientCommunication(serializer, client, bleOptions,
                    x => HandleDataReceived(x, SourceType.BleCentralClient), embeddedIdent);
                this.centralClientHandle.Connect(cancellationToken)
                    .ContinueWith(x => HandleConnect(x, SourceType.BleCentralClient));
            }

            // The QR engagement lists one retrieval method, which carries the BLE options gathered
            // above.
            deviceEngagement.DeviceRetrievalMethods = new List<DeviceRetrievalMethod>
            {
                new DeviceRetrievalMethod
                {
                    Version = 1,
                    Type = 2,
                    RetrievalOptions = bleOptions
                }
            };
            // Serialized once, after the BLE options are complete, so the bytes shown as a QR code
            // match the bytes later put into the transcript.
            serializedQrDeviceEngagement = serializer.Serialize(deviceEngagement);

            // NFC Static Handover, device requests that we include BLE.
            var nfcDeviceEngagement = new DeviceEngagement()
            {
                Version = "1.0",
                Security = securityMessage
            };
            serializedNfcDeviceEngagement = serializer.Serialize(nfcDeviceEngagement);
            nfcTagValue = NdefMessageBuilder.BuildIsoStaticHandoverSelectMessage(bleOptions, serializedNfcDeviceEngagement);
        }

        /// <summary>
        /// Stays null until Init succeeds. If Init fails, it stays null and the error is in
        /// ResultTask.
        /// </summary>
        public IMdlPresentInitialization MdlPresentInitialization { get; private set; }

        public Task<IMdlSessionResult> ResultTask => resultTask.Task;


        /// <summary>
        /// Must run after construction for NFC and the QR code to be available. Errors are not
        /// thrown to the caller: a cancellation completes the result as not remote-closed, and any
        /// other exception faults ResultTask.
        /// </summary>
        internal async Task Init()
        {
            try
            {
                deviceKey = await platformCurveKeysProvider.FetchDeviceKey(config.MdlKeyIdentifier);
                // Without a device key no response could be authenticated, so the session fails
                // here instead of at the first request.
                if (deviceKey == null) throw new Exception("deviceKey is null, attempted to get by " + config.MdlKeyIdentifier);
                var ndefTagConfig = new PresentConfiguration
                {
                    BytesToPresent = nfcTagValue,
                    OnTagRead = () => { nfcTagWasRead = true; }
                };
                await nfcTransportProvider.StartPresentingNdefV4Tag(ndefTagConfig);
                var qrString = serializedQrDeviceEngagement.ToQrCodeString();
                MdlPresentInitialization = new PresentInitData
                {
                    QrCode = qrString
                };
            }
            catch (TaskCanceledException)
            {
                resultTask.TrySetResult(new MdlSessionResult());
            }
            catch (Exception e)
            {
                resultTask.TrySetException(e);
            }
        }

        private class PresentInitData : IMdlPresentInitialization
        {
            public string QrCode { get; internal set; }
        }

        /// <summary>
        /// Handles a message that arrives after establishment. A non-null status ends the session
        /// as closed by the reader; otherwise the data is decrypted and handled as a new request.
        /// </summary>
        private async Task OnDocumentRequestAsync(SessionData arg, SourceType source)
        {
            try
            {
                if (disposeTask != null) return;
                if (arg.Status != null)
                {
                    resultTask.TrySetResult(new MdlSessionResult { RemoteClosed = true });
                    return;
                }

                await HandleSessionData(arg.Data, source);
            }
            catch (TaskCanceledException)
            {
                resultTask.TrySetResult(new MdlSessionResult());
            }
            catch (Exception e)
            {
                resultTask.TrySetException(e);
            }
        }

        /// <summary>
        /// Builds the transcript from the engagement the reader actually used. If the NFC tag was
        /// read, it uses the NFC engagement plus the handover select bytes; otherwise it uses the
        /// QR engagement with no handover.
        /// </summary>
        private async Task OnSessionEstablishmentAsync(SessionEstablishment arg, SourceType source)
        {
            try
            {
                if (disposeTask != null) return;
                if (nfcTagWasRead)
                {
                    this.sessionTranscript = new SessionTranscript()
                    {
                        DeviceEngagementBytes = serializedNfcDeviceEngagement,
                        EReaderKeyBytes = arg.ReaderKeyBytes,
                        NfcHandover = new NfcHandover
                        {
                            HandoverSelect = this.nfcTagValue
                        }
                    };
                }
                else
                {
                    this.sessionTranscript = new SessionTranscript()
                    {
                        DeviceEngagementBytes = serializedQrDeviceEngagement,
                        EReaderKeyBytes = arg.ReaderKeyBytes,
                        NfcHandover = null
                    };
                }
                // Session keys come from our ephemeral key, the reader's ephemeral key and the
                // transcript, so the transcript must be set before this line.
                this.offlineEncryptedSession = new OfflineEncryptedSession(mdlSessionKey, arg.ReaderKey, sessionTranscript, serializer);
                // The establishment message carries the first encrypted request as its payload, so
                // it is handled at once.
                await HandleSessionData(arg.Payload, source);
            }
            catch (TaskCanceledException)
            {
                resultTask.TrySetResult(new MdlSessionResult());
            }
            catch (Exception e)
            {
                resultTask.TrySetException(e);
            }
        }


        /// <summary>
        /// Records which BLE role delivered a message, so replies and close notifications go back
        /// through that same role.
        /// </summary>
        internal enum SourceType
        {
            BleCentralClient,
            BlePeripheralServer
        }

        /// <summary>
        /// Entry point for every message from either BLE role. Whether offlineEncryptedSession is
        /// still null decides between session establishment and session data.
        /// </summary>
        private async Task HandleDataReceived(Task<byte[]> dataTask, SourceType sourceType)
        {
            try
            {
                byte[] argData;
                try
                {
                    argData = await dataTask;
                }
                catch (TaskCanceledException)
                {
                    // A cancelled receive ends the session: DisposeResources cancels the linked
                    // token and reports the session as remote-closed.
                    DisposeResources();
                    return;
                }
                
                if (this.offlineEncryptedSession == null)
                {
                    var deserializedSessionEstablishment = deserializer.Deserialize<SessionEstablishment>(argData);
                    await this.OnSessionEstablishmentAsync(deserializedSessionEstablishment, sourceType);
                }
                else
                {
                    var deserializedSessionData = deserializer.Deserialize<SessionData>(argData);
                    // A status in session data means the reader is ending the session, so no
                    // request is handled and the result is remote-closed.
                    if (deserializedSessionData.Status.HasValue)
                    {
                        DisposeResources();
                        return;
                    }
                    await this.OnDocumentRequestAsync(deserializedSessionData, sourceType);
                }
            }
            catch (TaskCanceledException)
            {
                resultTask.TrySetResult(new MdlSessionResult());
            }
            catch (Exception e)
            {
                resultTask.TrySetException(e);
            }
        }

        /// <summary>
        /// Runs when a role's connect task finishes. The NFC tag and the other BLE role are only
        /// needed until one role connects, so they are stopped before the caller's start callback
        /// runs.
        /// </summary>
        private async Task HandleConnect(Task connectTask, SourceType sourceType)
        {
            try
            {
                // Returns early after disposal, so a connection that completes late does not start
                // the session.
                if (disposeTask != null) return;
                await connectTask;
                await nfcTransportProvider.StopPresentingTag();
                if (sourceType == SourceType.BleCentralClient && peripheralServerHandle != null)
                {
                    // Stop Advertising
                    await peripheralServerHandle.DisposeAsync();
                }

                if (sourceType == SourceType.BlePeripheralServer && centralClientHandle != null)
                {
                    await centralClientHandle.DisposeAsync();
                }

                await this.handleStartCalled(cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                resultTask.TrySetResult(new MdlSessionResult());
            }
            catch (Exception e)
            {
                resultTask.TrySetException(e);
            }
        }

        /// <summary>
        /// Decrypts with the reader's session key, parses the DeviceRequest and hands the caller a
        /// request object. Exceptions propagate to the calling handler, which records them in
        /// resultTask.
        /// </summary>
        private async Task HandleSessionData(byte[] argPayload,  SourceType sourceType)
        {
            var offlineRequestBytes = this.offlineEncryptedSession.DecryptWithSkReader(argPayload);
            var deserializedOfflineRequest = deserializer.Deserialize<DeviceRequest>(offlineRequestBytes);
            // Used only for reader authentication. It is null when there are no doc requests, and
            // then no reader check is made.
            var firstRequest = deserializedOfflineRequest.DocRequests.FirstOrDefault();
            // Sends a close notification on the role that delivered the request, disposes every
            // BLE handle and completes the result as not remote-closed. Its own failures fault the
            // result rather than propagating.
            Func<Task> rejectAndClose = async () =>
            {
                try
                {
                    if (sourceType == SourceType.BlePeripheralServer)
                    {
                        await peripheralServerHandle.SendCloseNotification();
                    }
                    else if (sourceType == SourceType.BleCentralClient)
                    {
                        await centralClientHandle.SendCloseNotification();
                    }

                    if (centralClientHandle != null)
                    {
                        await centralClientHandle.DisposeAsync();
                    }

                    if (peripheralServerHandle != null)
                    {
                        await peripheralServerHandle.DisposeAsync();
                    }

                    resultTask.TrySetResult(new MdlSessionResult());
                }
                catch (Exception e)
                {
                    resultTask.TrySetException(e);
                }
            };
            // Runs when the caller sends a response. approvedKeys narrows the returned elements,
            // and null means every requested element is allowed.
            var documentRequest = new MdlDocumentRequest(async (cancellationToken, approvedKeys) =>
                {
                    try {
                        // Requested elements are merged across all doc requests, and only
                        // issuer-signed items whose identifier was requested (and approved, unless
                        // approvedKeys is null) are returned. For
                        // example, a request for family_name and age_over_18 against configured
                        // family_name and given_name returns family_name alone. Requested elements
                        // with no configured item are silently omitted.
                        List<T> RequestedItems<T>(IEnumerable<T> items, Func<NameSpaces, Dictionary<string, bool>> requested) where T : IIssuerSignedItem
                        {
                            // A doc request without entries for this namespace adds nothing,
                            // because a null dictionary is replaced by an empty one.
                            var requestedProperties = deserializedOfflineRequest.DocRequests.SelectMany(
                                y => requested(y.ItemsRequest.Namespaces) ?? new Dictionary<string, bool>()).ToArray();
                            return items?.Where(x =>
                                requestedProperties.Any(y => y.Key == x.ElementIdentifier) && (approvedKeys == null || approvedKeys.Contains(x.ElementIdentifier))).ToList();
                        }
                        // The mDL namespace is read without null checks. The AAMVA namespace may
                        // be absent, and then its item list is null.
                        var responseIssuerSignedItems = RequestedItems(this.config.IssuerSigned.NameSpaces.MdlDataElements.Values, n => n.MdlDataElements);
                        var responseAamvaItems = RequestedItems(this.config.IssuerSigned.NameSpaces.AamvaDataElements?.Values, n => n.AamvaDataElements);

                        var deviceResponse = new DeviceResponse()
                        {
                            Version = "1.0",
                            Status = 0,
                            Documents = new List<Document>
                            {
                                new Document
                                {
                                    DocType = "org.iso.18013.5.1.mDL",
                                    IssuerSigned = new IssuerSigned
                                    {
                                        IssuerAuth = this.config.IssuerSigned.IssuerAuth,
                                        NameSpaces = new IssuerNameSpaces
                                        {
                                            MdlDataElements = new IsoIssuerSignedItems
                                            {
                                                Values = responseIssuerSignedItems
                                            },
                                            AamvaDataElements = responseAamvaItems?.Any() == true ? new AamvaIssuerSignedItems { Values = responseAamvaItems } : null
                                        }
                                    }
                                }

                            }
                        };

                        // MAC mode uses the reader's ephemeral public key, and sign mode uses the
                        // first signature algorithm the device key allows. Default mode passes
                        // both to Auth.
                        if (this.config.PresentAuthOption is MdlPresentAuthOption.MdlPresentMac)
                        {
                            deviceResponse.CalculateDeviceMac(
                                this.sessionTranscript,
                                this.deviceKey,
                                this.offlineEncryptedSession.OtherPartyKey.CosePublic,
                                this.serializer,
                                this.config.PresentDebugOptions?.DebugDoubleSign == true);
                        }
                        else if (this.config.PresentAuthOption is MdlPresentAuthOption.MdlPresentSign)
                        {
                            deviceResponse.CalculateDeviceSignature(
                                this.sessionTranscript,
                                this.deviceKey,
                                this.deviceKey.SignatureAlgorithmsAllowed.FirstOrDefault(),
                                this.serializer,
                                this.config.PresentDebugOptions?.DebugDoubleSign == true);
                        }
                        else if (this.config.PresentAuthOption is MdlPresentAuthOption.MdlPresentDefault)
                        {
                            deviceResponse.Auth(
                                this.sessionTranscript,
                                this.deviceKey,
                                this.offlineEncryptedSession.OtherPartyKey.CosePublic,
                                this.deviceKey.SignatureAlgorithmsAllowed.FirstOrDefault(),
                                this.serializer,
                                this.config.PresentDebugOptions?.DebugDoubleSign == true);
                        }
                        else
                        {
                            throw new Exception($"Unhandled config.AuthOption of type {this.config.PresentAuthOption.GetType().Name}");
                        }

                        // Either the caller's token or the session's own token cancels sending the
                        // response.
                        var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(
                            cancellationToken,
                            this.cancellationTokenSource.Token);
                        var offlineResponseBytes = this.serializer.Serialize(deviceResponse);
                        // Outgoing data is encrypted with the device session key, the counterpart
                        // of the reader key used to decrypt the request.
                        var encryptedResponse = this.offlineEncryptedSession.EncryptWithSkDevice(offlineResponseBytes);
                        var transportCipherResponse = new SessionData
                        {
                            Data = encryptedResponse
                        };

                        var transportCipherResponseBytes = this.serializer.Serialize(transportCipherResponse);
                        if (sourceType == SourceType.BlePeripheralServer)
                        {
                            await peripheralServerHandle.SendResponse(transportCipherResponseBytes, tokenSource.Token);
                        }
                        else if (sourceType == SourceType.BleCentralClient)
                        {
                            await centralClientHandle.SendResponse(transportCipherResponseBytes, tokenSource.Token);
                        }
                        else
                        {
                            throw new Exception($"Unknown transport option {sourceType.ToString()}");
                        }
                    }
                    catch (TaskCanceledException)
                    {
                        // When the caller's token caused the cancellation, the reader is told and
                        // the session is closed. Any other cancellation just ends the session.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            await rejectAndClose();
                        }
                        else
                        {
                            resultTask.TrySetResult(new MdlSessionResult());
                        }
                    }
                    catch (Exception e)
                    {
                        resultTask.TrySetException(e);
                    }
                },
                rejectAndClose)
            {
                DeviceRequest = deserializedOfflineRequest,
            };

            if (firstRequest?.ReaderAuth != null)
            {
                // The reader certificate comes from unprotected header 33 of the reader auth
                // structure. Trust is checked against the trust provider, and the signature is
                // checked against the session transcript.
                var readerAuthCert =
                    new BcCertificateHelper(firstRequest.ReaderAuth.Unprotected[33]);
                documentRequest.ReaderAuthTrust =
                    this.issuingAuthorityTrustProvider.IsTrustedForReaderAuth(readerAuthCert);
                documentRequest.ReaderAuthVerified = firstRequest.Verify(
                    this.serializer,
                    deserializer,
                    this.sessionTranscript,
                    readerAuthCert.CurveKeys);
            }

            // The caller decides from here whether to call SendResponse or RejectAndClose. Nothing
            // is sent to the reader until one of them runs.
            await this.handleDocumentRequest(documentRequest, this.cancellationTokenSource.Token);
        }

        private class MdlSessionResult : IMdlSessionResult
        {
            public bool RemoteClosed { get; internal set; }
        }

        /// <summary>
        /// Gives the caller the parsed request and the reader-auth results, and routes both replies
        /// to the delegates built in HandleSessionData.
        /// </summary>
        private class MdlDocumentRequest : IMdlDocumentRequest
        {
            private readonly Func<CancellationToken, List<string>, Task> sendResponse;
            private readonly Func<Task> sendRejection;

            public MdlDocumentRequest(Func<CancellationToken, List<string>, Task> sendResponse, Func<Task> sendRejection)
            {
                this.sendResponse = sendResponse;
                this.sendRejection = sendRejection;
            }

            public DeviceRequest DeviceRequest { get; internal set; }
            public TrustResult ReaderAuthTrust { get; internal set; }
            /// <summary>
            /// Null when the request had no reader auth; otherwise it holds the result of the
            /// signature check.
            /// </summary>
            public bool? ReaderAuthVerified { get; internal set; }

            public Task SendResponse(CancellationToken cancellationToken, List<string> approvedKeys)
            {
                return this.sendResponse(cancellationToken, approvedKeys);
            }

            public Task RejectAndClose()
            {
                return this.sendRejection();
            }
        }

        /// <summary>
        /// Idempotent: the first call disposes the device key, stops the NFC tag and disposes both
        /// BLE handles. Every call returns the same combined task. It neither cancels the linked
        /// token nor completes resultTask.
        /// </summary>
        public ValueTask DisposeAsync()
        {
            lock (instanceSync)
            {
                if(disposeTask == null)
                {
                    var operations = new List<Task>();

                    if (deviceKey != null)
                    {
                        deviceKey.Dispose();
                        deviceKey = null;
                    }

                    if (nfcTransportProvider != null)
                    {
                        operations.Add(nfcTransportProvider.StopPresentingTag());
                    }

                    if (centralClientHandle != null)
                    {
                        operations.Add(centralClientHandle.DisposeAsync().AsTask());
                    }

                    if (peripheralServerHandle != null)
                    {
                        operations.Add(peripheralServerHandle.DisposeAsync().AsTask());
                    }

                    // With no operations, WhenAll returns an already completed task, so disposal
                    // still completes.
                    disposeTask = Task.WhenAll(operations);
                }
                return new ValueTask(disposeTask);
            }
        }
        /// <summary>
        /// Ends the session from the transport side by cancelling the linked token and reporting a
        /// remote close. Releasing resources is left to DisposeAsync.
        /// </summary>
        private void DisposeResources()
        {
            cancellationTokenSource.Cancel();
            resultTask.TrySetResult(new MdlSessionResult { RemoteClosed = true });
        }
    }
}

/*
 * Runs the reader side of a BLE session in which the mDL hosts the GATT service and the reader is
 * the client. Connect scans for the service built from PeripheralServerUuid and accepts any device
 * offering it, without an ident check. On connect it writes the start byte to State, then stops
 * scanning and marks the session Connected. Outgoing data is chunked onto Client2Server.
 * Server2Client notifications feed HandleData, and State notifications can end the session.
 * Shutdown disconnects, and WriteState writes to State without response.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor.Serialization;
using Common.Iso18013.Engagement;
using Common.Iso18013.Extensions;
using Common.Iso18013.SessionManagers;
using Common.Iso18013.Util;

namespace Common.Iso18013.Bluetooth;

public sealed class ReaderPeripheralServerCommunication : BleCommunicationBase
{
    private readonly IBleClient bleClient;
    private readonly BleOptions bleOptions;

    public ReaderPeripheralServerCommunication(ICborSerializer serializer, IBleClient bleClient, BleOptions bleOptions, Func<Task<byte[]>, Task> onDataReceived)
        : base(serializer, onDataReceived, "Reader (p mode)")
    {
        // Fails early when PeripheralServerUuid is absent, because Connect scans for the Guid
        // built from it.
        if (bleOptions.PeripheralServerUuid == null)
        {
            throw new Exception("Missing PeripheralServerUuid");
        }
        this.bleClient = bleClient;
        this.bleOptions = bleOptions;
    }

    public override async Task Connect(CancellationToken cancellationToken)
    {
        // A second Connect, or one made while a connection is already in progress, throws here.
        if (State != SessionCommunicationState.Idle)
        {
            throw new Exception("Cannot connect, currently " + State);
        }

        State = SessionCommunicationState.Connecting;
        byte[] asArray = bleOptions.PeripheralServerUuid;
        // The option bytes are converted through CopyWithEndianSwap into the Guid that is scanned
        // for.
        Guid service = new(GuidUtility.CopyWithEndianSwap(asArray));
        WriteLine($"scanning for {service}");

        // done completes after the start byte is written successfully, faults if that write
        // throws, and cancels with the token.
        TaskCompletionSource<bool> done = new();
        using CancellationTokenRegistration cancelRegister = cancellationToken.Register(() => done.TrySetCanceled());

        Task connect = bleClient.ConnectToServiceAsync(
            new GattClientConfiguration
            {
                PrimaryService = service,
                ServiceCharacteristics =
                    {
                        new ServiceCharacteristic
                        {
                            // The mDL server notifies on State, and this client writes its own
                            // state bytes there without response.
                            CharacteristicGuid = KnownMdlCharacteristics.State,
                            CharacteristicProperties = CharacteristicProperties.PropertyNotify | CharacteristicProperties.PropertyWriteNoResponse,
                            OnCharacteristicWritten = e =>
                            {
                                try
                                {
                                    WriteLine("OnCharacteristicWritten State: " + HexUtil.BytesAsString(e.DataBytes));
                                    // Only single-byte values are valid. Because this client is
                                    // the one that sends 1, a 1 from the server is treated as an
                                    // error. A 2 calls ReportShutdown, and any other byte, such as
                                    // 0x03, is an error.
                                    if (e.DataBytes.Length != 1)
                                    {
                                        ReportError(new($"Bad data sent in to State - got data {e.DataBytes.Length} expected length 1"));
                                    }
                                    else if (e.DataBytes[0] == 1)
                                    {
                                        ReportError(new($"The client should tell the server we are ready - not the other way around"));
                                    }
                                    else if (e.DataBytes[0] == 2)
                                    {
                                        ReportShutdown();
                                    }
                                    else
                                    {
                                        ReportError(new($"Bad data sent in to State - got data 0x{e.DataBytes[0]:x2}"));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ReportError(ex);
                                }
                            }
                        },
                        new ServiceCharacteristic
                        {
                            CharacteristicGuid = KnownMdlCharacteristics.Client2Server,
                            CharacteristicProperties = CharacteristicProperties.PropertyWriteNoResponse,
                        },
                        new ServiceCharacteristic
                        {
                            CharacteristicGuid = KnownMdlCharacteristics.Server2Client,
                            CharacteristicProperties = CharacteristicProperties.PropertyNotify,
                            OnCharacteristicWritten = e =>
                            {
                                try
                                {
                                    WriteLine("OnCharacteristicWritten Server2Client: " + HexUtil.BytesAsString(e.DataBytes));
                                    // Server notifications are passed chunk by chunk to
                                    // HandleData, and any exception is reported.
                                    HandleData(e.DataBytes);
                                }
                                catch (Exception ex)
                                {
                                    ReportError(ex);
                                }
                            }
                        }
                    }
            },
            OnValidateConnection: () => Task.FromResult(true),
            OnConnect: async () =>
            {
                // Connection validation above always returns true, so this callback is where the
                // session starts. It acts only while State is still Connecting.
                if (State == SessionCommunicationState.Connecting)
                {
                    try
                    {
                        // Writes 0x01 to the mDL's State as the start signal. Success completes
                        // done, and a failure faults it so Connect disposes and rethrows.
                        await bleClient.WriteWithoutResponseAsync(KnownMdlCharacteristics.State, new byte[] { 1 });
                        done.TrySetResult(true);
                    }
                    catch (Exception ex)
                    {
                        done.TrySetException(ex);
                    }
                }
            }
        );

        try
        {
            // Connect waits for the connect call, then for the start byte. Only after both does it
            // stop scanning and set Connected.
            await connect;
            await done.Task;
            await bleClient.StopScanningAsync(); // Stop once we start connecting
            State = SessionCommunicationState.Connected;
        }
        catch (Exception ex)
        {
            // Any failure disposes the instance. The original exception is rethrown, or combined
            // with a disposal error in an AggregateException.
            try
            {
                await DisposeAsync();
            }
            catch (Exception ex2)
            {
                throw new AggregateException(ex, ex2);
            }
            throw;
        }
    }

    protected override async Task SendData(byte[] data, CancellationToken cancellationToken)
    {
        // Requests go to the mDL's Client2Server characteristic in chunks sized by
        // IsoChunkedWriteAsync.
        await bleClient.IsoChunkedWriteAsync(KnownMdlCharacteristics.Client2Server, data, cancellationToken);
    }

    protected override async Task Shutdown()
    {
        // Scanning stop and disconnect are guarded separately, so one failing does not prevent the
        // other. Errors are only traced.
        try
        {
            await bleClient.StopScanningAsync();
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
        try
        {
            await bleClient.DisconnectFromServiceAsync();
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }

    protected override async Task WriteState(byte[] data)
    {
        WriteLine("WriteState");
        try
        {
            // The state byte is written without response. Errors are traced and never reach the
            // caller.
            await bleClient.WriteWithoutResponseAsync(KnownMdlCharacteristics.State, data);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }
}

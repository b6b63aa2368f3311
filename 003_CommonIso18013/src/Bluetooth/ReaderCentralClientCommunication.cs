/*
 * Runs the reader side of a BLE session in which the reader hosts the GATT service and the mDL
 * connects as client. Connect serves a service built from CentralClientUuid and publishes
 * advertisedIdent as a readable Ident characteristic. The mDL can read that value to confirm it
 * reached the intended reader. After starting, it waits for the mDL to write the start byte to
 * State, then stops advertising and marks the session Connected. Client2Server writes go to
 * HandleData, and outgoing data is sent as chunked Server2Client notifications.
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

public sealed class ReaderCentralClientCommunication : BleCommunicationBase
{
    private readonly IBleServer bleServer;
    private readonly BleOptions bleOptions;
    /// <summary>
    /// Placed as the initial value of the Ident characteristic, and also shown in hex in the
    /// startup log line.
    /// </summary>
    private readonly byte[] advertisedIdent;

    /// <param name="onDataReceived">Return EncMessageReceiving.Lasts</param>
    public ReaderCentralClientCommunication(ICborSerializer serializer, IBleServer bleServer, BleOptions bleOptions, Func<Task<byte[]>, Task> onDataReceived, byte[] advertisedIdent)
        : base(serializer, onDataReceived, "Reader (c mode)")
    {
        // Both the service UUID and the ident are required up front. Without either one, Connect
        // could not build the service it advertises.
        if (bleOptions.CentralClientUuid == null)
        {
            throw new Exception("Missing CentralClientUuid");
        }
        if (advertisedIdent == null)
        {
            throw new Exception("Missing advertisedIdent");
        }
        this.bleServer = bleServer;
        this.bleOptions = bleOptions;
        this.advertisedIdent = advertisedIdent;
    }

    public override async Task Connect(CancellationToken cancellationToken)
    {
        // Connect is allowed only from Idle.
        if (State != SessionCommunicationState.Idle) throw new Exception("Cannot connect, currently " + State);
        State = SessionCommunicationState.Connecting;

        byte[] asArray = bleOptions.CentralClientUuid;
        Guid service = new(GuidUtility.CopyWithEndianSwap(asArray));

        WriteLine($"Server handle being made, advertising {service} with ident {HexUtil.BytesAsString(advertisedIdent)}");

        // Completed by the mDL writing 0x01 to State, or cancelled when the token fires. The
        // registration ends with the method.
        TaskCompletionSource<bool> done = new();
        using CancellationTokenRegistration cancelRegister = cancellationToken.Register(() => done.TrySetCanceled());

        GattServerConfiguration configuration = new()
        {
            PrimaryService = service,
            ServiceCharacteristics =
                {
                    new ServiceCharacteristic
                    {
                        // Read-only, with advertisedIdent set as its initial value, so a
                        // connecting mDL can compare it with the ident it expects.
                        CharacteristicGuid = KnownReaderCharacteristics.Ident,
                        CharacteristicProperties = CharacteristicProperties.PropertyRead,
                        InitialValue = advertisedIdent
                    },
                    new ServiceCharacteristic
                    {
                        CharacteristicGuid = KnownReaderCharacteristics.State,
                        CharacteristicProperties = CharacteristicProperties.PropertyNotify | CharacteristicProperties.PropertyWriteNoResponse,
                        OnCharacteristicWritten = e =>
                        {
                            try
                            {
                                WriteLine("OnCharacteristicWritten State: " + HexUtil.BytesAsString(e.DataBytes));
                                // An oversized MTU triggers a warning but is not rejected.
                                if (bleServer.Mtu > 515)
                                {
                                    WriteLine($"WARNING!!!! mDL negotiated a BLE MTU of {bleServer.Mtu} which is larger than the spec allowed limit of 515");
                                }
                                // One-byte State protocol: the mDL sends 1 to start, which
                                // completes done, and 2 calls ReportShutdown. Anything of the
                                // wrong length, or any other value such as 0x05, goes to
                                // ReportError.
                                if (e.DataBytes.Length != 1)
                                {
                                    ReportError(new($"Bad data sent in to State - got data of length {e.DataBytes.Length} expected length 1"));
                                }
                                else if (e.DataBytes[0] == 1)
                                {
                                    done.TrySetResult(true);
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
                        CharacteristicGuid = KnownReaderCharacteristics.Client2Server,
                        CharacteristicProperties = CharacteristicProperties.PropertyWriteNoResponse,
                        OnCharacteristicWritten = e =>
                        {
                            try
                            {
                                WriteLine("OnCharacteristicWritten Client2Server: " + HexUtil.BytesAsString(e.DataBytes));
                                // The mDL's requests arrive here in chunks, and each chunk is
                                // handed to HandleData.
                                HandleData(e.DataBytes);
                            }
                            catch (Exception ex)
                            {
                                ReportError(ex);
                            }
                        }
                    },
                    new ServiceCharacteristic
                    {
                        CharacteristicGuid = KnownReaderCharacteristics.Server2Client,
                        CharacteristicProperties = CharacteristicProperties.PropertyNotify
                    }
                }
        };

        // Created outside the try, but awaited inside it, so a failure to start still leads to
        // disposal.
        Task serving = bleServer.StartServerAsync(configuration); // Start right away


        try
        {
            // Serving must start, then the mDL's start byte must arrive. Only then is advertising
            // stopped and the state set to Connected.
            await serving;
            await done.Task;
            await bleServer.StopAdvertisingAsync(); // Stop once we start serving
            State = SessionCommunicationState.Connected;
        }
        catch (Exception ex)
        {
            // On failure or cancellation the instance is disposed and the first exception is
            // rethrown, or both are wrapped in an AggregateException if disposal fails.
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
        // Replies go out as chunked notifications on Server2Client, because the mDL is the client
        // here.
        await bleServer.IsoChunkedWriteAsync(KnownReaderCharacteristics.Server2Client, data, cancellationToken);
    }

    protected override async Task Shutdown()
    {
        // Stopping advertising and closing the server are tried separately, so a failure in one
        // does not skip the other.
        try
        {
            await bleServer.StopAdvertisingAsync();
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
        try
        {
            await bleServer.CloseServerAsync();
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
            // Sends the state byte as a notification. Failures are traced and swallowed.
            await bleServer.WriteWithNotifyAsync(KnownReaderCharacteristics.State, data);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }
}

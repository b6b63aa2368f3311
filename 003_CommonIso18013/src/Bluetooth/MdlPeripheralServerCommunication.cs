/*
 * Runs the mDL side of a BLE session in which the mDL hosts the GATT service and the reader
 * connects as client. Connect builds a server from PeripheralServerUuid with State, Client2Server
 * and Server2Client characteristics and starts it. It then waits until the reader writes the start
 * byte to State, and only then stops advertising and marks the session Connected. Reader writes to
 * Client2Server feed HandleData, and replies go out as chunked notifications on Server2Client.
 * Shutdown closes the server, and WriteState notifies on State.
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

public sealed class MdlPeripheralServerCommunication : BleCommunicationBase
{
    private readonly IBleServer bleServer;
    private readonly BleOptions bleOptions;

    /// <summary>
    /// Throws when PeripheralServerUuid is missing, because Connect builds the advertised service
    /// Guid from it.
    /// </summary>
    public MdlPeripheralServerCommunication(ICborSerializer serializer, IBleServer bleServer, BleOptions bleOptions, Func<Task<byte[]>, Task> onDataReceived)
        : base(serializer, onDataReceived, "MDL (p mode)")
    {
        if (bleOptions.PeripheralServerUuid == null)
        {
            throw new Exception("Missing PeripheralServerUuid");
        }
        this.bleServer = bleServer;
        this.bleOptions = bleOptions;
    }

    public override async Task Connect(CancellationToken cancellationToken)
    {
        // Only an Idle instance may start serving, so a second Connect call throws.
        if (State != SessionCommunicationState.Idle) throw new Exception("Cannot connect, currently " + State);
        State = SessionCommunicationState.Connecting;

        byte[] asArray = bleOptions.PeripheralServerUuid;
        Guid service = new(GuidUtility.CopyWithEndianSwap(asArray));

        WriteLine($"Server handle being made, advertising {service}");

        // Here done completes only when the reader writes 0x01 to State. Cancellation of the token
        // cancels it instead.
        TaskCompletionSource<bool> done = new();
        using CancellationTokenRegistration cancelRegister = cancellationToken.Register(() => done.TrySetCanceled());

        GattServerConfiguration configuration = new()
        {
            PrimaryService = service,
            ServiceCharacteristics =
                {
                    new ServiceCharacteristic
                    {
                        CharacteristicGuid = KnownMdlCharacteristics.State,
                        CharacteristicProperties = CharacteristicProperties.PropertyNotify | CharacteristicProperties.PropertyWriteNoResponse,
                        OnCharacteristicWritten = e =>
                        {
                            try
                            {
                                WriteLine("OnCharacteristicWritten State: " + HexUtil.BytesAsString(e.DataBytes));
                                // An MTU above 515 is only logged. The session carries on with the
                                // negotiated value.
                                if (bleServer.Mtu > 515)
                                {
                                    WriteLine($"WARNING!!!! Reader negotiated a BLE MTU of {bleServer.Mtu} which is larger than the spec allowed limit of 515");
                                }
                                // This side waits for the client's start signal, so 1 completes
                                // done. A 2 calls ReportShutdown, and a wrong length or any other
                                // value is reported as an error. For example, 0x01 0x00 fails the
                                // length check even though it begins with 1.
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
                        CharacteristicGuid = KnownMdlCharacteristics.Client2Server,
                        CharacteristicProperties = CharacteristicProperties.PropertyWriteNoResponse,
                        OnCharacteristicWritten = e =>
                        {
                            try
                            {
                                WriteLine("OnCharacteristicWritten Client2Server: " + HexUtil.BytesAsString(e.DataBytes));
                                // Each write from the reader is handed to HandleData, and any
                                // exception it raises is reported instead of thrown.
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
                        CharacteristicGuid = KnownMdlCharacteristics.Server2Client,
                        CharacteristicProperties = CharacteristicProperties.PropertyNotify
                    }
                }
        };

        // The start task is created before the try so that its failure surfaces from the await
        // below and triggers disposal.
        Task serving = bleServer.StartServerAsync(configuration); // Start right away


        try
        {
            // Advertising is stopped only after the reader has sent the start byte, and Connected
            // is set last.
            await serving;
            await done.Task;
            await bleServer.StopAdvertisingAsync(); // Stop once we start serving
            State = SessionCommunicationState.Connected;
        }
        catch (Exception ex)
        {
            // Failure or cancellation disposes the instance and rethrows the original exception.
            // If disposal also throws, both errors are wrapped in an AggregateException.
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
        // This side is the server, so outgoing data is chunked onto Server2Client as
        // notifications.
        await bleServer.IsoChunkedWriteAsync(KnownMdlCharacteristics.Server2Client, data, cancellationToken);
    }

    protected override async Task Shutdown()
    {
        // The two teardown calls are independent, so a failed stop-advertising still lets the
        // server close. Errors are only traced.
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
            // The state byte is pushed to the reader as a notification. A failure is traced and
            // swallowed.
            await bleServer.WriteWithNotifyAsync(KnownMdlCharacteristics.State, data);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }
}

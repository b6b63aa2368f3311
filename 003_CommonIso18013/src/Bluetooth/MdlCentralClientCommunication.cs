/*
 * Runs the mDL side of a BLE session in which the mDL is the GATT client and the reader hosts the
 * service. Connect scans for the service built from CentralClientUuid and can check the reader's
 * Ident characteristic against expectedIdent. Once connected it writes the start byte to State,
 * stops scanning and marks the session Connected. After that, SendData writes chunked payloads to
 * Client2Server. Server2Client notifications go to HandleData, and State notifications can end the
 * session. Shutdown and WriteState use the same bleClient and swallow their own failures.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor.Serialization;
using Common.Iso18013.Engagement;
using Common.Iso18013.Extensions;
using Common.Iso18013.SessionManagers;
using Common.Iso18013.Util;

namespace Common.Iso18013.Bluetooth;

public sealed class MdlCentralClientCommunication : BleCommunicationBase
{
    private readonly IBleClient bleClient;
    private readonly BleOptions bleOptions;
    /// <summary>
    /// When null, the Ident characteristic is never read and any device offering the service is
    /// accepted. Otherwise the bytes read must match exactly in both length and content.
    /// </summary>
    private readonly byte[]? expectedIdent;

    /// <summary>
    /// Fails at once when CentralClientUuid is missing, because Connect turns it into the service
    /// Guid to scan for.
    /// </summary>
    public MdlCentralClientCommunication(ICborSerializer serializer, IBleClient bleClient, BleOptions bleOptions, Func<Task<byte[]>, Task> onDataReceived, byte[]? expectedIdent)
        : base(serializer, onDataReceived, "MDL (c mode)")
    {
        if (bleOptions.CentralClientUuid == null)
        {
            throw new Exception("Missing CentralClientUuid");
        }
        this.bleClient = bleClient;
        this.bleOptions = bleOptions;
        this.expectedIdent = expectedIdent;
    }

    public override async Task Connect(CancellationToken cancellationToken)
    {
        // A connection attempt can only begin from Idle. Calling Connect while Connecting or
        // Connected throws before anything is scanned.
        if (State != SessionCommunicationState.Idle)
        {
            throw new Exception("Cannot connect, currently " + State);
        }

        State = SessionCommunicationState.Connecting;
        byte[] asArray = bleOptions.CentralClientUuid;
        // The option bytes pass through CopyWithEndianSwap before the Guid(byte[]) constructor,
        // which reads its first three fields little-endian.
        Guid service = new(GuidUtility.CopyWithEndianSwap(asArray));
        if (expectedIdent == null)
        {
            WriteLine($"scanning for {service}");
        }
        else
        {
            WriteLine($"scanning for {service} and ident {string.Join("-", expectedIdent.Select(x => x.ToString("x2")))}");
        }

        // done completes when OnConnect has written the start byte. It faults if that write throws
        // and is cancelled when the token fires. The registration is released when Connect
        // returns.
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
                            // Declared readable so OnValidateConnection can fetch it and compare
                            // it with expectedIdent.
                            CharacteristicGuid = KnownReaderCharacteristics.Ident,
                            CharacteristicProperties = CharacteristicProperties.PropertyRead,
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
                                    // State carries exactly one byte. This side sends 1 itself, so
                                    // a 1 coming from the server is an error. A 2 ends the
                                    // session, and any other value is an error. For example, 0x02
                                    // calls ReportShutdown, while the two bytes 0x01 0x02 fail the
                                    // length check.
                                    if (e.DataBytes.Length != 1)
                                    {
                                        ReportError(new Exception($"Bad data sent in to State - got data of length {e.DataBytes.Length} expected length 1"));
                                    }
                                    else if (e.DataBytes[0] == 1)
                                    {
                                        ReportError(new Exception($"The client should tell the server we are ready - not the other way around"));
                                    }
                                    else if (e.DataBytes[0] == 2)
                                    {
                                        ReportShutdown();
                                    }
                                    else
                                    {
                                        ReportError(new Exception($"Bad data sent in to State - got data 0x{e.DataBytes[0]:x2}"));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failures inside the callback are passed to ReportError
                                    // instead of being thrown back into the BLE stack.
                                    ReportError(ex);
                                }
                            }
                        },
                        new ServiceCharacteristic
                        {
                            CharacteristicGuid = KnownReaderCharacteristics.Client2Server,
                            CharacteristicProperties = CharacteristicProperties.PropertyWriteNoResponse
                        },
                        new ServiceCharacteristic
                        {
                            CharacteristicGuid = KnownReaderCharacteristics.Server2Client,
                            CharacteristicProperties = CharacteristicProperties.PropertyNotify,
                            OnCharacteristicWritten = e =>
                            {
                                try
                                {
                                    WriteLine("OnCharacteristicWritten Server2Client: " + HexUtil.BytesAsString(e.DataBytes));
                                    // On this client side the callback receives the server's
                                    // notifications, and each received chunk is passed straight to
                                    // HandleData.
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
            OnValidateConnection: async () =>
            {
                WriteLine("OnValidateConnection");
                // With no expected ident, validation passes without any read.
                if (expectedIdent == null)
                {
                    WriteLine("Skipping Ident check");
                    return true;
                }
                WriteLine("Connected to a service - let's make sure it is valid and that ident is " + HexUtil.BytesAsString(expectedIdent));
                byte[] data = await bleClient.ReadCharacteristicAsync(KnownReaderCharacteristics.Ident);
                // For a null read, data?.Length is null, which never equals an int, so null is
                // rejected here before SequenceEqual runs. A 3-byte value against a 16-byte ident
                // returns false without comparing contents.
                if (data?.Length != expectedIdent.Length)
                {
                    WriteLine("Ident length mismatch - ignoring, value: " + HexUtil.BytesAsString(data));
                    return false;
                }
                if (!data.SequenceEqual(expectedIdent))
                {
                    WriteLine("Ident mismatch - ignoring, value: " + HexUtil.BytesAsString(data));
                    return false;
                }
                WriteLine("Ident match, connecting");
                return true;
            },
            OnConnect: async () =>
            {
                // If State is no longer Connecting when this callback runs, it writes nothing and
                // leaves done untouched.
                if (State == SessionCommunicationState.Connecting)
                {
                    try
                    {
                        // Writing 0x01 to State is this side's start signal. done completes only
                        // after the write succeeds, so Connect never reports Connected before the
                        // server has been told.
                        await bleClient.WriteWithoutResponseAsync(KnownReaderCharacteristics.State, new byte[] { 1 });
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
            // The steps run in a fixed order: the connect call finishes, then the start byte is
            // sent, then scanning stops and only then is the state set to Connected.
            await connect;
            await done.Task;
            await bleClient.StopScanningAsync(); // Stop once we start connecting
            State = SessionCommunicationState.Connected;
        }
        catch (Exception ex)
        {
            // On any failure, including cancellation, the instance is disposed and the original
            // exception is rethrown. If disposal also throws, both exceptions are wrapped in an
            // AggregateException.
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
        // Outgoing messages go to Client2Server and are split by IsoChunkedWriteAsync. Incoming
        // data arrives through the Server2Client handler instead.
        await bleClient.IsoChunkedWriteAsync(KnownReaderCharacteristics.Client2Server, data, cancellationToken);
    }

    protected override async Task Shutdown()
    {
        // Each step has its own try, so a failed stop-scan still lets the disconnect run. Errors
        // are only traced.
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
        // A failed write is traced and never reaches the caller.
        try
        {
            await bleClient.WriteWithoutResponseAsync(KnownReaderCharacteristics.State, data);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }
}

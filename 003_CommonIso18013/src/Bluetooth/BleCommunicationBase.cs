/*
 * Abstract base for a Bluetooth LE session channel that tracks a conversation state and hands each
 * complete incoming message to one callback. Subclasses supply the transport through Shutdown,
 * WriteState, Connect and SendData, and feed raw packets and events into HandleData, ReportError
 * and ReportShutdown. SendRequest and SendResponse move the state between Connected, WaitingOnThem
 * and WaitingOnUs, and HandleData moves it back when a message completes. The callback always gets
 * a Task: completed with the message bytes, faulted with an error, or canceled when the link shuts
 * down. Closing goes through SendCloseNotification or DisposeAsync, which starts Shutdown only
 * once.
 */
using Common.Cbor.Serialization;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.SessionManagers;
using Common.Iso18013.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.Bluetooth;

public abstract class BleCommunicationBase : ISessionCommunicationChannel, IAsyncDisposable
{
    protected abstract Task Shutdown();
    protected abstract Task WriteState(byte[] data);
    public abstract Task Connect(CancellationToken cancellationToken);
    protected abstract Task SendData(byte[] data, CancellationToken cancellationToken);

    private readonly object sync = new object();
    /// <summary>
    /// Payloads of packets still waiting for their final packet, with each packet's leading flag
    /// byte already removed; emptied as soon as a message is assembled.
    /// </summary>
    private readonly List<byte[]> receivedData = new();
    private readonly ICborSerializer serializer;
    /// <summary>
    /// Receives every outcome as a Task so the consumer can tell data, failure and shutdown apart
    /// by the task's status.
    /// </summary>
    private readonly Func<Task<byte[]>, Task> onDataReceived;
    private readonly string tracePrefix;
    private bool disposed;
    /// <summary>
    /// Assigned once under the lock, so every DisposeAsync call, including concurrent ones, awaits
    /// the same shutdown work.
    /// </summary>
    private Task disposeTask;
    private SessionCommunicationState state;

    protected BleCommunicationBase(ICborSerializer serializer, Func<Task<byte[]>, Task> onDataReceived, string tracePrefix)
    {
        this.serializer = serializer;
        this.onDataReceived = onDataReceived;
        this.tracePrefix = tracePrefix;
    }

    public SessionCommunicationState State
    {
        get => state;
        protected set
        {
            WriteLine("StateChange: " + state + " to " + value);
            state = value;
        }
    }

    public async ValueTask DisposeAsync()
    {
        lock (sync)
        {
            if (!disposed)
            {
                // Checking first avoids a Closing-to-Closing trace when SendCloseNotification has
                // already set the state.
                if (state != SessionCommunicationState.Closing)
                    State = SessionCommunicationState.Closing;
                // The continuation runs only after Shutdown's task completes, so Closed is
                // recorded after the transport has shut down.
                disposeTask = Shutdown().ContinueWith(async x =>
                {
                    State = SessionCommunicationState.Closed;
                    await x;
                });
                disposed = true;
            }
        }

        await disposeTask;
    }

    /// <summary>
    /// Picks how to tell the peer from the current state: Connected, None or WaitingOnThem writes a
    /// single byte through WriteState; WaitingOnUs sends a serialized SessionData holding only a
    /// status through SendData; any other state just becomes Closing. Every path ends in
    /// DisposeAsync.
    /// </summary>
    public async Task SendCloseNotification()
    {
        if (State == SessionCommunicationState.Connected
            || State == SessionCommunicationState.None
            || State == SessionCommunicationState.WaitingOnThem)
        {
            State = SessionCommunicationState.Closing;
            WriteLine("Sending state based closing");
            await WriteState(new byte[] { 0x02 });
        }
        else if (State == SessionCommunicationState.WaitingOnUs)
        {
            State = SessionCommunicationState.Closing;
            WriteLine("Sending state based closing");
            var message = serializer.Serialize(new SessionData()
            {
                Status = 20u
            });
            await SendData(message, CancellationToken.None);
        }
        else
        {
            State = SessionCommunicationState.Closing;
        }

        await DisposeAsync();
    }

    public async Task SendResponse(byte[] data, CancellationToken cancellationToken)
    {
        WriteLine("SendResponse: " + HexUtil.BytesAsString(data));
        if (!CanSendData())
        {
            throw new Exception("Cannot send response in the state " + State);
        }

        // A response returns either waiting state to Connected before the bytes go out.
        if (State == SessionCommunicationState.WaitingOnUs ||
            State == SessionCommunicationState.WaitingOnThem)
            State = SessionCommunicationState.Connected;
        await SendData(data, cancellationToken);
    }

    public async Task SendRequest(byte[] data, CancellationToken cancellationToken)
    {
        WriteLine("SendRequest: " + HexUtil.BytesAsString(data));
        if (!CanSendData())
        {
            throw new Exception("Cannot send request in the state " + State);
        }
        // Only a request sent from Connected starts a wait; sending from a waiting state leaves
        // the state unchanged.
        if (State == SessionCommunicationState.Connected)
        {
            State = SessionCommunicationState.WaitingOnThem;
        }
        await SendData(data, cancellationToken);
    }

    protected void WriteLine(string message)
    {
        Trace.WriteLine(tracePrefix + " - " + message);
    }

    /// <summary>
    /// Reassembles chunked messages: the first byte of each packet is a flag and the rest is
    /// payload. A non-zero flag buffers the payload and waits; a zero flag joins all buffered
    /// payloads in arrival order. Example: [0x01, A, B] then [0x00, C] delivers [A, B, C]. An empty
    /// packet makes the index read throw, which is routed to ReportError.
    /// </summary>
    protected async void HandleData(byte[] dataGotten)
    {
        try
        {
            receivedData.Add(dataGotten.Skip(1).ToArray());
            if (dataGotten[0] != 0x00)
                return;
            var totalData = receivedData.SelectMany(x => x).ToArray();
            receivedData.Clear();
            WriteLine("Got the final byte sent: " + HexUtil.BytesAsString(totalData));

            // A complete message received while Connected moves to WaitingOnUs, and one received
            // while WaitingOnThem moves to Connected; the second check cannot undo the first
            // because WaitingOnUs is not WaitingOnThem.
            if (State == SessionCommunicationState.Connected)
                State = SessionCommunicationState.WaitingOnUs;
            if (State == SessionCommunicationState.WaitingOnThem)
                State = SessionCommunicationState.Connected;

            await onDataReceived(Task.FromResult(totalData));
        }
        catch (Exception ex)
        {
            ReportError(ex);
        }
    }

    /// <summary>
    /// Exceptions thrown by the callback itself are only traced, because an async void method has
    /// no caller that could observe them.
    /// </summary>
    protected async void ReportError(Exception ex)
    {
        try
        {
            await onDataReceived(Task.FromException<byte[]>(ex));
        }
        catch (Exception ex2)
        {
            Trace.WriteLine(ex2);
        }
    }

    protected async void ReportShutdown()
    {
        try
        {
            // Task.FromCanceled requires a token that is already canceled, so one is created and
            // canceled just to build the canceled task.
            CancellationTokenSource cts = new CancellationTokenSource();
            cts.Cancel();
            await onDataReceived(Task.FromCanceled<byte[]>(cts.Token));
            await DisposeAsync();
        }
        catch (Exception ex)
        {
            ReportError(ex);
        }
    }

    private bool CanSendData()
    {
        return State == SessionCommunicationState.Connected ||
            State == SessionCommunicationState.WaitingOnThem ||
            State == SessionCommunicationState.WaitingOnUs;
    }
}

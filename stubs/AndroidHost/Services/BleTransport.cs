// Stands in for 010's Features/Bluetooth AndroidBleStatus and AndroidBleTransportProvider (the GATT
// server and client for ISO 18013-5). Bluetooth LE between two hosts on one machine is a loopback
// over TCP on 127.0.0.1 (Loopback.cs): a server "advertises" its primary service by listening on
// the port its service UUID picks, and a client "scans" for that service by connecting there until
// it gets in. The client then reads and writes the server's characteristics, and the server
// notifies the client, frame by frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Common.Iso18013.Bluetooth;

namespace GarviRex.AndroidHost.Services
{
    public class BleStatus : IBleStatus
    {
        /// <summary>
        /// Readiness is a fixed true in this stub: no adapter, power state or permission is
        /// checked, although on an Android device Bluetooth can be switched off or missing, and
        /// then it is not ready.
        /// </summary>
        public Task<bool> IsReady() => Task.FromResult(true);
    }

    public class BleTransportProvider : IBleTransportProvider
    {
        public IBleServer CreateServerHandle() => new LoopbackBleServer();

        public IBleClient CreateClientHandle() => new LoopbackBleClient();
    }

    static class BleFrames
    {
        public const byte Hello = 1;
        public const byte Write = 2;
        public const byte Notify = 3;
        public const byte Read = 4;
        public const byte ReadResponse = 5;

        // The largest ATT MTU ISO 18013-5 allows.
        public const int Mtu = 515;
    }

    sealed class LoopbackBleServer : IBleServer
    {
        readonly object sync = new object();
        readonly SemaphoreSlim writeGate = new SemaphoreSlim(1, 1);
        GattServerConfiguration configuration;
        TcpListener listener;
        TcpClient connection;

        /// <summary>
        /// The MTU is fixed at the largest ISO 18013-5 allows, for both server and client, in this
        /// stub. Over real Bluetooth LE the ATT MTU is negotiated between the two devices when they
        /// connect, and it can come out smaller.
        /// </summary>
        public int Mtu => BleFrames.Mtu;

        public Task StartServerAsync(GattServerConfiguration serverConfiguration)
        {
            configuration = serverConfiguration;
            var started = new TcpListener(IPAddress.Loopback, Loopback.PortFor(serverConfiguration.PrimaryService));
            started.Start();
            lock (sync)
                listener = started;
            _ = Accept(started);
            return Task.CompletedTask;
        }

        async Task Accept(TcpListener accepting)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await accepting.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var stream = client.GetStream();
                var hello = await Loopback.ReadFrame(stream);
                if (hello == null || hello.Kind != BleFrames.Hello || hello.Id != configuration.PrimaryService)
                {
                    client.Dispose();
                    continue;
                }
                TcpClient previous;
                lock (sync)
                {
                    previous = connection;
                    connection = client;
                }
                previous?.Dispose();
                _ = Serve(client);
            }
        }

        async Task Serve(TcpClient client)
        {
            var stream = client.GetStream();
            Loopback.Frame frame;
            while ((frame = await Loopback.ReadFrame(stream)) != null)
            {
                var characteristic = configuration.ServiceCharacteristics.LastOrDefault(c => c.CharacteristicGuid == frame.Id);
                if (frame.Kind == BleFrames.Write)
                {
                    characteristic?.OnCharacteristicWritten?.Invoke(new ReceivedDataEvent { CharacteristicGuid = frame.Id, DataBytes = frame.Data });
                }
                else if (frame.Kind == BleFrames.Read)
                {
                    try
                    {
                        await Loopback.WriteFrame(stream, writeGate, BleFrames.ReadResponse, frame.Id, characteristic?.InitialValue ?? Array.Empty<byte>());
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
            }
            lock (sync)
            {
                if (connection == client)
                    connection = null;
            }
            client.Dispose();
        }

        public Task StopAdvertisingAsync()
        {
            TcpListener stopping;
            lock (sync)
            {
                stopping = listener;
                listener = null;
            }
            stopping?.Stop();
            return Task.CompletedTask;
        }

        public async Task CloseServerAsync()
        {
            await StopAdvertisingAsync();
            TcpClient closing;
            lock (sync)
            {
                closing = connection;
                connection = null;
            }
            closing?.Dispose();
        }

        /// <summary>False when no client is connected or the notification does not go out.</summary>
        public async Task<bool> WriteWithNotifyAsync(Guid characteristic, byte[] bytes)
        {
            TcpClient client;
            lock (sync)
                client = connection;
            if (client == null)
                return false;
            try
            {
                await Loopback.WriteFrame(client.GetStream(), writeGate, BleFrames.Notify, characteristic, bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    sealed class LoopbackBleClient : IBleClient
    {
        readonly object sync = new object();
        readonly SemaphoreSlim writeGate = new SemaphoreSlim(1, 1);
        readonly ConcurrentDictionary<Guid, TaskCompletionSource<byte[]>> pendingReads = new ConcurrentDictionary<Guid, TaskCompletionSource<byte[]>>();
        Dictionary<Guid, Action<ReceivedDataEvent>> callbacks = new Dictionary<Guid, Action<ReceivedDataEvent>>();
        CancellationTokenSource scanning;
        TcpClient connection;

        public int Mtu => BleFrames.Mtu;

        /// <summary>
        /// Starts scanning and returns; a server found is validated, and only a valid one leads to
        /// OnConnect (an invalid one is dropped and scanning goes on).
        /// </summary>
        public Task ConnectToServiceAsync(GattClientConfiguration clientConfiguration, Func<Task<bool>> OnValidateConnection, Func<Task> OnConnect)
        {
            var handlers = new Dictionary<Guid, Action<ReceivedDataEvent>>();
            foreach (var characteristic in clientConfiguration.ServiceCharacteristics)
                handlers[characteristic.CharacteristicGuid] = characteristic.OnCharacteristicWritten;
            var scan = new CancellationTokenSource();
            lock (sync)
            {
                callbacks = handlers;
                scanning?.Cancel();
                scanning = scan;
            }
            _ = Scan(clientConfiguration.PrimaryService, OnValidateConnection, OnConnect, scan);
            return Task.CompletedTask;
        }

        async Task Scan(Guid service, Func<Task<bool>> validate, Func<Task> connected, CancellationTokenSource scan)
        {
            var port = Loopback.PortFor(service);
            while (!scan.IsCancellationRequested)
            {
                var client = new TcpClient();
                try
                {
                    await client.ConnectAsync(IPAddress.Loopback, port, scan.Token);
                    await Loopback.WriteFrame(client.GetStream(), writeGate, BleFrames.Hello, service, null);
                }
                catch (Exception)
                {
                    client.Dispose();
                    try { await Task.Delay(250, scan.Token); } catch (OperationCanceledException) { return; }
                    continue;
                }

                lock (sync)
                    connection = client;
                _ = Receive(client);

                bool valid;
                try
                {
                    valid = await validate();
                }
                catch (Exception)
                {
                    valid = false;
                }
                if (!valid)
                {
                    Drop(client);
                    try { await Task.Delay(250, scan.Token); } catch (OperationCanceledException) { return; }
                    continue;
                }

                scan.Cancel();
                await connected();
                return;
            }
        }

        async Task Receive(TcpClient client)
        {
            var stream = client.GetStream();
            Loopback.Frame frame;
            while ((frame = await Loopback.ReadFrame(stream)) != null)
            {
                if (frame.Kind == BleFrames.Notify)
                {
                    Action<ReceivedDataEvent> callback;
                    lock (sync)
                        callbacks.TryGetValue(frame.Id, out callback);
                    callback?.Invoke(new ReceivedDataEvent { CharacteristicGuid = frame.Id, DataBytes = frame.Data });
                }
                else if (frame.Kind == BleFrames.ReadResponse && pendingReads.TryRemove(frame.Id, out var read))
                {
                    read.TrySetResult(frame.Data);
                }
            }
            Drop(client);
        }

        void Drop(TcpClient client)
        {
            lock (sync)
            {
                if (connection == client)
                    connection = null;
            }
            client.Dispose();
            foreach (var id in pendingReads.Keys)
            {
                if (pendingReads.TryRemove(id, out var read))
                    read.TrySetException(new InvalidOperationException("Disconnected"));
            }
        }

        TcpClient Connected()
        {
            lock (sync)
                return connection ?? throw new InvalidOperationException("Not connected");
        }

        public async Task<byte[]> ReadCharacteristicAsync(Guid characteristic)
        {
            var client = Connected();
            var read = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            pendingReads[characteristic] = read;
            await Loopback.WriteFrame(client.GetStream(), writeGate, BleFrames.Read, characteristic, null);
            return await read.Task;
        }

        public Task WriteWithoutResponseAsync(Guid characteristic, byte[] bytes) =>
            Loopback.WriteFrame(Connected().GetStream(), writeGate, BleFrames.Write, characteristic, bytes);

        public Task DisconnectFromServiceAsync()
        {
            TcpClient client;
            lock (sync)
            {
                scanning?.Cancel();
                client = connection;
                callbacks = new Dictionary<Guid, Action<ReceivedDataEvent>>();
            }
            if (client != null)
                Drop(client);
            return Task.CompletedTask;
        }

        public Task StopScanningAsync()
        {
            lock (sync)
                scanning?.Cancel();
            return Task.CompletedTask;
        }
    }
}

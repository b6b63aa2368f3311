// Stands in for 010's Features/Nfc/AndroidNfcTransportProvider with EmulatedType4StaticTagService:
// the phone presents a static NDEF tag (card emulation) or reads tags (reader mode). Between two
// hosts on one machine this is a loopback over TCP on 127.0.0.1 (Loopback.cs): a reading host opens
// the "field" (listens on Loopback.NfcPort), and a presenting host comes into it (connects there)
// and hands over its NDEF message once per StartPresentingNdefV4Tag, as one tap does; it learns
// that it was read before the reader goes on. As on the device, one host does one of the two at a
// time; a field another host holds is "in use".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Common.Iso18013.NfcTransport;

namespace GarviRex.AndroidHost.Services
{
    public class NfcTransportProvider : INfcTransportProvider
    {
        const byte Tag = 1;

        readonly object nfcSync = new object();
        CancellationTokenSource presenting;
        TcpListener reading;

        public Task<NfcWriteResult> StartPresentingNdefV4Tag(PresentConfiguration configuration)
        {
            CancellationTokenSource present;
            lock (nfcSync)
            {
                if (presenting != null || reading != null)
                    return Task.FromResult(NfcWriteResult.NfcInUse);
                presenting = present = new CancellationTokenSource();
            }
            _ = Present(configuration, present.Token);
            return Task.FromResult(NfcWriteResult.TagPresenting);
        }

        /// <summary>Comes into a reader's field and is read once.</summary>
        static async Task Present(PresentConfiguration configuration, CancellationToken stop)
        {
            while (!stop.IsCancellationRequested)
            {
                using var client = new TcpClient();
                try
                {
                    await client.ConnectAsync(IPAddress.Loopback, Loopback.NfcPort, stop);
                    await Loopback.WriteFrame(client.GetStream(), new SemaphoreSlim(1, 1), Tag, Guid.Empty, configuration.BytesToPresent);
                    // The reader answers once it has the message.
                    if (await Loopback.ReadFrame(client.GetStream()) == null)
                        throw new IOException("the reader left the field");
                }
                catch (Exception)
                {
                    try { await Task.Delay(300, stop); } catch (OperationCanceledException) { }
                    continue;
                }
                // As with the card emulation service, the app hears of the read before the reader
                // goes on with what it read: the reader waits for this link to close.
                if (!stop.IsCancellationRequested)
                    MainLoop.Current.Send(_ => configuration.OnTagRead?.Invoke(), null);
                return;
            }
        }

        public Task StopPresentingTag()
        {
            lock (nfcSync)
            {
                presenting?.Cancel();
                presenting = null;
            }
            return Task.CompletedTask;
        }

        public Task<NfcReadStatus> StartReadingTags(ReadConfiguration configuration)
        {
            TcpListener listener;
            lock (nfcSync)
            {
                if (presenting != null || reading != null)
                    return Task.FromResult(NfcReadStatus.NfcInUse);
                listener = new TcpListener(IPAddress.Loopback, Loopback.NfcPort);
                try
                {
                    listener.Start();
                }
                catch (SocketException)
                {
                    return Task.FromResult(NfcReadStatus.NfcInUse);
                }
                reading = listener;
            }
            _ = Read(listener, configuration);
            return Task.FromResult(NfcReadStatus.ReaderActive);
        }

        /// <summary>Each tag that comes into the field is read, and its message goes to OnTagFound on the main thread.</summary>
        static async Task Read(TcpListener listener, ReadConfiguration configuration)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                {
                    var frame = await Loopback.ReadFrame(client.GetStream());
                    if (frame == null || frame.Kind != Tag)
                        continue;
                    // The presenting host takes the read in, then lets go of the link.
                    try
                    {
                        await Loopback.WriteFrame(client.GetStream(), new SemaphoreSlim(1, 1), Tag, Guid.Empty, null);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    await Loopback.ReadFrame(client.GetStream());
                    var callback = configuration.OnTagFound;
                    MainLoop.Current.Post(() =>
                    {
                        try
                        {
                            callback?.Invoke(frame.Data);
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Debug("Error triggering callback " + ex);
                        }
                    });
                }
            }
        }

        public Task StopReadingTags()
        {
            lock (nfcSync)
            {
                reading?.Stop();
                reading = null;
            }
            return Task.CompletedTask;
        }
    }
}

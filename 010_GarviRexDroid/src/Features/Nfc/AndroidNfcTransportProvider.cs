/*
 * Bridges a cross-platform NFC transport interface to Android with two modes: presenting bytes as
 * an emulated Type 4 tag through a card emulation service, and reading NDEF tags through reader
 * mode. Each public async method first waits its turn in a shared blocking queue. It then posts
 * the real work to the main thread through the executor and awaits a TaskCompletionSource that
 * carries back the result or the exception. The synchronous workers share one static lock and a
 * three-value state, and either start method refuses unless the state is Inactive. Tag data found
 * by ReaderCallback flows through OnTagFound to the current read configuration's callback, which
 * also runs on the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Nfc;
using Android.Nfc.CardEmulators;
using Android.Nfc.Tech;
using Android.OS;
using AndroidX.Core.Content;
using Common.Iso18013.NfcTransport;
using GarviRex.Droid.Features.Nfc;
using GarviRex.Common.Unified.Helpers;
using Serilog;
using Xamarin.Forms.Platform.Android;
using Console = System.Console;
using Exception = System.Exception;
using Object = Java.Lang.Object;
using Task = System.Threading.Tasks.Task;

namespace GarviRex.Droid.Features.Nfc
{
    class AndroidNfcTransportProvider : INfcTransportProvider
    {
        /// <summary>
        /// Both start methods require Inactive, and each stop method acts only in its own matching
        /// state before returning to Inactive.
        /// </summary>
        private enum NfcState
        {
            Inactive,
            Presenting,
            Reading
        }

        private readonly FormsAppCompatActivity activity;
        /// <summary>
        /// Main-thread executor from ContextCompat; adapter and service calls and read callbacks
        /// are all posted here.
        /// </summary>
        private readonly Java.Util.Concurrent.IExecutor executor;
        /// <summary>
        /// Can be null on a device without NFC, so both start methods check it before use.
        /// </summary>
        private readonly NfcAdapter nfcAdapter;
        private readonly ReaderCallback readerCallback;
        /// <summary>
        /// Serializes the four public operations: each one holds its slot until its main-thread
        /// work has completed, so a stop cannot interleave with a start.
        /// </summary>
        private readonly BlockingTaskQueue blockingQueue = new BlockingTaskQueue();
        /// <summary>
        /// Set by StartReadingSync and cleared by StopReadingSync; OnTagFound reads its callback
        /// from here.
        /// </summary>
        private ReadConfiguration currentReader;
        /// <summary>
        /// Static, so this lock is shared by every provider instance, like the static fields of the
        /// emulation service that presenting writes.
        /// </summary>
        private static object nfcSync = new object();

        public AndroidNfcTransportProvider(FormsAppCompatActivity activity)
        {
            this.activity = activity;
            this.executor = ContextCompat.GetMainExecutor(activity);
            this.nfcAdapter = NfcAdapter.GetDefaultAdapter(activity);
            this.readerCallback = new ReaderCallback(this);
        }


        /// <summary>
        /// Changed only inside the nfcSync lock.
        /// </summary>
        private NfcState CurrentState { get; set; } = NfcState.Inactive;

        public async Task<NfcWriteResult> StartPresentingNdefV4Tag(PresentConfiguration configuration)
        {
            // The slot is disposed at method exit, after the awaited result arrives, so the next
            // queued call starts only then.
            using var task = await blockingQueue.WaitInLineAsync();
            Log.Debug("AndroidNfcTransportProvider - StartPresentingNdefV4Tag");
            // Connects the Java Runnable back to the awaiting caller; an exception from the sync
            // method reaches the caller through SetException.
            var taskCompletionResult = new TaskCompletionSource<NfcWriteResult>();
            this.executor.Execute(new global::Java.Lang.Runnable(() =>
            {
                try
                {
                    taskCompletionResult.SetResult(this.StartPresentingNdefV4TagSync(
                        configuration
                    ));
                }
                catch (Exception ex)
                {
                    taskCompletionResult.SetException(ex);
                }
            }));

            return await taskCompletionResult.Task;
        }


        public async Task StopPresentingTag()
        {
            using var task = await blockingQueue.WaitInLineAsync();
            Log.Debug("AndroidNfcTransportProvider - StopPresentingTag");
            var taskCompletionResult = new TaskCompletionSource<bool>();
            this.executor.Execute(new global::Java.Lang.Runnable(() =>
            {
                try
                {
                    this.StopPresentingSync();
                    taskCompletionResult.SetResult(true);
                }
                catch (Exception ex)
                {
                    taskCompletionResult.SetException(ex);
                }
            }));


            await taskCompletionResult.Task;
        }

        public async Task<NfcReadStatus> StartReadingTags(ReadConfiguration configuration)
        {
            using var task = await blockingQueue.WaitInLineAsync();
            Log.Debug("AndroidNfcTransportProvider - StartReadingTags");
            var taskCompletionResult = new TaskCompletionSource<NfcReadStatus>();
            this.executor.Execute(new global::Java.Lang.Runnable(() =>
            {
                try
                {
                    taskCompletionResult.SetResult(this.StartReadingSync(
                        configuration
                    ));
                }
                catch (Exception ex)
                {
                    taskCompletionResult.SetException(ex);
                }
            }));

            return await taskCompletionResult.Task;
        }

        public async Task StopReadingTags()
        {
            using var task = await blockingQueue.WaitInLineAsync();
            Log.Debug("AndroidNfcTransportProvider - StopReadingTags");
            var taskCompletionResult = new TaskCompletionSource<bool>();
            this.executor.Execute(new global::Java.Lang.Runnable(() =>
            {
                try
                {
                    this.StopReadingSync();
                    taskCompletionResult.SetResult(true);
                }
                catch (Exception ex)
                {
                    taskCompletionResult.SetException(ex);
                }
            }));

             await taskCompletionResult.Task;
        }
        /// <summary>
        /// This method checks the adapter before the state, so a disabled adapter reports
        /// TagAdapterNotEnabled even while reading is active. StartReadingSync checks the two in
        /// the opposite order.
        /// </summary>
        private NfcWriteResult StartPresentingNdefV4TagSync(
            PresentConfiguration configuration
        )
        {
            lock (nfcSync)
            {
                if (this.nfcAdapter == null || !this.nfcAdapter.IsEnabled)
                {
                    return NfcWriteResult.TagAdapterNotEnabled;
                }

                if (this.CurrentState != NfcState.Inactive)
                {
                    return NfcWriteResult.NotInPresentState;
                }

                // The service reads these statics in OnStartCommand, so they must be set before
                // the service is started.
                EmulatedType4StaticTagService.BytesToPresent = configuration.BytesToPresent;
                EmulatedType4StaticTagService.OnTagRead = configuration.OnTagRead;
                StartPresentionService();

                this.CurrentState = NfcState.Presenting;
                return NfcWriteResult.Success;
            }
        }

        private NfcReadStatus StartReadingSync(
            ReadConfiguration configuration
        )
        {
            lock (nfcSync)
            {
                if (this.CurrentState != NfcState.Inactive)
                {
                    return NfcReadStatus.NotInReadState;
                }
                if (this.nfcAdapter == null || !this.nfcAdapter.IsEnabled)
                {
                    return NfcReadStatus.ReaderNotEnabled;
                }


                // Stored before reader mode is enabled, so a tag discovered at once still finds
                // its callback.
                this.currentReader = configuration;
                // Reader mode is limited to NFC-A; discovered tags go to
                // ReaderCallback.OnTagDiscovered.
                this.nfcAdapter.EnableReaderMode(
                    this.activity,
                    this.readerCallback,
                    NfcReaderFlags.NfcA,
                    Bundle.Empty
                );
                // Enable foreground dispatch to capture system-level events
                var ndefFilter = new IntentFilter(NfcAdapter.ActionNdefDiscovered);
                ndefFilter.AddDataType("*/*"); // Match any MIME type
                                               // Create an intent filter to capture TAG_DISCOVERED actions
                var techFilter = new IntentFilter(NfcAdapter.ActionTagDiscovered);
                techFilter.AddCategory(Intent.CategoryDefault);
                var intentFilters = new[] { ndefFilter, techFilter };
                // SingleTop sends dispatched intents to the existing activity instance rather than
                // a new one.
                var intent = new Intent(this.activity, this.activity.GetType())
                                .AddFlags(ActivityFlags.SingleTop);
                var pendingIntent = PendingIntent.GetActivity(this.activity, 0, intent, 0);
                this.nfcAdapter.EnableForegroundDispatch(this.activity, pendingIntent, intentFilters, null);

                this.CurrentState = NfcState.Reading;
                return NfcReadStatus.Success;
            }
        }

        private void StopPresentingSync()
        {
            lock (nfcSync)
            {
                if (this.CurrentState != NfcState.Presenting)
                {
                    return;
                }


                // The finally block resets the state and clears the service statics even if
                // stopping throws; the exception still reaches the caller through the
                // TaskCompletionSource.
                try
                {
                    this.StopPresentationService();
                }
                finally
                {
                    this.CurrentState = NfcState.Inactive;
                    EmulatedType4StaticTagService.BytesToPresent = null;
                    EmulatedType4StaticTagService.OnTagRead = null;
                }
            }
        }

        private void StopReadingSync()
        {
            lock (nfcSync)
            {
                if (this.CurrentState != NfcState.Reading)
                {
                    return;
                }

                try
                {
                    // If either disable call throws, the state still returns to Inactive and the
                    // reader is cleared.
                    this.nfcAdapter.DisableReaderMode(this.activity);
                    this.nfcAdapter.DisableForegroundDispatch(this.activity);
                }
                finally
                {
                    this.CurrentState = NfcState.Inactive;
                    this.currentReader = null;
                }
            }
        }


        /// <summary>
        /// Called by ReaderCallback. The callback is captured before posting, so a later
        /// StopReadingSync that clears currentReader does not affect a tag already found.
        /// Exceptions from the callback are logged and swallowed.
        /// </summary>
        public void OnTagFound(byte[] data)
        {
            var readCallback = this.currentReader?.OnTagFound;
            if (readCallback == null)
            {
                return;
            }

            this.executor.Execute(new global::Java.Lang.Runnable(() =>
            {
                try
                {
                    readCallback(data);
                }
                catch (Exception ex)
                {
                    Log.Debug("Error triggering callback " + ex);
                }
            }));
        }

        /// <summary>
        /// Starting the service runs its OnStartCommand, which builds the NDEF file from
        /// BytesToPresent. Setting the preferred service is best effort: a failure is written to
        /// the console and presenting still reports Success.
        /// </summary>
        private void StartPresentionService()
        {
            var service = new Intent(activity, typeof(EmulatedType4StaticTagService));
            activity.StartService(service);


            try
            {
                var emulator = CardEmulation.GetInstance(NfcAdapter.GetDefaultAdapter(activity));
                emulator?.SetPreferredService(activity, new ComponentName(activity, Java.Lang.Class.FromType(typeof(EmulatedType4StaticTagService))));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Failures while unsetting the preferred service are written to the console and not
        /// rethrown.
        /// </summary>
        private void StopPresentationService()
        {
            var service = new Intent(activity, typeof(EmulatedType4StaticTagService));
            activity.StopService(service);
            try
            {
                var emulator = CardEmulation.GetInstance(NfcAdapter.GetDefaultAdapter(activity));
                emulator?.UnsetPreferredService(activity);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

    }


    /// <summary>
    /// Receives reader-mode tags and forwards the NDEF message bytes to the provider.
    /// </summary>
    class ReaderCallback : Object, NfcAdapter.IReaderCallback
    {
        private readonly AndroidNfcTransportProvider transport;

        public ReaderCallback(AndroidNfcTransportProvider transport)
        {
            this.transport = transport;
        }

        public void OnTagDiscovered(Tag tag)
        {
            if (tag == null)
            {
                return;
            }
            // A null tech list is treated as empty, so the Contains check below simply fails.
            var techs = tag.GetTechList() ?? Array.Empty<string>();
            Log.Debug("ReaderCallback - OnTagDiscovered - " + string.Join(", ", techs));

            // Tags without NDEF tech are logged and otherwise ignored.
            if (techs.Contains("android.nfc.tech.Ndef"))
            {
                var ndef = Ndef.Get(tag);
                if (ndef == null)
                {
                    Log.Debug("ReaderCallback - Failed to get ndef record");
                    return;
                }

                Log.Debug("ReaderCallback - Retrieved ndef record");
                byte[] data;
                try
                {
                    ndef.Connect();
                    Log.Debug("ReaderCallback - Connected");

                    // An NDEF tag with no message yields an empty array, which is still forwarded.
                    data = ndef.NdefMessage?.ToByteArray() ?? System.Array.Empty<byte>();
                }
                catch (Java.IO.IOException ex)
                {
                    // An IOException while connecting or reading drops the tag without notifying
                    // the provider.
                    Log.Debug("ReaderCallback - Failed to read ndef record " + ex);
                    return;
                }
                this.transport.OnTagFound(data);
            }
        }
    }
}

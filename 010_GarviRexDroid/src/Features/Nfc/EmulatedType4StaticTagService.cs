/*
 * Acts as an Android host card emulation service that answers ISO 7816-4 command APDUs as an NFC
 * Type 4 tag holding one read-only NDEF file. OnStartCommand builds that file from the static
 * BytesToPresent, which the provider sets, and puts a two-byte big-endian length in front.
 * ProcessCommandApdu then runs a small state machine. A SELECT by AID enters the application, a
 * SELECT by file id picks the capability container or the NDEF file, and a READ BINARY returns a
 * slice of the selected file followed by 90 00. Once a reader has read up to the end of the NDEF
 * file, the next deactivation fires OnTagRead once and clears the flag. Per-connection selection
 * state is reset on start, on deactivation and on destroy.
 */
using Android.App;
using Android.Content;
using Android.Nfc.CardEmulators;
using System;
using System.Linq;
using System.Threading;
using Android.OS;
using Serilog;

namespace GarviRex.Droid.Features.Nfc
{

    /// <summary>
    /// Registers the class as a host APDU service that only holders of BIND_NFC_SERVICE may bind;
    /// the AIDs it answers come from the apduservice XML resource.
    /// </summary>
    [Service(Exported = true, Enabled = true, Permission = "android.permission.BIND_NFC_SERVICE")]
    [IntentFilter(new[] { "android.nfc.cardemulation.action.HOST_APDU_SERVICE" })]
    [MetaData("android.nfc.cardemulation.host_apdu_service",
        Resource = "@xml/apduservice")]
    /// <summary>
    /// Emulates a NFC Type 4 tag using the tag reader emulation
    /// </summary>
    public class EmulatedType4StaticTagService : HostApduService
    {
        // Tells which file a READ BINARY applies to; Aid means an application is selected but no
        // file yet.
        private enum TagContainers
        {
            Aid,
            CapabilityFile,
            NdefFile
        }


        // Incremented in OnCreate and decremented in OnDestroy through Interlocked, and used only
        // for logging.
        public static int instanceCount = 0;


        // Set by the provider before the service starts and cleared on stop; only OnStartCommand
        // reads it, so later changes take effect only on the next start.
        internal static byte[] BytesToPresent;

        // Invoked from OnDeactivated after a complete NDEF read; the provider clears it on stop.
        internal static Action OnTagRead;


        // Maximum bytes to read per command
        public static readonly byte[] MaxSendSize = new byte[] { 0x00, 0xF0 };

        // NDEF file identifier for CC file
        public static readonly byte[] NdefFileIdentifier = new byte[] { 0x00, 0x01 };

        // Maximum Size of NDEF file
        public readonly static byte[] MaxNdefSize = new byte[] { 0x01, 0xFF };
        // Capability Container file identifier
        readonly static byte[] CapabilityFileIdentifier = new byte[] { 0xE1, 0x03 };
       
        readonly static byte[] ResponseUnknown = new byte[] { 0x00, 0x00 };
        // Success ISO7816-4
        readonly static byte[] ResponseOk = new byte[] { 0x90, 0x00 };

        // CC file
        readonly static byte[] CapabilityFileWithLe = new byte[] {
            0x00, 0x0f, // CCLEN: size of capability file
            0x20,       // Mapping Version 2.0
            MaxSendSize[0], MaxSendSize[1], // MLe: Maximum bytes read
            MaxSendSize[0], MaxSendSize[1], // MLc: Maximum bytes sent
            // Inner Tag
            0x04,       // NDEF file control tag
            0x06,       // 6 bytes of data
            NdefFileIdentifier[0], NdefFileIdentifier[1],   // File id
            MaxNdefSize[0], MaxNdefSize[1], // Maximum size of NDEF file
            0x00,       // Read permission always
            0xFF        // Write permission never
        };

        // Current target to service
        private TagContainers? selectedContainer = null;
        // AID of current apps
        private byte[] selectedAid = null;
        // Whether the currently selected AID class has extensions set, including LE + LC
        private bool lengthExtensionsSet = false;

        // The two-byte big-endian length followed by BytesToPresent. It stays null until
        // OnStartCommand runs with data, and every command is answered with ResponseUnknown while
        // it is null.
        private byte[] ndefFile = null;
        // Static and guarded by callbackSync; once a read reaching the end sets it, it stays true
        // until OnDeactivated consumes it.
        private static bool fileSent = false;
        private static object callbackSync = new object();

        public override byte[] ProcessCommandApdu(byte[] commandApdu, Bundle extras)
        {
            Log.Debug("EmulatedType4StaticTagService - ProcessCommandApdu " + string.Join(", ", commandApdu.Select(x => "0x" + x.ToString("X2"))));

            if (ndefFile == null)
            {
                Log.Debug("EmulatedType4StaticTagService - isn't activated so return nothing");
                return ResponseUnknown;
            }

            // check for AID selection
            if (IsSelectAidCommand(commandApdu, out byte[] newTargetAid, out bool newLengthExtensionsSet))
            {
                // Target is set to AID
                this.selectedContainer = TagContainers.Aid;
                // A new AID selection discards any earlier file selection.
                this.selectedAid = newTargetAid;
                // Records whether the SELECT carried the trailing length byte; READ BINARY is only
                // recognized when it did.
                this.lengthExtensionsSet = newLengthExtensionsSet;
                if (!lengthExtensionsSet)
                {
                    Log.Debug("EmulatedType4StaticTagService - TODO, we don't know how to handle non-LE stuff");
                    return ResponseUnknown;
                }

                return ResponseOk;
            }

            // check for file selection
            if (IsSelectFileCommand(commandApdu, lengthExtensionsSet, out byte[] fileIdentifier))
            {
                // Only support file selection in the context of an AID
                if (!selectedContainer.HasValue)
                {
                    Log.Debug("EmulatedType4StaticTagService - Failed to CapabilityFileWithLe - didn't pick an AID");
                    return ResponseUnknown;
                }

                // File selection is accepted from any selected state, so a reader can switch
                // between the capability and NDEF files without selecting the AID again.
                if (Matches(fileIdentifier, NdefFileIdentifier))
                {
                    Log.Debug("EmulatedType4StaticTagService - Selected NdefFileIdentifier");
                    this.selectedContainer = TagContainers.NdefFile;
                    return ResponseOk;
                }
                if (Matches(fileIdentifier, CapabilityFileIdentifier))
                {
                    Log.Debug("EmulatedType4StaticTagService - Selected CapabilityFileIdentifier");
                    this.selectedContainer = TagContainers.CapabilityFile;
                    return ResponseOk;
                }

                // file not supported
                return ResponseUnknown;
            }

            // Check for read
            if (IsReadCommand(commandApdu, lengthExtensionsSet, out var offset, out var length))
            {
                // After a SELECT AID with no file selection, the container is Aid, which falls
                // through to ResponseUnknown.
                if (selectedContainer.HasValue) { 
                    switch (selectedContainer.Value)
                    {
                        case TagContainers.CapabilityFile:
                            Log.Debug("EmulatedType4StaticTagService - CapabilityFile Sent");
                            return ReadOk(offset, length, EmulatedType4StaticTagService.CapabilityFileWithLe);
                        case TagContainers.NdefFile:
                            Log.Debug("EmulatedType4StaticTagService - Ndef Sent. Total file size: " + ndefFile.Length);
                            lock (callbackSync)
                            {
                                // Example: a 10-byte payload makes a 12-byte file, and a read at
                                // offset 2 with length 10 gives 12 >= 12, which sets the flag.
                                // Reading only the length prefix at offset 0 with length 2 does
                                // not.
                                if (!fileSent)
                                    fileSent = (offset + length) >= this.ndefFile.Length;
                            }
                            return ReadOk(offset, length, this.ndefFile);
                    }
                }

                Log.Debug("EmulatedType4StaticTagService - Unknown State Sent");
                return ResponseUnknown;
            }

            Log.Debug("EmulatedType4StaticTagService - Unknown command");

            return ResponseUnknown;
        }

        // Matches 7 or 8 byte commands with the SELECT bytes shown and an Lc of 2; the file id is
        // the two bytes after the header.
        private bool IsSelectFileCommand(
            byte[] commandApdu,
            bool hasLengthExtensionsSet,
            out byte[] fileIdentifier
        )
        {
            fileIdentifier = null;

            // There must be 7 bytes - 5 header, 2 file identifier
            // LE field might also appear making it 8 bytes
            if (commandApdu.Length != 7 && commandApdu.Length != 8)
            {
                return false;
            }

            // Must be SELECT command
            if (commandApdu[0] != 0x00 ||
                commandApdu[1] != 0xA4 ||
                commandApdu[2] != 0x00 ||
                commandApdu[4] != 0x02)
            {
                return false;
            }

            // Extract file identifier
            fileIdentifier = commandApdu
                .Skip(5)
                .Take(2)
                .ToArray();

            return true;
        }

        // Skip and Take stop at the end of the data, so a read past the end returns fewer bytes or
        // only the status. Example: offset 10 with length 8 on the 15-byte capability file returns
        // 5 bytes, then 90 00.
        private static byte[] ReadOk(int offset, int length, byte[] data)
        {
            return data
                .Skip(offset)
                .Take(length)
                .Concat(EmulatedType4StaticTagService.ResponseOk)
                .ToArray();
        }

        private static bool IsReadCommand(
            byte[] commandApdu,
            bool hasLengthExtensionsSet,
            out int offset,
            out int length
        )
        {
            offset = 0;
            length = 0;
            if (!hasLengthExtensionsSet)
            {
                // We only support Extended LC and LE mode
                return false;
            }

            // There must be 5 bytes - 4 header, 1 length
            if (commandApdu.Length != 5)
            {
                return false;
            }

            // Must be READ command
            if (commandApdu[0] != 0x00 || commandApdu[1] != 0xB0)
            {
                return false;
            }

            // The offset is P1 and P2 taken big-endian: 0x01 and 0x04 give 260. The length is one
            // Le byte, so a single read returns at most 255 bytes.
            offset = (commandApdu[2] << 8) + commandApdu[3]; // 2 bytes
            length = commandApdu[4];


            return true;
        }

        private static bool IsSelectAidCommand(
            byte[] commandApdu,
            out byte[] targetAid,
            out bool lengthExtensionsSet
        )
        {
            targetAid = null;
            lengthExtensionsSet = false;

            // There must be at least 6 bytes - 5 header, 1 aidLength
            // There might be length OxOO appended, making this 7 bytes
            if (commandApdu.Length < 6 || commandApdu.Length > 13)
            {
                return false;
            }

            // Must be SELECT command
            if (commandApdu[0] != 0x00 ||
                commandApdu[1] != 0xA4 ||
                commandApdu[2] != 0x04 ||
                commandApdu[3] != 0x00)
            {
                return false;
            }

            // The AID length comes from the Lc byte; if the command holds fewer bytes than that,
            // the check below rejects it.
            var aidLen = commandApdu[4];
            // Extract application id
            targetAid = commandApdu
                .Skip(5)
                .Take(aidLen)
                .ToArray();


            if (targetAid.Length != aidLen)
            {
                // Command too short.
                return false;
            }

            // Example: 00 A4 04 00 07, seven AID bytes and a trailing 00 make 13 bytes, a suffix
            // of 1, and extensions set. Without the trailing byte there are 12 bytes and a suffix
            // of 0.
            var lengthSuffixLength = commandApdu.Skip(5).Skip(aidLen).Count();
            if (lengthSuffixLength != 1 && lengthSuffixLength != 0)  // Should be 1
            {
                return false;
            }

            lengthExtensionsSet = lengthSuffixLength == 1;

            return true;
        }

        public override void OnCreate()
        {
            base.OnCreate();

            Log.Debug("EmulatedType4StaticTagService - OnCreate: " + Interlocked.Increment(ref instanceCount));
        }


        // Clears the selection state; when BytesToPresent is null, the instance keeps whatever
        // ndefFile it already had.
        public override StartCommandResult OnStartCommand(
            Intent intent,
            StartCommandFlags flags,
            int startId
        )
        {
            Log.Debug("EmulatedType4StaticTagService - OnStartCommand");
            // Reset any state
            this.selectedContainer = null;
            this.selectedAid = null;
            this.lengthExtensionsSet = false;

            if (BytesToPresent == null)
            {
                Log.Debug("EmulatedType4StaticTagService - NdefTagBytes was not set, leaving alone");
                return base.OnStartCommand(intent, flags, startId);
            }

            var length = BytesToPresent.Length;
            // Example: a 300-byte payload gives high 1 and lower 44, so the prefix is 01 2C.
            var high = length / 256;
            var lower = length % 256;

            this.ndefFile = new byte[] { (byte)high, (byte)lower }
                .Concat(BytesToPresent)
                .ToArray();

            Log.Debug("EmulatedType4StaticTagService - set data " + string.Join(", ", ndefFile.Select(x => "0x" + x.ToString("X2"))));

            return base.OnStartCommand(intent, flags, startId);
        }

        public override void OnDestroy()
        {
            // Decrements the shared counter before clearing this instance's state, including the
            // NDEF file.
            Log.Debug("EmulatedType4StaticTagService - OnDestroy: " + Interlocked.Decrement(ref instanceCount));
            base.OnDestroy();

            // Reset any state
            this.selectedContainer = null;
            this.selectedAid = null;
            this.lengthExtensionsSet = false;
            this.ndefFile = null;
        }

        // Clears the per-connection selection. If a complete NDEF read happened, OnTagRead fires
        // here at most once per read, when the link is deactivated rather than during the read.
        public override void OnDeactivated(DeactivationReason reason)
        {
            Log.Debug("EmulatedType4StaticTagService - OnDeactivated: " + reason);
            // Reset any state
            this.selectedContainer = null;
            this.selectedAid = null;
            this.lengthExtensionsSet = false;

            lock (callbackSync)
            {
                if (fileSent)
                {
                    fileSent = false;
                    OnTagRead?.Invoke();

                }
            }
        }

        // Compares lengths before SequenceEqual, so identifiers of different sizes never match.
        private static bool Matches(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }

            return a.SequenceEqual(b);
        }
    }
}

/*
 * Exposes a Java boot-up packet to .NET through JNI. Managed calls reach the Java object by
 * looking up the Java member by name and signature in the shared static _members table and
 * invoking it. The static n_ callback and its cached delegate let Java route a setComment call
 * into a managed override. Constructors either wrap an existing Java reference or, when no handle
 * exists yet, create the Java object in two steps. They marshal strings and the byte array into
 * JNI local references and release those afterwards. The packet fields and accessors are inherited
 * from CogNamerPacket.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
    [global::Android.Runtime.Register("com/cognex/dataman/sdk/cognamer/packets/BootupPacket", DoNotGenerateAcw = true)]
    public class BootupPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket
    {
        /// <summary>
        /// Mirrors the Java constant DISABLED_PORT. As a C# const, the value -1 is built into each
        /// calling assembly, so it is never read from the Java class at run time.
        /// </summary>
        [global::Android.Runtime.Register ("DISABLED_PORT")]
        public const long DisabledPort = -1L;

        /// <summary>
        /// Hides the base class_ref so that code in this type resolves against the BootupPacket
        /// Java class rather than the packet base class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, tells the runtime which Java class and which managed type
        /// this binding level stands for.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer says whether the wrapper takes over
        /// the given reference (TransferLocalRef) or only adds its own (DoNotTransfer).
        /// </summary>
        protected BootupPacket(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static Delegate cb_setComment_Ljava_lang_String_;
 /// <summary>
 /// The Register attribute on SetComment names this method. The null check builds the delegate on
 /// first use and then reuses it.
 /// </summary>
 static Delegate GetSetComment_Ljava_lang_String_Handler ()
 {
 if (cb_setComment_Ljava_lang_String_ == null)
 cb_setComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetComment_Ljava_lang_String_);
 return cb_setComment_Ljava_lang_String_;
 }

 /// <summary>
 /// Entry point from Java. It finds the managed wrapper for native__this and copies the Java
 /// string, taking ownership of neither reference, since both belong to the caller's JNI frame. It
 /// then calls SetComment virtually, so a managed override runs.
 /// </summary>
 static void n_SetComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_comment)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.BootupPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.BootupPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 string comment = JNIEnv.GetString (native_comment, JniHandleOwnership.DoNotTransfer);
 __this.SetComment (comment);
 }

        [Register ("setComment", "(Ljava/lang/String;)V", "GetSetComment_Ljava_lang_String_Handler")]
        public virtual unsafe void SetComment (string comment)
        {
            // The key is the method name plus its JNI signature; _members caches the resolved
            // method ID under it.
            const string __id = "setComment.(Ljava/lang/String;)V";
            // NewString returns a JNI local reference, which the finally block must delete even if
            // the Java call throws.
            IntPtr native_comment = JNIEnv.NewString (comment);
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_comment);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_comment);
            }
        }

        /// <summary>
        /// The Handle check returns early when a Java object is already attached during base
        /// construction, so no second Java instance is made.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public BootupPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance makes the Java object for GetType(), which may be a managed
            // subclass. TransferLocalRef gives the returned reference to this wrapper.
            // FinishCreateInstance then completes construction with the same signature and
            // arguments.
            SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// The order of __args must match the JNI signature exactly: one int, five strings, the
        /// InetAddress, the byte[], NetworkSettings, then two longs for the ports.
        /// </summary>
        [Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", "")]
        public unsafe BootupPacket (int deviceType, string modelNumber, string description, string firmwareVersion, string serialNumber, string hostName, global::Java.Net.InetAddress ipAddress, byte[] macAddress, global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings settings, long dmccTelnetPort, long httpPort) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_modelNumber = JNIEnv.NewString (modelNumber);
            IntPtr native_description = JNIEnv.NewString (description);
            IntPtr native_firmwareVersion = JNIEnv.NewString (firmwareVersion);
            IntPtr native_serialNumber = JNIEnv.NewString (serialNumber);
            IntPtr native_hostName = JNIEnv.NewString (hostName);
            // Java receives a new Java byte[] holding a copy of macAddress, not the managed array
            // itself.
            IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [11];
                __args [0] = new JniArgumentValue (deviceType);
                __args [1] = new JniArgumentValue (native_modelNumber);
                __args [2] = new JniArgumentValue (native_description);
                __args [3] = new JniArgumentValue (native_firmwareVersion);
                __args [4] = new JniArgumentValue (native_serialNumber);
                __args [5] = new JniArgumentValue (native_hostName);
                // Object arguments pass their existing handle, or zero for null, without creating
                // new local references. Only the strings and the array are deleted below.
                __args [6] = new JniArgumentValue (ipAddress == null ? IntPtr.Zero : ((global::Java.Lang.Object) ipAddress).Handle);
                __args [7] = new JniArgumentValue (native_macAddress);
                __args [8] = new JniArgumentValue (settings == null ? IntPtr.Zero : settings.Handle);
                __args [9] = new JniArgumentValue (dmccTelnetPort);
                __args [10] = new JniArgumentValue (httpPort);
                SetHandle (_members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", GetType (), __args).Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", this, __args);
            } finally {
                // Deleting each local reference after construction stops repeated construction
                // from filling the JNI local reference table.
                JNIEnv.DeleteLocalRef (native_modelNumber);
                JNIEnv.DeleteLocalRef (native_description);
                JNIEnv.DeleteLocalRef (native_firmwareVersion);
                JNIEnv.DeleteLocalRef (native_serialNumber);
                JNIEnv.DeleteLocalRef (native_hostName);
                if (macAddress != null) {
                    // Copies any changes Java made to its array back into macAddress before the
                    // Java array is released.
                    JNIEnv.CopyArray (native_macAddress, macAddress);
                    JNIEnv.DeleteLocalRef (native_macAddress);
                    GC.KeepAlive (ipAddress);
                    GC.KeepAlive (macAddress);
                    GC.KeepAlive (settings);
                }
            }
        }
        /// <summary>
        /// There is one member table for this Java class. Every member above resolves its class,
        /// method and field IDs through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/BootupPacket", typeof (BootupPacket));
    }
}

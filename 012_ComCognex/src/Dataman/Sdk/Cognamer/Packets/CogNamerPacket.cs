/*
 * Binds the Java base class for packets, which BootupPacket extends. The four protected properties
 * read and write Java int fields directly by name and JNI type. The public Command, Error, Flags,
 * Length, Records and CreatePacketBuffer members call Java methods through the static _members
 * table instead. Each of these Java methods has a cached delegate and a static n_ callback, so
 * Java can call a managed override. The static FromBytes works the other way: Java parses a byte
 * buffer and the resulting packet comes back as a managed wrapper.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
    [global::Android.Runtime.Register("com/cognex/dataman/sdk/cognamer/packets/CogNamerPacket", DoNotGenerateAcw = true)]
    public class CogNamerPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerNode
    {
        /// <summary>
        /// The key "mCommand.I" names the Java field and its JNI type I (int). Reads and writes go
        /// straight to the field and skip any override of the matching getter.
        /// </summary>
        [Register ("mCommand")]
        protected int MCommand {
            get { return _members.InstanceFields.GetInt32Value ("mCommand.I", this); }
            set { _members.InstanceFields.SetValue ("mCommand.I", this, value); }
        }

        /// <summary>
        /// Works the same way as MCommand. The Error property is the route that goes through the
        /// virtual Java getError and setError.
        /// </summary>
        [Register ("mError")]
        protected int MError {
            get { return _members.InstanceFields.GetInt32Value ("mError.I", this); }
            set { _members.InstanceFields.SetValue ("mError.I", this, value); }
        }

        [Register ("mFlags")]
        protected int MFlags {
            get { return _members.InstanceFields.GetInt32Value ("mFlags.I", this); }
            set { _members.InstanceFields.SetValue ("mFlags.I", this, value); }
        }

        /// <summary>
        /// Length has only a getter, so subclasses use this protected property to write the field.
        /// </summary>
        [Register ("mLength")]
        protected int MLength {
            get { return _members.InstanceFields.GetInt32Value ("mLength.I", this); }
            set { _members.InstanceFields.SetValue ("mLength.I", this, value); }
        }

        /// <summary>
        /// Hides the class_ref of CogNamerNode so that lookups made here resolve against the packet
        /// class.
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
        /// Used when a Java reference surfaces in managed code, for example from GetObject in the
        /// n_ callbacks and in FromBytes.
        /// </summary>
        protected CogNamerPacket(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The delegate caches and n_ callbacks below all follow one pattern. The Get...Handler
        /// named in a Register attribute builds its delegate once. The n_ method maps the Java this
        /// to its managed wrapper and uses the virtual member.
        /// </summary>
        static Delegate cb_getCommand;
 static Delegate GetGetCommandHandler ()
 {
 if (cb_getCommand == null)
 cb_getCommand = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCommand);
 return cb_getCommand;
 }

 static int n_GetCommand (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Reads through the virtual property, so a managed subclass override supplies the value that Java
 // receives.
 return __this.Command;
 }

        public virtual unsafe int Command {
            [Register ("getCommand", "()I", "GetGetCommandHandler")]
            get {
                const string __id = "getCommand.()I";
                try {
                    // There are no arguments, so a null argument pointer is passed, and the
                    // finally block has nothing to release.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                } finally {
                }
            }
        }

        static Delegate cb_getError;
 static Delegate GetGetErrorHandler ()
 {
 if (cb_getError == null)
 cb_getError = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetError);
 return cb_getError;
 }

 static int n_GetError (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 return __this.Error;
 }

        static Delegate cb_setError_I;
 static Delegate GetSetError_IHandler ()
 {
 if (cb_setError_I == null)
 cb_setError_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetError_I);
 return cb_setError_I;
 }

 static void n_SetError_I (IntPtr jnienv, IntPtr native__this, int error)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // The int arrives by value, so there is nothing to convert or release.
 __this.Error = error;
 }

        static Delegate cb_getFlags;
 static Delegate GetGetFlagsHandler ()
 {
 if (cb_getFlags == null)
 cb_getFlags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlags);
 return cb_getFlags;
 }

 static int n_GetFlags (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 return __this.Flags;
 }

        static Delegate cb_setFlags_I;
 static Delegate GetSetFlags_IHandler ()
 {
 if (cb_setFlags_I == null)
 cb_setFlags_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlags_I);
 return cb_setFlags_I;
 }

 static void n_SetFlags_I (IntPtr jnienv, IntPtr native__this, int flags)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 __this.Flags = flags;
 }

        static Delegate cb_getLength;
 static Delegate GetGetLengthHandler ()
 {
 if (cb_getLength == null)
 cb_getLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLength);
 return cb_getLength;
 }

 static int n_GetLength (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 return __this.Length;
 }

        /// <summary>
        /// The getter and setter are registered separately, so each is wired to its own Java method
        /// and can be overridden on its own.
        /// </summary>
        public virtual unsafe int Error {
            [Register ("getError", "()I", "GetGetErrorHandler")]
            get {
                const string __id = "getError.()I";
                try {
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                } finally {
                }
            }
            [Register ("setError", "(I)V", "GetSetError_IHandler")]
            set {
                const string __id = "setError.(I)V";
                // An int needs no JNI reference, so the finally block frees nothing.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                try {
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        public virtual unsafe int Flags {
            [Register ("getFlags", "()I", "GetGetFlagsHandler")]
            get {
                const string __id = "getFlags.()I";
                try {
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                } finally {
                }
            }
            [Register ("setFlags", "(I)V", "GetSetFlags_IHandler")]
            set {
                const string __id = "setFlags.(I)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                try {
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Only getLength is bound, so there is no setter and no setter callback.
        /// </summary>
        public virtual unsafe int Length {
            [Register ("getLength", "()I", "GetGetLengthHandler")]
            get {
                const string __id = "getLength.()I";
                try {
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                } finally {
                }
            }
        }

        static Delegate cb_getRecords;
 static Delegate GetGetRecordsHandler ()
 {
 if (cb_getRecords == null)
 cb_getRecords = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRecords);
 return cb_getRecords;
 }

 static IntPtr n_GetRecords (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Converts the managed list into a Java list local reference and hands it to the Java caller.
 return global::Android.Runtime.JavaList<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord>.ToLocalJniHandle (__this.Records);
 }

        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord> Records {
            [Register ("getRecords", "()Ljava/util/ArrayList;", "GetGetRecordsHandler")]
            get {
                const string __id = "getRecords.()Ljava/util/ArrayList;";
                try {
                    // Wraps the returned java.util.ArrayList in a JavaList that works on the Java
                    // object and takes over the local reference. A null Java result gives null.
                    return global::Android.Runtime.JavaList<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_createPacketBuffer;
 static Delegate GetCreatePacketBufferHandler ()
 {
 if (cb_createPacketBuffer == null)
 cb_createPacketBuffer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreatePacketBuffer);
 return cb_createPacketBuffer;
 }

 static IntPtr n_CreatePacketBuffer (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Copies the managed bytes into a new Java byte[], returned to Java as a local reference.
 return JNIEnv.NewArray (__this.CreatePacketBuffer ());
 }

        [Register ("createPacketBuffer", "()[B", "GetCreatePacketBufferHandler")]
        public virtual unsafe byte[] CreatePacketBuffer ()
        {
            const string __id = "createPacketBuffer.()[B";
            try {
                // GetArray copies the Java byte[] into a new managed array and releases the
                // returned reference. Later edits to this array do not reach the packet.
                return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
            } finally {
            }
        }

        /// <summary>
        /// The Register attribute gives no callback connector, and the method is static, so managed
        /// code cannot override it.
        /// </summary>
        [Register ("fromBytes", "([BI)Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket FromBytes (byte[] buffer, int length)
        {
            const string __id = "fromBytes.([BI)Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;";
            // The managed buffer is copied into a new Java byte[]. A null buffer gives a zero
            // handle.
            IntPtr native_buffer = JNIEnv.NewArray (buffer);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_buffer);
                __args [1] = new JniArgumentValue (length);
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // GetObject reuses an existing wrapper for the Java object or builds one. The
                // result can be a subclass such as BootupPacket, and a null Java result gives
                // null.
                return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Copies the Java array back into buffer, then frees it. When buffer is null, no
                // Java array was made, so there is nothing to do.
                if (buffer != null) {
                    JNIEnv.CopyArray (native_buffer, buffer);
                    JNIEnv.DeleteLocalRef (native_buffer);
                }
            }
        }

        /// <summary>
        /// Member table for the packet base class. Subclasses keep their own tables and do not
        /// share this one.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/CogNamerPacket", typeof (CogNamerPacket));
    }
}

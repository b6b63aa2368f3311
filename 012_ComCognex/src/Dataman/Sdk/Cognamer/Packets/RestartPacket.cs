/*
 * Wraps a Java packet class as a managed type derived from CogNamerPacket. A static peer-members
 * table, keyed by the Java class name, resolves the class and its constructors. The overriding
 * properties pass that table and class handle to the base, so JNI calls resolve against this
 * class. Each public constructor gives the base a zero handle, then creates the Java instance
 * itself. The protected constructor wraps a Java reference that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
    [Register("com/cognex/dataman/sdk/cognamer/packets/RestartPacket", DoNotGenerateAcw=true)]
    public class RestartPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket
    {
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Shared by every instance and by the class_ref, JniPeerMembers and Threshold* properties,
        /// so all lookups go through one class handle.
        /// </summary>
        static readonly JniPeerMembers _members =
            new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/RestartPacket", typeof (RestartPacket));

        protected RestartPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public unsafe RestartPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a handle is already attached, so a second Java object is never
            // created for the same managed peer.
            if (Handle != IntPtr.Zero)
                return;

            try {

                // GetType() is used instead of a fixed type, so a managed subclass creates an
                // instance of its own Java class.
                var o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                // Takes ownership of the new local reference before the Java constructor runs, so
                // the handle is set even if FinishCreateInstance throws.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        [Register (".ctor", "([BLjava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe RestartPacket (byte[] macAddress, string userName, string password) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Each argument is copied into a JNI local reference; these must be deleted in the
            // finally block or they pile up in the local reference table.
            IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
            IntPtr native_userName = JNIEnv.NewString (userName);
            IntPtr native_password = JNIEnv.NewString (password);
            try {
                // The three slots follow the order of the
                // "([BLjava/lang/String;Ljava/lang/String;)V" signature; swapping them would pass
                // the wrong types to Java.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_macAddress);
                __args [1] = new JniArgumentValue (native_userName);
                __args [2] = new JniArgumentValue (native_password);
                var o = _members.InstanceMethods.StartCreateInstance ("([BLjava/lang/String;Ljava/lang/String;)V", GetType (), __args);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("([BLjava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // After the Java constructor runs, its byte array is copied back into macAddress,
                // so the caller sees any change the constructor made. A null array gets no copy
                // and no delete.
                if (macAddress != null) {
                    JNIEnv.CopyArray (native_macAddress, macAddress);
                    JNIEnv.DeleteLocalRef (native_macAddress);
                }
                JNIEnv.DeleteLocalRef (native_userName);
                JNIEnv.DeleteLocalRef (native_password);

                // Keeps macAddress reachable until the copy back has finished.
                global::System.GC.KeepAlive (macAddress);
            }
        }
    }
}

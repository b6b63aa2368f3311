/*
 * Wraps a Java attribute-setting packet as a managed type derived from CogNamerPacket. Only a
 * parameterless constructor is exposed. A static peer-members table, keyed by the Java class name,
 * supplies the class handle and constructor lookup used by the overriding properties. The public
 * constructor creates the Java object through a start, attach-handle, finish sequence.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
    [Register("com/cognex/dataman/sdk/cognamer/packets/SetAttributePacket", DoNotGenerateAcw=true)]
    public class SetAttributePacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket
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

        static readonly JniPeerMembers _members =
            new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/SetAttributePacket", typeof (SetAttributePacket));

        /// <summary>
        /// Wraps an existing Java object. The transfer value says whether this peer takes over the
        /// reference.
        /// </summary>
        protected SetAttributePacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public unsafe SetAttributePacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already attached means the Java object exists, so no new one is created.
            if (Handle != IntPtr.Zero)
                return;

            try {

                // The three calls must run in this order: create the object, attach its local
                // reference to this peer, then run the "()V" constructor.
                var o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }
    }
}

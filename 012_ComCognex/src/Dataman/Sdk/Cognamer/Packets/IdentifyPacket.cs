/*
 * Wraps the Java IdentifyPacket so managed code can create one through its no-argument
 * constructor. A static peer-members object maps the Java class to this type, and the constructor
 * uses it to make the Java object and bind the resulting handle to this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='IdentifyPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/IdentifyPacket", DoNotGenerateAcw=true)]
	public class IdentifyPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Shared lookup for the Java class; the constructor and the handle properties resolve
		/// everything through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/IdentifyPacket", typeof (IdentifyPacket));

		internal static new IntPtr class_ref {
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

		protected IdentifyPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='IdentifyPacket']/constructor[@name='IdentifyPacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public IdentifyPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Leaves immediately if a Java peer is already bound, avoiding a second instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// The wrapper adopts the local reference, so nothing is deleted afterwards.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Invokes the Java "()V" constructor on the adopted object; it depends on
				// SetHandle having run first.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

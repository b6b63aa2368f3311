/*
 * Wraps the Java ResetPasswordPacket so it can be constructed from managed code with no arguments.
 * A static peer-members object associates the Java class with this type, and the constructor uses
 * it to create the Java instance and bind the handle to this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='ResetPasswordPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/ResetPasswordPacket", DoNotGenerateAcw=true)]
	public class ResetPasswordPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Shared by all instances; class_ref, the threshold properties and the constructor read
		/// the Java class through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/ResetPasswordPacket", typeof (ResetPasswordPacket));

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

		protected ResetPasswordPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='ResetPasswordPacket']/constructor[@name='ResetPasswordPacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public ResetPasswordPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A bound handle means a Java object already exists for this wrapper, so creation is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// The wrapper takes over the local reference from StartCreateInstance, so it is
				// not deleted here.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java "()V" constructor; it must come after SetHandle because it works
				// on the bound peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

/*
 * Wraps the Java GetAttributePacket so it can be constructed from managed code with no arguments.
 * A static peer-members object links the Java class to this type, and the constructor uses it to
 * create the Java instance and bind its handle to the wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='GetAttributePacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/GetAttributePacket", DoNotGenerateAcw=true)]
	public class GetAttributePacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Every instance shares this lookup object; class_ref, the threshold properties and the
		/// constructor all read the Java class through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/GetAttributePacket", typeof (GetAttributePacket));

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

		protected GetAttributePacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='GetAttributePacket']/constructor[@name='GetAttributePacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public GetAttributePacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no duplicate instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// TransferLocalRef hands the returned local reference to this wrapper, which is
				// why no delete follows.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java "()V" constructor; SetHandle must come first because this call
				// operates on the bound peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

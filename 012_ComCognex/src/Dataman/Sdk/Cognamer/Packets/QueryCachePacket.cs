/*
 * Wraps the Java QueryCachePacket so managed code can build one with its no-argument constructor.
 * A static peer-members object connects the Java class to this type, and the constructor uses it
 * to create the Java object and attach its handle to this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='QueryCachePacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/QueryCachePacket", DoNotGenerateAcw=true)]
	public class QueryCachePacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Every instance shares this lookup; the handle properties and the constructor go through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/QueryCachePacket", typeof (QueryCachePacket));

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

		protected QueryCachePacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='QueryCachePacket']/constructor[@name='QueryCachePacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public QueryCachePacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java peer is already present, the constructor stops so that no second object
			// is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// Ownership of the local reference passes to the wrapper here, so no delete
				// follows.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Calls the Java "()V" constructor on the adopted object, which requires SetHandle
				// to have run before it.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

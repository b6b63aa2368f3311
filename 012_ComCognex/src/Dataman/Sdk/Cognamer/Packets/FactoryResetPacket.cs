/*
 * Wraps the Java FactoryResetPacket so managed code can create and hold one; it adds nothing
 * beyond what CogNamerPacket already provides. A single static peer-members object ties the Java
 * class name to this managed type. The public constructor uses that object to build the Java
 * instance and attach its handle to this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FactoryResetPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/FactoryResetPacket", DoNotGenerateAcw=true)]
	public class FactoryResetPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Shared by every instance. The class handle, the threshold properties and the constructor
		/// all resolve the Java class and its constructors through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/FactoryResetPacket", typeof (FactoryResetPacket));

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

		protected FactoryResetPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FactoryResetPacket']/constructor[@name='FactoryResetPacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public FactoryResetPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get an instance of its own Java type
				// instead of plain FactoryResetPacket.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor; it needs the handle set on the line
				// above, since it acts on this wrapper's peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

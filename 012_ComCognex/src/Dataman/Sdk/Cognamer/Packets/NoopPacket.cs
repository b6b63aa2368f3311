/*
 * Wraps the Java NoopPacket, which has two constructors: one with no arguments and one taking a
 * MAC address byte array. Both follow the same sequence: skip if a handle is already bound, start
 * instance creation, adopt the returned handle, then run the Java constructor matching the
 * signature string. They differ only in the "()V" versus "([B)V" signature and in how the array
 * argument is marshaled.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='NoopPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/NoopPacket", DoNotGenerateAcw=true)]
	public class NoopPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Both constructors resolve the Java class and its constructors through this shared
		/// object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/NoopPacket", typeof (NoopPacket));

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

		protected NoopPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='NoopPacket']/constructor[@name='NoopPacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public NoopPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// Adopts the local reference, so no separate delete is needed.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the adopted object; SetHandle must have happened
				// first.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='NoopPacket']/constructor[@name='NoopPacket' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe NoopPacket (byte[] macAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed bytes into a new Java array, which is released in the finally
			// block.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// This single slot must hold a byte-array reference to match "([B)V".
				__args [0] = new JniArgumentValue (native_macAddress);
				var __o = _members.InstanceMethods.StartCreateInstance ("([B)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
				// Writes any changes made by the Java constructor back into the caller's array,
				// then deletes the local reference; a null argument skips both steps.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
				}
				// Keeps the array reachable until the JNI call has returned.
				GC.KeepAlive (macAddress);
			}
		}
	}
}

/*
 * Wraps the Java FlashPacket, which is built from a MAC address byte array. The constructor copies
 * the managed array into a new Java byte[] and passes it through a one-slot argument buffer to the
 * Java constructor "([B)V". Afterwards it copies the Java array back into the caller's array and
 * frees the local reference, whether or not the constructor threw.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlashPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/FlashPacket", DoNotGenerateAcw=true)]
	public class FlashPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Ties the Java class name to this type; the constructor finds "([B)V" through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/FlashPacket", typeof (FlashPacket));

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

		protected FlashPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlashPacket']/constructor[@name='FlashPacket' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe FlashPacket (byte[] macAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies the managed bytes into a fresh Java array whose local reference is
			// released in the finally block.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_macAddress);
				// GetType() makes a managed subclass produce an instance of its own Java type.
				var __o = _members.InstanceMethods.StartCreateInstance ("([B)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
				// CopyArray writes any bytes the Java constructor changed back into the caller's
				// array. The null check skips the copy and the delete when no array was given.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
				}
				// Keeps the managed array reachable until the JNI call has returned.
				GC.KeepAlive (macAddress);
			}
		}
	}
}

/*
 * Wraps the Java IpAssignPacket, built from a MAC address, an IP address, a NetworkSettings object
 * and three strings. The constructor turns the array and the strings into JNI local references,
 * passes the two object wrappers by handle, and fills a six-slot argument buffer in the
 * signature's order. Afterwards it copies the array back, deletes every local reference it made,
 * and keeps the wrappers alive until the Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='IpAssignPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/IpAssignPacket", DoNotGenerateAcw=true)]
	public class IpAssignPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		/// <summary>
		/// Maps the Java class name to this type; the constructor below is found through it by
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/IpAssignPacket", typeof (IpAssignPacket));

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

		protected IpAssignPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='IpAssignPacket']/constructor[@name='IpAssignPacket' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='java.net.InetAddress'] and parameter[3][@type='com.cognex.dataman.sdk.cognamer.records.NetworkSettingsRecord.NetworkSettings'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Register (".ctor", "([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe IpAssignPacket (byte[] macAddress, global::Java.Net.InetAddress ipAddress, global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings settings, string hostName, string userName, string password) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Four local references are created here, and each one is released in the finally
			// block.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			IntPtr native_hostName = JNIEnv.NewString (hostName);
			IntPtr native_userName = JNIEnv.NewString (userName);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				// The slots are [B, InetAddress, NetworkSettings, then three Strings for hostName,
				// userName and password. Swapping two string slots would still match the signature
				// but would hand Java the wrong values.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_macAddress);
				// A null wrapper is passed as a zero handle, so Java sees null; the same rule
				// applies to settings on the next line.
				__args [1] = new JniArgumentValue ((ipAddress == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ipAddress).Handle);
				__args [2] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				__args [3] = new JniArgumentValue (native_hostName);
				__args [4] = new JniArgumentValue (native_userName);
				__args [5] = new JniArgumentValue (native_password);
				// GetType() makes a managed subclass yield its own Java type.
				var __o = _members.InstanceMethods.StartCreateInstance ("([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Copies any bytes the Java constructor changed back into the caller's array, then
				// frees the Java array; both steps are skipped when no array was given.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
				}
				// The string references are freed even when the Java constructor throws.
				JNIEnv.DeleteLocalRef (native_hostName);
				JNIEnv.DeleteLocalRef (native_userName);
				JNIEnv.DeleteLocalRef (native_password);
				// Keeps the managed arguments reachable until the JNI call has finished, so their
				// handles stay valid throughout it.
				GC.KeepAlive (ipAddress);
				GC.KeepAlive (macAddress);
				GC.KeepAlive (settings);
			}
		}
	}
}

/*
 * Wraps the Java HelloPacket, built from eleven values describing a device, and forwards
 * setComment in both directions. The constructor turns each string and the MAC array into JNI
 * local references and passes the two object wrappers by their existing handles. It packs
 * everything into an eleven-slot argument buffer whose order must match the registered signature,
 * and its finally block releases every local reference it made. For setComment, managed callers
 * reach the Java method through SetComment, while the cached delegate and n_SetComment let calls
 * coming from Java reach a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='HelloPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/HelloPacket", DoNotGenerateAcw=true)]
	public class HelloPacket : global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='HelloPacket']/field[@name='DISABLED_PORT']"
		[Register ("DISABLED_PORT")]
		public const long DisabledPort = (long) -1L;

		/// <summary>
		/// Links the Java class name to this type; the constructor and setComment are looked up
		/// through it by signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/HelloPacket", typeof (HelloPacket));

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

		protected HelloPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='HelloPacket']/constructor[@name='HelloPacket' and count(parameter)=11 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.net.InetAddress'] and parameter[8][@type='byte[]'] and parameter[9][@type='com.cognex.dataman.sdk.cognamer.records.NetworkSettingsRecord.NetworkSettings'] and parameter[10][@type='long'] and parameter[11][@type='long']]"
		[Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", "")]
		public unsafe HelloPacket (int deviceType, string modelNumber, string description, string firmwareVersion, string serialNumber, string hostName, global::Java.Net.InetAddress ipAddress, byte[] macAddress, global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings settings, long dmccTelnetPort, long httpPort) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Each NewString creates a Java string local reference, and all five are deleted in
			// the finally block. A new string parameter therefore needs a matching delete there.
			IntPtr native_modelNumber = JNIEnv.NewString (modelNumber);
			IntPtr native_description = JNIEnv.NewString (description);
			IntPtr native_firmwareVersion = JNIEnv.NewString (firmwareVersion);
			IntPtr native_serialNumber = JNIEnv.NewString (serialNumber);
			IntPtr native_hostName = JNIEnv.NewString (hostName);
			// The MAC bytes are copied into a new Java array, which is copied back and released
			// after the call.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			try {
				// Slot order follows the signature: I, five Strings, InetAddress, [B,
				// NetworkSettings, J, J. For example, slot 0 is deviceType as an int, and slot 9
				// is dmccTelnetPort as a Java long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue (deviceType);
				__args [1] = new JniArgumentValue (native_modelNumber);
				__args [2] = new JniArgumentValue (native_description);
				__args [3] = new JniArgumentValue (native_firmwareVersion);
				__args [4] = new JniArgumentValue (native_serialNumber);
				__args [5] = new JniArgumentValue (native_hostName);
				// A null ipAddress becomes a zero handle, which Java receives as null; otherwise
				// the wrapper's existing handle is passed and no new reference is created.
				__args [6] = new JniArgumentValue ((ipAddress == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ipAddress).Handle);
				__args [7] = new JniArgumentValue (native_macAddress);
				__args [8] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				// Both ports travel as 64-bit longs to match the JJ that ends the signature, the
				// same type as DisabledPort.
				__args [9] = new JniArgumentValue (dmccTelnetPort);
				__args [10] = new JniArgumentValue (httpPort);
				var __o = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/net/InetAddress;[BLcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;JJ)V", this, __args);
			} finally {
				// These deletes run whether or not the Java constructor threw, so a failure does
				// not leave local references behind.
				JNIEnv.DeleteLocalRef (native_modelNumber);
				JNIEnv.DeleteLocalRef (native_description);
				JNIEnv.DeleteLocalRef (native_firmwareVersion);
				JNIEnv.DeleteLocalRef (native_serialNumber);
				JNIEnv.DeleteLocalRef (native_hostName);
				// Copies any changes the Java side made back into the caller's array; it is
				// skipped when macAddress was null.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
				}
				// Keeps the three managed arguments reachable until the JNI call has returned, so
				// their handles stay valid throughout it.
				GC.KeepAlive (ipAddress);
				GC.KeepAlive (macAddress);
				GC.KeepAlive (settings);
			}
		}

		/// <summary>
		/// Caches the native-callable delegate for setComment. It is created on first request and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_setComment_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetComment; the runtime asks it for the delegate to
		/// register when a managed subclass overrides setComment. CreateDelegate wraps n_SetComment
		/// so managed exceptions go through the runtime's handler.
		/// </summary>
		static Delegate GetSetComment_Ljava_lang_String_Handler ()
		{
			if (cb_setComment_Ljava_lang_String_ == null)
				cb_setComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetComment_Ljava_lang_String_);
			return cb_setComment_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for calls from Java. It fetches the managed peer for the Java this without
		/// taking ownership of the handle, converts the Java string so that null stays null, then
		/// calls the virtual SetComment so an override runs.
		/// </summary>
		static void n_SetComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_comment)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.HelloPacket __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.HelloPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? comment = JNIEnv.GetString (native_comment, JniHandleOwnership.DoNotTransfer);
			__this.SetComment (comment);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='HelloPacket']/method[@name='setComment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setComment", "(Ljava/lang/String;)V", "GetSetComment_Ljava_lang_String_Handler")]
		public virtual unsafe void SetComment (string? comment)
		{
			// Makes a Java string from comment; its local reference is deleted in the finally
			// block even if the call throws.
			IntPtr native_comment = JNIEnv.NewString (comment);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_comment);
				// Calls setComment by name and signature on this object. When the runtime type is
				// a managed subclass, the call goes non-virtually to the Java method, so it does
				// not loop back into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setComment.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_comment);
			}
		}
	}
}

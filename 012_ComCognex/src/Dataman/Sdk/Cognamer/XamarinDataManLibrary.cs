/*
 * Binds two Java classes for managed code through JNI: a class of static byte-array conversions
 * and an instance class whose methods send flash, identify, IP-assign, reboot and raw-packet
 * requests to a device named by MAC bytes or an InetAddress. Each class keeps one static
 * JniPeerMembers, keyed by its JNI class name, which finds Java methods from "name.signature" ids.
 * Every managed call packs its arguments into a stack JniArgumentValue array and turns arrays and
 * strings into JNI local references. It then invokes Java, copies arrays back and frees those
 * references. CogNamer also has static n_* entry points, created lazily by the Get*Handler methods
 * that its Register attributes name, so Java calls on a managed subclass reach the managed virtual
 * members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']"
	[global::Android.Runtime.Register("com/cognex/dataman/sdk/cognamer/ByteArrayConverter", DoNotGenerateAcw = true)]
	public class ByteArrayConverter : global::Java.Lang.Object
	{
		/// <summary>
		/// Raw JNI class handle of the Java peer type, read from _members, for code that needs the
		/// jclass itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared _members so the base Java.Lang.Object machinery resolves members
		/// against this class instead of a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks this binding as the boundary the runtime uses to
		/// choose between a normal virtual call and a call aimed at this class's own Java
		/// implementation, which matters once a managed subclass overrides a member.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected ByteArrayConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Created once per type; the class-name string must match the Java class exactly, since
		/// every method lookup in this class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/ByteArrayConverter", typeof (ByteArrayConverter));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/constructor[@name='ByteArrayConverter' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ByteArrayConverter ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		// Handle is already set when the runtime builds this wrapper for an object Java created,
		// so no second Java object is made.
		if (Handle != IntPtr.Zero)
			return;

		// "()V" is the JNI signature of a constructor with no parameters.
		const string __id = "()V";
		// Passing GetType() lets a managed subclass get its own Java peer class; in that case the
		// object is only allocated here and not yet constructed.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		// The new handle is a local reference; TransferLocalRef hands it to this wrapper, which
		// then owns it.
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		// Runs the Java constructor on an object StartCreateInstance only allocated; it comes
		// after SetHandle so the wrapper and Java object are already linked when the constructor
		// runs.
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='getBytes16' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("getBytes16", "(J)[B", "")]
		public static unsafe byte[] GetBytes16 (long value)
		{
	// The id is the Java name plus JNI signature: (J)[B takes one Java long and returns a byte[].
	// The full 64-bit value crosses unchanged, and which bytes come back is decided on the Java
	// side.
	const string __id = "getBytes16.(J)[B";
		try {
			// stackalloc keeps the single argument on this frame, so no heap allocation or pinning
			// is needed and it is gone on return.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Static call; __rm holds a local reference to the returned Java byte[].
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// GetArray copies the Java array into a new managed byte[]; TransferLocalRef makes it
			// release the local reference once copied.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		} finally {
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='getBytes32' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("getBytes32", "(J)[B", "")]
		public static unsafe byte[] GetBytes32 (long value)
		{
	// Same steps as GetBytes16; only the Java method named in the id differs.
	const string __id = "getBytes32.(J)[B";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		} finally {
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='getBytes64' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("getBytes64", "(J)[B", "")]
		public static unsafe byte[] GetBytes64 (long value)
		{
	// Same steps as GetBytes16, calling the Java method named in this id.
	const string __id = "getBytes64.(J)[B";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		} finally {
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='toInt64' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("toInt64", "([B)J", "")]
		public static unsafe long ToInt64 (byte[] value)
		{
			// Copies the managed bytes into a new Java byte[] local reference, so the Java method
			// works on a copy and not on the caller's array.
			global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				const string __id = "toInt64.([B)J";
				// A J return type maps to InvokeInt64Method, which hands the Java long back as a
				// C# long with no boxing.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				// Copies any writes the Java method made back into the caller's array before
				// freeing the local reference; with a null value there is nothing to copy back.
				if (value != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				// Keeps the managed array reachable until the call and the copy-back have
				// finished.
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='toUInt16' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[global::Android.Runtime.Register ("toUInt16", "([I)J", "")]
		public static unsafe long ToUInt16 (int[] value)
		{
			// Each int of value is copied into a new Java int[], as the ([I)J signature requires.
			global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				const string __id = "toUInt16.([I)J";
				// The Java long return comes back unchanged as a C# long.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				if (value != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='ByteArrayConverter']/method[@name='toUInt32' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[global::Android.Runtime.Register ("toUInt32", "([I)J", "")]
		public static unsafe long ToUInt32 (int[] value)
		{
			// Same marshalling as ToUInt16: the ints are copied to a Java int[] and any changes
			// are copied back in finally.
			global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				const string __id = "toUInt32.([I)J";
				// A long can hold every unsigned 32-bit value, such as 4294967295, which a C# int
				// could not.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				if (value != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				GC.KeepAlive (value);
			}
		}

	}
}

namespace Com.Cognex.Dataman.Sdk.Cognamer
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/CogNamer", DoNotGenerateAcw = true)]
	public class CogNamer : global::Java.Lang.Object
	{
		/// <summary>
		/// As a C# const this value is compiled into callers; the Register attribute ties it to the
		/// Java field COGNAMER_PORT, but it only follows that field if both are kept equal.
		/// </summary>
		[global::Android.Runtime.Register ("COGNAMER_PORT")]
		public const int CognamerPort = 1069;

		/// <summary>
		/// JNI class handle of the Java peer type, for code that needs the jclass rather than an
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points base-class method resolution at CogNamer's own _members.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, sets the boundary the runtime uses to choose virtual or
		/// class-specific dispatch when a managed subclass overrides a member.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java CogNamer handle; transfer decides who owns the reference.
		/// </summary>
		protected CogNamer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Shared by every instance; the class name must match the Java class, since all method ids
		/// are resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/CogNamer", typeof (CogNamer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/constructor[@name='CogNamer' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.cognamer.CogNamerListener.OnCogNamerPacketArrivedListener']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V", "")]
		public unsafe CogNamer (global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerListener.IOnCogNamerPacketArrivedListener listener)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		// Set already when the runtime wraps a Java-created instance, in which case no new Java
		// object is constructed.
		if (Handle != IntPtr.Zero)
			return;

		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		// A null listener becomes a null Java reference; any other listener is cast to
		// Java.Lang.Object to get its handle, so an implementation that does not derive from it
		// throws InvalidCastException here.
		__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
		// The $ in the signature marks OnCogNamerPacketArrivedListener as nested in
		// CogNamerListener.
		const string __id = "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V";
		// Allocates, or for a plain CogNamer creates, the Java object, passing the listener handle
		// as the single argument.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		// Keeps the listener wrapper alive until the Java constructor has taken its own reference
		// to it.
		GC.KeepAlive (listener);
	}

		/// <summary>
		/// Cached delegate for the getLogger entry point; built on first request and reused for
		/// every later one.
		/// </summary>
		static Delegate cb_getLogger;
#pragma warning disable 0169
		static Delegate GetGetLoggerHandler ()
		{
			if (cb_getLogger == null)
				cb_getLogger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogger);
			return cb_getLogger;
		}

		/// <summary>
		/// Runs when Java calls getLogger on a managed subclass: it finds the managed wrapper for
		/// native__this and returns its Logger as a JNI handle.
		/// </summary>
		static IntPtr n_GetLogger (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller still owns native__this.
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual Logger property, so a managed override decides the result; the
			// handle is a new local reference that Java takes over.
			return JNIEnv.ToLocalJniHandle (__this.Logger);
		}
#pragma warning restore 0169

		static Delegate cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the setLogger accessor, caching its delegate the same way as
		/// GetGetLoggerHandler.
		/// </summary>
		static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler ()
		{
			if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
				cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLogger_Lcom_cognex_dataman_sdk_Logger_);
			return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		}

		/// <summary>
		/// Runs when Java calls setLogger on a managed subclass; wraps the incoming handle and
		/// assigns the virtual Logger property.
		/// </summary>
		static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_logger)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates a managed ILogger wrapper without taking ownership of the
			// caller's reference.
			global::Com.Cognex.Dataman.Sdk.ILogger value = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ILogger> (native_logger, JniHandleOwnership.DoNotTransfer);
			__this.Logger = value;
		}
#pragma warning restore 0169

		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Close, named in its Register attribute and cached after first use.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java-to-managed entry for close(): resolves the wrapper and calls the virtual Close so a
		/// managed override runs.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static Delegate cb_sendFlash_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SendFlash; the delegate is created once and cached in cb_sendFlash_arrayB.
		/// </summary>
		static Delegate GetSendFlash_arrayBHandler ()
		{
			if (cb_sendFlash_arrayB == null)
				cb_sendFlash_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendFlash_arrayB);
			return cb_sendFlash_arrayB;
		}

		/// <summary>
		/// Java-to-managed entry for sendFlash: the Java byte[] is copied to a managed array before
		/// the virtual call.
		/// </summary>
		static void n_SendFlash_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] macAddress = (byte[]) JNIEnv.GetArray (native_macAddress, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SendFlash (macAddress);
			// Copies the managed array back so changes an override makes to macAddress reach the
			// Java caller's array.
			if (macAddress != null)
				JNIEnv.CopyArray (macAddress, native_macAddress);
		}
#pragma warning restore 0169

		static Delegate cb_sendIdentifier_Ljava_net_InetAddress_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the one-argument SendIdentifier overload; the two overloads keep separate
		/// delegates because their JNI signatures differ.
		/// </summary>
		static Delegate GetSendIdentifier_Ljava_net_InetAddress_Handler ()
		{
			if (cb_sendIdentifier_Ljava_net_InetAddress_ == null)
				cb_sendIdentifier_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendIdentifier_Ljava_net_InetAddress_);
			return cb_sendIdentifier_Ljava_net_InetAddress_;
		}

		/// <summary>
		/// Wraps the InetAddress handle and forwards to the one-argument virtual SendIdentifier.
		/// </summary>
		static void n_SendIdentifier_Ljava_net_InetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_address)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.InetAddress address = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_address, JniHandleOwnership.DoNotTransfer);
			__this.SendIdentifier (address);
		}
#pragma warning restore 0169

		static Delegate cb_sendIdentifier_Ljava_net_InetAddress_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the two-argument SendIdentifier overload.
		/// </summary>
		static Delegate GetSendIdentifier_Ljava_net_InetAddress_IHandler ()
		{
			if (cb_sendIdentifier_Ljava_net_InetAddress_I == null)
				cb_sendIdentifier_Ljava_net_InetAddress_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SendIdentifier_Ljava_net_InetAddress_I);
			return cb_sendIdentifier_Ljava_net_InetAddress_I;
		}

		/// <summary>
		/// deviceType arrives as a plain JNI int and is passed on without conversion.
		/// </summary>
		static void n_SendIdentifier_Ljava_net_InetAddress_I (IntPtr jnienv, IntPtr native__this, IntPtr native_address, int deviceType)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.InetAddress address = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_address, JniHandleOwnership.DoNotTransfer);
			__this.SendIdentifier (address, deviceType);
		}
#pragma warning restore 0169

		static Delegate cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SendIpAssign, named in its Register attribute and cached after first use.
		/// </summary>
		static Delegate GetSendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLL_V) n_SendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for sendIpAssign: the byte array and three strings are copied into
		/// managed values, and the address and settings are wrapped, before the virtual call.
		/// </summary>
		static void n_SendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress, IntPtr native_ipAddress, IntPtr native_settings, IntPtr native_hostName, IntPtr native_userName, IntPtr native_password)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] macAddress = (byte[]) JNIEnv.GetArray (native_macAddress, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Java.Net.InetAddress ipAddress = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings settings = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			// GetString copies each Java string into a managed string; DoNotTransfer leaves the
			// references with the Java caller.
			string hostName = JNIEnv.GetString (native_hostName, JniHandleOwnership.DoNotTransfer);
			string userName = JNIEnv.GetString (native_userName, JniHandleOwnership.DoNotTransfer);
			string password = JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			__this.SendIpAssign (macAddress, ipAddress, settings, hostName, userName, password);
			// Only the byte array is copied back; strings are immutable, so an override cannot
			// change them.
			if (macAddress != null)
				JNIEnv.CopyArray (macAddress, native_macAddress);
		}
#pragma warning restore 0169

		static Delegate cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SendPacket, cached in its own static field.
		/// </summary>
		static Delegate GetSendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_Handler ()
		{
			if (cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ == null)
				cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_);
			return cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
		}

		/// <summary>
		/// Java-to-managed entry for sendPacket: wraps both object handles and forwards to the
		/// virtual SendPacket.
		/// </summary>
		static void n_SendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packet, IntPtr native_address)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket packet = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket> (native_packet, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.InetAddress address = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_address, JniHandleOwnership.DoNotTransfer);
			__this.SendPacket (packet, address);
		}
#pragma warning restore 0169

		static Delegate cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SendReboot, cached after first use.
		/// </summary>
		static Delegate GetSendReboot_arrayBLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ == null)
				cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SendReboot_arrayBLjava_lang_String_Ljava_lang_String_);
			return cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for sendReboot: copies the MAC bytes and both strings, calls the
		/// virtual SendReboot, then copies the MAC bytes back.
		/// </summary>
		static void n_SendReboot_arrayBLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress, IntPtr native_userName, IntPtr native_password)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] macAddress = (byte[]) JNIEnv.GetArray (native_macAddress, JniHandleOwnership.DoNotTransfer, typeof (byte));
			string userName = JNIEnv.GetString (native_userName, JniHandleOwnership.DoNotTransfer);
			string password = JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			__this.SendReboot (macAddress, userName, password);
			if (macAddress != null)
				JNIEnv.CopyArray (macAddress, native_macAddress);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='getLogger' and count(parameter)=0]"
		public virtual unsafe global::Com.Cognex.Dataman.Sdk.ILogger Logger {
			// The connector name lets a managed subclass that overrides this getter serve Java
			// calls to getLogger.
			[global::Android.Runtime.Register ("getLogger", "()Lcom/cognex/dataman/sdk/Logger;", "GetGetLoggerHandler")]
			get {
				const string __id = "getLogger.()Lcom/cognex/dataman/sdk/Logger;";
		try {
			// A virtual call, so an override of getLogger in a Java or managed subclass is the one
			// that runs.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef lets the returned wrapper take over the local reference Java handed
			// back.
			return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ILogger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}
	// The setter has its own Register attribute and connector, so getter and setter can be
	// overridden separately.
	[global::Android.Runtime.Register ("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")] set {
				const string __id = "setLogger.(Lcom/cognex/dataman/sdk/Logger;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null value becomes a null Java reference; anything else must derive from
			// Java.Lang.Object for the cast to succeed.
			__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps value alive until Java has stored its own reference.
			GC.KeepAlive (value);
		}
	}
}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// No arguments, so null is passed in place of an argument array.
			const string __id = "close.()V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendFlash' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("sendFlash", "([B)V", "GetSendFlash_arrayBHandler")]
		public virtual unsafe void SendFlash (byte[] macAddress)
		{
			// Copies macAddress into a new Java byte[] local reference; the Java method sees this
			// copy.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_macAddress);
				const string __id = "sendFlash.([B)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// When an array was passed, writes Java made are copied back and the local
				// reference is freed, even if the call threw.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
					GC.KeepAlive (macAddress);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendIdentifier' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
		[global::Android.Runtime.Register ("sendIdentifier", "(Ljava/net/InetAddress;)V", "GetSendIdentifier_Ljava_net_InetAddress_Handler")]
		public virtual unsafe void SendIdentifier (global::Java.Net.InetAddress address)
		{
			// Arguments are built before try because no local reference is created here; the
			// finally only keeps address alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (address == null ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			const string __id = "sendIdentifier.(Ljava/net/InetAddress;)V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (address);
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendIdentifier' and count(parameter)=2 and parameter[1][@type='java.net.InetAddress'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("sendIdentifier", "(Ljava/net/InetAddress;I)V", "GetSendIdentifier_Ljava_net_InetAddress_IHandler")]
		public virtual unsafe void SendIdentifier (global::Java.Net.InetAddress address, int deviceType)
		{
			// Two slots: the address handle and deviceType passed as a JNI int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (address == null ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			__args [1] = new JniArgumentValue (deviceType);
			const string __id = "sendIdentifier.(Ljava/net/InetAddress;I)V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the address wrapper reachable until Java has returned.
			GC.KeepAlive (address);
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendIpAssign' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='java.net.InetAddress'] and parameter[3][@type='com.cognex.dataman.sdk.cognamer.records.NetworkSettingsRecord.NetworkSettings'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendIpAssign", "([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendIpAssign (byte[] macAddress, global::Java.Net.InetAddress ipAddress, global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings settings, string hostName, string userName, string password)
		{
			// Creates four local references, one array and three strings, all before try; each is
			// released in finally even if Java throws.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			IntPtr native_hostName = JNIEnv.NewString (hostName);
			IntPtr native_userName = JNIEnv.NewString (userName);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_macAddress);
				// Object arguments pass their existing handles and are not copied, unlike the
				// array and strings.
				__args [1] = new JniArgumentValue (ipAddress == null ? IntPtr.Zero : ((global::Java.Lang.Object) ipAddress).Handle);
				__args [2] = new JniArgumentValue (settings == null ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				__args [3] = new JniArgumentValue (native_hostName);
				__args [4] = new JniArgumentValue (native_userName);
				__args [5] = new JniArgumentValue (native_password);
				const string __id = "sendIpAssign.([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the array is copied back, since Java may have written into it; it is then
				// freed.
				if (macAddress != null) {
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
					GC.KeepAlive (macAddress);
				}
				// String references are released unconditionally; strings are immutable, so
				// nothing is copied back.
				JNIEnv.DeleteLocalRef (native_hostName);
				JNIEnv.DeleteLocalRef (native_userName);
				JNIEnv.DeleteLocalRef (native_password);
				// Keeps both object wrappers reachable until the Java call has returned.
				GC.KeepAlive (ipAddress);
				GC.KeepAlive (settings);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendPacket' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.cognamer.packets.CogNamerPacket'] and parameter[2][@type='java.net.InetAddress']]"
		[global::Android.Runtime.Register ("sendPacket", "(Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V", "GetSendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_Handler")]
		public virtual unsafe void SendPacket (global::Com.Cognex.Dataman.Sdk.Cognamer.Packets.CogNamerPacket packet, global::Java.Net.InetAddress address)
		{
			// Both objects pass as handles, a null one as a null Java reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (packet == null ? IntPtr.Zero : ((global::Java.Lang.Object) packet).Handle);
			__args [1] = new JniArgumentValue (address == null ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			const string __id = "sendPacket.(Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps packet and address reachable for the whole Java call.
			GC.KeepAlive (packet);
			GC.KeepAlive (address);
		}
	}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamer']/method[@name='sendReboot' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendReboot", "([BLjava/lang/String;Ljava/lang/String;)V", "GetSendReboot_arrayBLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendReboot (byte[] macAddress, string userName, string password)
		{
			// Three local references, one array and two strings, are created here and released in
			// finally whatever the call does.
			IntPtr native_macAddress = JNIEnv.NewArray (macAddress);
			IntPtr native_userName = JNIEnv.NewString (userName);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_macAddress);
				__args [1] = new JniArgumentValue (native_userName);
				__args [2] = new JniArgumentValue (native_password);
				const string __id = "sendReboot.([BLjava/lang/String;Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (macAddress != null) {
					// Writes Java made to the MAC array are copied back before its local reference
					// is freed.
					JNIEnv.CopyArray (native_macAddress, macAddress);
					JNIEnv.DeleteLocalRef (native_macAddress);
					GC.KeepAlive (macAddress);
				}
				// The string references are freed with no copy-back, since Java strings cannot be
				// changed.
				JNIEnv.DeleteLocalRef (native_userName);
				JNIEnv.DeleteLocalRef (native_password);
			}
		}

	}
}

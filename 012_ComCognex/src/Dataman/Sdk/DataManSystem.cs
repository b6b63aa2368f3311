/*
 * Exposes a Java device-connection object to C# through JNI. Each property getter, setter and
 * method forwards to the Java method named in its string key through the shared _members lookup,
 * converting between managed wrappers and JNI handles on the way in and out. The opposite
 * direction runs through the static handler getters and the n_ callbacks. The Register attribute
 * on a member names a handler getter, which builds a delegate around an n_ method once and caches
 * it, so Java can reach a C# subclass override. Strings cross as local references that are freed
 * after use, and object arguments are kept alive with GC.KeepAlive until the Java call returns.
 */
using Android.Runtime;
using Java.Interop;
using Java.Nio.Charset;
using Java.Util;
using System;

namespace Com.Cognex.Dataman.Sdk {
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem", DoNotGenerateAcw = true)]
	public partial class DataManSystem : global::Java.Lang.Object {

		/// <summary>
		/// Static delegate slots named after a Java method and its JNI parameter signature, in the
		/// same pattern as cb_setTimeout_I further down, which pairs with setTimeout(I)V.
		/// </summary>
		static Delegate cb_disableHeartbeat;
		static Delegate cb_disableLiveImage;
		static Delegate cb_disconnect;
		static Delegate cb_enableHeartbeat_I;
		static Delegate cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_;
		static Delegate cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_;
		static Delegate cb_sendCommand_Ljava_lang_String_;
		static Delegate cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static Delegate cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static Delegate cb_sendCommandSync_Ljava_lang_String_arrayBIZ;
		static Delegate cb_setCameraPreviewContainer_Landroid_view_ViewGroup_;
		static Delegate cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		static Delegate cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_;
		static Delegate cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_;
		static Delegate cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_;
		static Delegate cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_;
		static Delegate cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_;
		static Delegate cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_;
		static Delegate cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_;
		static Delegate cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_;
		static Delegate cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_;
		static Delegate cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_;
		static Delegate cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_;
		static Delegate cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_;
		static Delegate cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_;
		static Delegate cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_;
		static Delegate cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_;
		static Delegate cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_;

		/// <summary>
		/// One weak slot per listener setter. A WeakReference does not stop the collector from
		/// reclaiming its target, so an object stored here is not kept alive by this field alone.
		/// </summary>
		WeakReference weak_implementor_SetOnBinaryDataTransferProgressListener;
		WeakReference weak_implementor_SetOnCodeQualityDataArrivedListener;
		WeakReference weak_implementor_SetOnConnectedListener;
		WeakReference weak_implementor_SetOnConnectionErrorListener;
		WeakReference weak_implementor_SetOnDisconnectedListener;
		WeakReference weak_implementor_SetOnHeartbeatResponseMissedListener;
		WeakReference weak_implementor_SetOnImageArrivedListener;
		WeakReference weak_implementor_SetOnImageGraphicsArrivedListener;
		WeakReference weak_implementor_SetOnOffProtocolByteReceivedListener;
		WeakReference weak_implementor_SetOnReadStringArrivedListener;
		WeakReference weak_implementor_SetOnStatusEventArrivedListener;
		WeakReference weak_implementor_SetOnSystemWentOfflineListener;
		WeakReference weak_implementor_SetOnSystemWentOnlineListener;
		WeakReference weak_implementor_SetOnTrainingResultArrivedListener;
		WeakReference weak_implementor_SetOnXmlResultArrivedListener;
		WeakReference weak_implementor_SetOnXmlStatisticsArrivedListener;

		/// <summary>
		/// JNI handle of the Java class this wrapper binds. It reads the handle that _members
		/// already holds rather than creating a new reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the interop runtime the member table for this class, so the InvokeVirtual calls
		/// below resolve against this Java class and its method IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this class handle with the instance's real class when it decides
		/// how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, used for the same dispatch check on the managed
		/// side.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. transfer says whether this wrapper takes over the
		/// given reference or leaves it with the caller. The runtime uses this constructor when it
		/// materialises a managed peer, as in the GetObject&lt;DataManSystem&gt; calls inside the
		/// n_ callbacks.
		/// </summary>
		protected DataManSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual unsafe Charset Charset {
			// Its third argument names GetGetCharsetHandler, the getter the runtime uses to route
			// Java calls to a managed override of this getter.
			[global::Android.Runtime.Register ("getCharset", "()Ljava/nio/charset/Charset;", "GetGetCharsetHandler")]
			get {
				// InvokeVirtualObjectMethod returns a fresh local reference. TransferLocalRef
				// hands that reference to GetObject, which wraps it and releases the local
				// reference, so repeated reads do not pile up references. A Java null comes back
				// as a null Charset.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCharset.()Ljava/nio/charset/Charset;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setCharset", "(Ljava/nio/charset/Charset;)V", "GetSetCharset_Ljava_nio_charset_Charset_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Charset is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setCharset.(Ljava/nio/charset/Charset;)V", this, __args);
				// Keeps the managed wrapper reachable until setCharset has returned. Without this
				// line, the collector could finalize value and release its handle while Java is
				// still using it.
				GC.KeepAlive (value);
			}
		}

		public virtual unsafe ConnectionState ConnectionState {
			[global::Android.Runtime.Register ("getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "GetGetConnectionStateHandler")]
			get {
				// Same pattern as the Charset getter: the returned local reference is wrapped and
				// released through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getConnectionState.()Lcom/cognex/dataman/sdk/ConnectionState;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe DataManDeviceClass DeviceClass {
			[global::Android.Runtime.Register ("getDeviceClass", "()Lcom/cognex/dataman/sdk/DataManDeviceClass;", "GetGetDeviceClassHandler")]
			get {
				// The Java result is wrapped as a DataManDeviceClass, and the local reference is
				// given up to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManDeviceClass> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceClass.()Lcom/cognex/dataman/sdk/DataManDeviceClass;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe bool ExpectReadStringAsResponse {
			[global::Android.Runtime.Register ("getExpectReadStringAsResponse", "()Z", "GetGetExpectReadStringAsResponseHandler")]
			get {
				// Reads a JNI boolean directly, so there is no reference to free.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getExpectReadStringAsResponse.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setExpectReadStringAsResponse", "(Z)V", "GetSetExpectReadStringAsResponse_ZHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes by value as a JNI boolean. No KeepAlive is needed here, unlike the
				// object setters.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExpectReadStringAsResponse.(Z)V", this, __args);
			}
		}

		public virtual unsafe string ExtraHeaderData {
			[global::Android.Runtime.Register ("getExtraHeaderData", "()Ljava/lang/String;", "GetGetExtraHeaderDataHandler")]
			get {
				// GetString copies the Java string into a C# string and, because of
				// TransferLocalRef, deletes the local reference. A Java null yields null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getExtraHeaderData.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setExtraHeaderData", "(Ljava/lang/String;)V", "GetSetExtraHeaderData_Ljava_lang_String_Handler")]
			set {
				// NewString makes a Java copy of the string as a local reference owned by this
				// setter.
				IntPtr native_extraHeaderData = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_extraHeaderData);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setExtraHeaderData.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs in finally so the local reference is released even when the Java setter
					// throws. JNI local reference slots per native frame are limited.
					JNIEnv.DeleteLocalRef (native_extraHeaderData);
				}
			}
		}

		public virtual unsafe bool FlushBufferEnabled {
			[global::Android.Runtime.Register ("isFlushBufferEnabled", "()Z", "GetIsFlushBufferEnabledHandler")]
			get {
				// Calls the Java method isFlushBufferEnabled. The Java name differs from the C#
				// property name, but the mapping is fixed by this string key.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isFlushBufferEnabled.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setFlushBufferEnabled", "(Z)V", "GetSetFlushBufferEnabled_ZHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Passes the flag by value; the Java setter receives true or false unchanged.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFlushBufferEnabled.(Z)V", this, __args);
			}
		}

		public virtual unsafe bool IsConnected {
			[global::Android.Runtime.Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				// A read-only query with no setter. Connection changes go through Connect.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isConnected.()Z", this, null);
			}
		}

		public virtual unsafe bool IsHeartbeatEnabled {
			[global::Android.Runtime.Register ("isHeartbeatEnabled", "()Z", "GetIsHeartbeatEnabledHandler")]
			get {
				// A read-only flag with no setter in this class.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isHeartbeatEnabled.()Z", this, null);
			}
		}

		public virtual unsafe bool IsLiveImageEnabled {
			[global::Android.Runtime.Register ("isLiveImageEnabled", "()Z", "GetIsLiveImageEnabledHandler")]
			get {
				// A read-only flag with no setter in this class.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isLiveImageEnabled.()Z", this, null);
			}
		}

		public virtual unsafe EnumSet ResultTypes {
			[global::Android.Runtime.Register ("getResultTypes", "()Ljava/util/EnumSet;", "GetGetResultTypesHandler")]
			get {
				// Returns the Java EnumSet as a wrapper. Changes made through that wrapper act on
				// the same Java object, because no copy is made here.
				return global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getResultTypes.()Ljava/util/EnumSet;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setResultTypes", "(Ljava/util/EnumSet;)V", "GetSetResultTypes_Ljava_util_EnumSet_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null set is passed to Java as null.
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setResultTypes.(Ljava/util/EnumSet;)V", this, __args);
				// Keeps value alive across setResultTypes, for the same reason as in the Charset
				// setter.
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Marked obsolete. It calls the Java getState method, which is separate from
		/// getConnectionState even though both return ConnectionState.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual unsafe ConnectionState State {
			[global::Android.Runtime.Register ("getState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "GetGetStateHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getState.()Lcom/cognex/dataman/sdk/ConnectionState;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe int Timeout {
			[global::Android.Runtime.Register ("getTimeout", "()I", "GetGetTimeoutHandler")]
			get {
				// Returns the Java int unchanged. This code applies no unit and no range.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getTimeout.()I", this, null);
			}
			[global::Android.Runtime.Register ("setTimeout", "(I)V", "GetSetTimeout_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Any int, including zero or a negative value, is passed through; any check
				// happens on the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setTimeout.(I)V", this, __args);
			}
		}

		public unsafe static string Version {
			// The connector string is empty because a static method cannot be overridden, so there
			// is no handler for Java to call back into.
			[global::Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				// Called through StaticMethods with no instance, so it works before any
				// DataManSystem exists. TransferLocalRef frees the returned string reference.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("connect", "()Z", "GetConnectHandler")]
		public virtual unsafe bool Connect ()
		{
			// Returns the Java boolean unchanged. This wrapper reads nothing else about why a
			// connection attempt failed.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("connect.()Z", this, null);
		}

		[global::Android.Runtime.Register ("connect", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetConnect_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool Connect (string userName, string password)
		{
			// Each NewString yields a local reference, and both are deleted in the finally block
			// whatever connect returns or throws.
			IntPtr native_userName = JNIEnv.NewString (userName);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Argument order must match the JNI signature (String, String): user name at index
				// 0, password at index 1.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userName);
				__args [1] = new JniArgumentValue (native_password);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("connect.(Ljava/lang/String;Ljava/lang/String;)Z", this, __args);
			} finally {
				// Released after the call because Java has already received the values. Deleting
				// them earlier would hand Java invalid references.
				JNIEnv.DeleteLocalRef (native_userName);
				JNIEnv.DeleteLocalRef (native_password);
			}
		}

		/// <summary>
		/// Cached marshal delegate for getCharset. It stays null until GetGetCharsetHandler first
		/// runs.
		/// </summary>
		static Delegate cb_getCharset;

		/// <summary>
		/// The Register attribute on the Charset getter names this method. The runtime calls it
		/// when it registers natives for a managed subclass. It wraps n_GetCharset with
		/// JNINativeWrapper the first time and returns the same cached delegate after that.
		/// </summary>
		static Delegate GetGetCharsetHandler ()
		{
			// The check has no lock. Each later call reuses the delegate stored on the first call.
			if (cb_getCharset == null)
				cb_getCharset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCharset);
			return cb_getCharset;
		}

		/// <summary>
		/// Runs when Java calls getCharset on an object whose managed type overrides Charset.
		/// native__this is wrapped with DoNotTransfer because the reference belongs to the JNI
		/// caller.
		/// </summary>
		static IntPtr n_GetCharset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property reaches the managed override. ToLocalJniHandle gives
			// Java a new local reference to the result, or zero for null.
			return JNIEnv.ToLocalJniHandle (__this.Charset);
		}

		static Delegate cb_setCharset_Ljava_nio_charset_Charset_;

		static Delegate GetSetCharset_Ljava_nio_charset_Charset_Handler ()
		{
			// Built on first use like every handler here. The Action signature (env, this,
			// charset) matches the one-argument JNI method.
			if (cb_setCharset_Ljava_nio_charset_Charset_ == null)
				cb_setCharset_Ljava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCharset_Ljava_nio_charset_Charset_);
			return cb_setCharset_Ljava_nio_charset_Charset_;
		}

		static void n_SetCharset_Ljava_nio_charset_Charset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_charset)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference belongs to the Java caller, so it is not transferred. The !
			// only silences a nullable warning, so a Java null still arrives as null.
			global::Java.Nio.Charset.Charset charset = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_charset, JniHandleOwnership.DoNotTransfer)!;
			__this.Charset = charset;
		}

		static Delegate cb_getConnectionState;

		static Delegate GetGetConnectionStateHandler ()
		{
			// Lazily creates the delegate for n_GetConnectionState and caches it in
			// cb_getConnectionState.
			if (cb_getConnectionState == null)
				cb_getConnectionState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionState);
			return cb_getConnectionState;
		}

		static IntPtr n_GetConnectionState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the ConnectionState that the managed getter
			// produces.
			return JNIEnv.ToLocalJniHandle (__this.ConnectionState);
		}

		static Delegate cb_getDeviceClass;

		static Delegate GetGetDeviceClassHandler ()
		{
			// Same lazy caching as the other handler getters.
			if (cb_getDeviceClass == null)
				cb_getDeviceClass = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceClass);
			return cb_getDeviceClass;
		}

		static IntPtr n_GetDeviceClass (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result crosses back as a local reference that the Java caller owns.
			return JNIEnv.ToLocalJniHandle (__this.DeviceClass);
		}

		static Delegate cb_getExpectReadStringAsResponse;

		static Delegate GetGetExpectReadStringAsResponseHandler ()
		{
			// The delegate type returns bool, so no handle conversion is needed on the way back.
			if (cb_getExpectReadStringAsResponse == null)
				cb_getExpectReadStringAsResponse = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetExpectReadStringAsResponse);
			return cb_getExpectReadStringAsResponse;
		}

		static bool n_GetExpectReadStringAsResponse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to any managed override and returns its bool straight to Java.
			return __this.ExpectReadStringAsResponse;
		}

		static Delegate cb_setExpectReadStringAsResponse_Z;

		static Delegate GetSetExpectReadStringAsResponse_ZHandler ()
		{
			// Cached after the first call like the others.
			if (cb_setExpectReadStringAsResponse_Z == null)
				cb_setExpectReadStringAsResponse_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetExpectReadStringAsResponse_Z);
			return cb_setExpectReadStringAsResponse_Z;
		}

		static void n_SetExpectReadStringAsResponse_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the JNI boolean to the managed setter, which dispatches to an override if
			// one exists.
			__this.ExpectReadStringAsResponse = value;
		}

		static Delegate cb_getExtraHeaderData;

		static Delegate GetGetExtraHeaderDataHandler ()
		{
			// Lazily wraps n_GetExtraHeaderData.
			if (cb_getExtraHeaderData == null)
				cb_getExtraHeaderData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtraHeaderData);
			return cb_getExtraHeaderData;
		}

		static IntPtr n_GetExtraHeaderData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Unlike the object getters, the string is copied into a new Java string by NewString.
			// That local reference becomes the JNI return value.
			return JNIEnv.NewString (__this.ExtraHeaderData);
		}

		static Delegate cb_setExtraHeaderData_Ljava_lang_String_;

		static Delegate GetSetExtraHeaderData_Ljava_lang_String_Handler ()
		{
			// Lazily wraps n_SetExtraHeaderData_Ljava_lang_String_.
			if (cb_setExtraHeaderData_Ljava_lang_String_ == null)
				cb_setExtraHeaderData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExtraHeaderData_Ljava_lang_String_);
			return cb_setExtraHeaderData_Ljava_lang_String_;
		}

		static void n_SetExtraHeaderData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_extraHeaderData)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string without taking over its reference. The ! has no runtime
			// effect, so a Java null reaches the setter as null.
			string? extraHeaderData = JNIEnv.GetString (native_extraHeaderData, JniHandleOwnership.DoNotTransfer)!;
			__this.ExtraHeaderData = extraHeaderData!;
		}

		static Delegate cb_isFlushBufferEnabled;

		static Delegate GetIsFlushBufferEnabledHandler ()
		{
			// Lazily wraps n_IsFlushBufferEnabled.
			if (cb_isFlushBufferEnabled == null)
				cb_isFlushBufferEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFlushBufferEnabled);
			return cb_isFlushBufferEnabled;
		}

		static bool n_IsFlushBufferEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed property value straight to Java.
			return __this.FlushBufferEnabled;
		}

		static Delegate cb_setFlushBufferEnabled_Z;

		static Delegate GetSetFlushBufferEnabled_ZHandler ()
		{
			// Lazily wraps n_SetFlushBufferEnabled_Z.
			if (cb_setFlushBufferEnabled_Z == null)
				cb_setFlushBufferEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFlushBufferEnabled_Z);
			return cb_setFlushBufferEnabled_Z;
		}

		static void n_SetFlushBufferEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The JNI boolean arrives as enabled and is forwarded to the managed property.
			__this.FlushBufferEnabled = enabled;
		}

		static Delegate cb_isConnected;

		static Delegate GetIsConnectedHandler ()
		{
			// Lazily wraps n_IsConnected.
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to any managed override of IsConnected.
			return __this.IsConnected;
		}

		static Delegate cb_isHeartbeatEnabled;

		static Delegate GetIsHeartbeatEnabledHandler ()
		{
			// Lazily wraps n_IsHeartbeatEnabled.
			if (cb_isHeartbeatEnabled == null)
				cb_isHeartbeatEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHeartbeatEnabled);
			return cb_isHeartbeatEnabled;
		}

		static bool n_IsHeartbeatEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed flag straight to Java.
			return __this.IsHeartbeatEnabled;
		}

		static Delegate cb_isLiveImageEnabled;

		static Delegate GetIsLiveImageEnabledHandler ()
		{
			// Lazily wraps n_IsLiveImageEnabled.
			if (cb_isLiveImageEnabled == null)
				cb_isLiveImageEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLiveImageEnabled);
			return cb_isLiveImageEnabled;
		}

		static bool n_IsLiveImageEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed flag straight to Java.
			return __this.IsLiveImageEnabled;
		}

		static Delegate cb_getResultTypes;

		static Delegate GetGetResultTypesHandler ()
		{
			// Lazily wraps n_GetResultTypes.
			if (cb_getResultTypes == null)
				cb_getResultTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultTypes);
			return cb_getResultTypes;
		}

		static IntPtr n_GetResultTypes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java gets a new local reference to the EnumSet returned by the managed getter.
			return JNIEnv.ToLocalJniHandle (__this.ResultTypes);
		}

		static Delegate cb_setResultTypes_Ljava_util_EnumSet_;

		static Delegate GetSetResultTypes_Ljava_util_EnumSet_Handler ()
		{
			// Lazily wraps n_SetResultTypes_Ljava_util_EnumSet_.
			if (cb_setResultTypes_Ljava_util_EnumSet_ == null)
				cb_setResultTypes_Ljava_util_EnumSet_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetResultTypes_Ljava_util_EnumSet_);
			return cb_setResultTypes_Ljava_util_EnumSet_;
		}

		static void n_SetResultTypes_Ljava_util_EnumSet_ (IntPtr jnienv, IntPtr native__this, IntPtr native_resultTypes)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the caller's set without taking its reference. As elsewhere, ! does not turn a
			// Java null into a non-null value.
			global::Java.Util.EnumSet resultTypes = global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (native_resultTypes, JniHandleOwnership.DoNotTransfer)!;
			__this.ResultTypes = resultTypes;
		}

		/// <summary>
		/// Marked obsolete to match the deprecated State property it serves.
		/// </summary>
		[global::System.Obsolete]
		static Delegate cb_getState;

		[global::System.Obsolete]
		static Delegate GetGetStateHandler ()
		{
			// Lazily wraps n_GetState.
			if (cb_getState == null)
				cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
			return cb_getState;
		}

		[global::System.Obsolete]
		static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the obsolete State property, so an override of State is reached here.
			return JNIEnv.ToLocalJniHandle (__this.State);
		}

		static Delegate cb_getTimeout;

		static Delegate GetGetTimeoutHandler ()
		{
			if (cb_getTimeout == null)
				cb_getTimeout = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeout);
			return cb_getTimeout;
		}

		static int n_GetTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed Timeout value to Java unchanged.
			return __this.Timeout;
		}

		static Delegate cb_setTimeout_I;

		static Delegate GetSetTimeout_IHandler ()
		{
			if (cb_setTimeout_I == null)
				cb_setTimeout_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimeout_I);
			return cb_setTimeout_I;
		}

		static void n_SetTimeout_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java int to the managed setter without any check.
			__this.Timeout = timeout;
		}

		static Delegate cb_connect;

		static Delegate GetConnectHandler ()
		{
			// Lazily wraps n_Connect for the no-argument overload only. The two-string overload
			// has its own slot.
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Connect);
			return cb_connect;
		}

		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls Connect() on the managed instance, which reaches an override if the subclass
			// has one, and returns its result to Java.
			return __this.Connect ();
		}

		static Delegate cb_connect_Ljava_lang_String_Ljava_lang_String_;

		static Delegate GetConnect_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Kept separate from cb_connect because JNI tells overloads apart by signature.
			if (cb_connect_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_connect_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Connect_Ljava_lang_String_Ljava_lang_String_);
			return cb_connect_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_Connect_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userName, IntPtr native_password)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both Java strings are copied with DoNotTransfer, leaving their references with the
			// Java caller. A Java null becomes a null C# string despite the ! below.
			string? userName = JNIEnv.GetString (native_userName, JniHandleOwnership.DoNotTransfer);
			string? password = JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			return __this.Connect (userName!, password!);
		}

	}
}

/*
 * Wraps a Java response object so managed code can read its error, payload string, response id and
 * binary data. Each public getter finds the Java method by its name plus signature and converts
 * the result into a managed type, taking over the local reference Java returns. Each n_ method
 * runs the opposite way, letting Java call a managed override, and a matching Get…Handler builds
 * and caches the delegate that is handed to the runtime. All calls go through the shared _members
 * table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk
{
	/// <summary>
	/// DoNotGenerateAcw is set because the Java class already exists, so no Java wrapper class is
	/// produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DmccResponse", DoNotGenerateAcw=true)]
	public class DmccResponse : global::Java.Lang.Object
	{
		/// <summary>
		/// Each delegate is built on first use and then kept for the life of the process.
		/// </summary>
		static Delegate? cb_getError;
		static Delegate? cb_getPayLoad;
		static Delegate? cb_getResponseId;
		static Delegate? cb_getBinaryData;

		/// <summary>
		/// The JNI class handle for the Java type, taken from the shared peer members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares these threshold values with the instance's actual type to tell a
		/// plain wrapper from a managed subclass that overrides members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object. The transfer argument decides
		/// whether this wrapper owns the handle.
		/// </summary>
		protected DmccResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The Register attribute on Error names this getter, and it is used when a managed
		/// subclass overrides the property.
		/// </summary>
		static Delegate GetGetErrorHandler ()
		{
			if (cb_getError == null)
				cb_getError = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetError));
			return cb_getError;
		}

		/// <summary>
		/// Java-to-managed path: reads the managed Error and returns it to Java as a new local JNI
		/// reference, which the caller then owns.
		/// </summary>
		static IntPtr n_GetError (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Error);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getError' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Exception? Error {
			[Register ("getError", "()Ljava/lang/Exception;", "GetGetErrorHandler")]
			get {
				// The lookup key is the Java method name, a dot, and its JNI signature.
				const string __id = "getError.()Ljava/lang/Exception;";
				// Invokes the method virtually, so a Java subclass's override is honored.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// manages it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetPayLoadHandler ()
		{
			if (cb_getPayLoad == null)
				cb_getPayLoad = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPayLoad));
			return cb_getPayLoad;
		}

		static IntPtr n_GetPayLoad (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a new Java string from the managed payload for the Java caller.
			return JNIEnv.NewString (__this.PayLoad);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getPayLoad' and count(parameter)=0]"
		public virtual unsafe string? PayLoad {
			[Register ("getPayLoad", "()Ljava/lang/String;", "GetGetPayLoadHandler")]
			get {
				const string __id = "getPayLoad.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java string into a managed string and releases the local reference
				// in the same call.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetResponseIdHandler ()
		{
			if (cb_getResponseId == null)
				cb_getResponseId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetResponseId));
			return cb_getResponseId;
		}

		static int n_GetResponseId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ResponseId;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getResponseId' and count(parameter)=0]"
		public virtual unsafe int ResponseId {
			[Register ("getResponseId", "()I", "GetGetResponseIdHandler")]
			get {
				const string __id = "getResponseId.()I";
				// "()I" returns a primitive int, so no reference handling is needed.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate GetGetBinaryDataHandler ()
		{
			if (cb_getBinaryData == null)
				cb_getBinaryData = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBinaryData));
			return cb_getBinaryData;
		}

		static IntPtr n_GetBinaryData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a Java byte array from the managed array returned by the override.
			return JNIEnv.NewArray (__this.GetBinaryData ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getBinaryData' and count(parameter)=0]"
		[Register ("getBinaryData", "()[B", "GetGetBinaryDataHandler")]
		public virtual unsafe byte[]? GetBinaryData ()
		{
			const string __id = "getBinaryData.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// "()[B" returns a Java byte array, which is read out as a managed byte array, and the
			// local reference is released.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Shared by every member above for method lookup and for the class handle, and keyed to
		/// the Java class name and this managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DmccResponse", typeof (DmccResponse));
	}
}

/*
 * Wraps a Java OnImageGraphicsArrivedListener for calls from managed code and provides the native
 * entry point for Java calls into a managed listener. The constructor validates the handle and
 * keeps a global reference to its runtime class. OnImageGraphicsArrived uses that reference to
 * find the method, converts the string into a Java string for the duration of the call, and
 * invokes it. The static n_ callback turns the Java string back into a managed one before
 * dispatching.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener", DoNotGenerateAcw = true)]
		internal class IOnImageGraphicsArrivedListenerInvoker : global::Java.Lang.Object, IOnImageGraphicsArrivedListener {

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, valid from the
			/// constructor until Dispose.
			/// </summary>
			IntPtr class_ref;
#pragma warning disable 0169
			static Delegate cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning restore 0169
			/// <summary>
			/// Per-instance method ID cache, which stays zero until the first outgoing call.
			/// </summary>
			IntPtr id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;

			static IntPtr java_class_ref {
				get {
					// Resolves the interface's Java class, against which Validate checks incoming
					// handles.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener> (handle, transfer);
			}

			static IntPtr Validate(IntPtr handle)
			{
				// Fails with InvalidCastException before the base constructor ever takes a handle
				// that does not implement the interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnImageGraphicsArrivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Resetting to zero means a repeated Dispose skips the release.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnImageGraphicsArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference that ends with the native frame. It is
				// kept as a global reference, and the local one is deleted.
				IntPtr __class_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__class_ref);
				JNIEnv.DeleteLocalRef (__class_ref);
			}

			static Delegate GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler ()
			{
				// The delegate is built once and held statically, so it stays reachable for native
				// callers.
				if (cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
					cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);
				return cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			}

			static void n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// GetString copies the Java string into a managed string without taking ownership
				// of the caller's reference. A null Java string stays null despite the !.
				var p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
				__this.OnImageGraphicsArrived (p0, p1, p2);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageGraphicsArrivedListener']/method[@name='onImageGraphicsArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
			public unsafe void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				if (id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == IntPtr.Zero)
					id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onImageGraphicsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V");
				// The managed string must become a Java string object before it can occupy a
				// JValue slot.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// There are three slots for the signature
				// (Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V: an object, an int
				// and a String.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_, __args);
				// Releases the local reference created by NewString once the Java call has
				// returned.
				JNIEnv.DeleteLocalRef (native_p2);
			}

			/// <summary>
			/// Identifies the Java interface this invoker binds to. JniPeerMembers and
			/// java_class_ref derive from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener", typeof (IOnImageGraphicsArrivedListenerInvoker));
		}
	}
}

/*
 * Wraps a Java OnLiveImageArrivedListener so managed code can call it, and supplies the native
 * callback through which Java reaches a managed listener. The constructor validates the handle and
 * keeps a global reference to its runtime class, which Dispose releases. OnLiveImageArrived looks
 * up the Java method once per instance and passes the DataManSystem and the Bitmap through JNI.
 * The static n_ callback maps both incoming handles to managed objects before dispatching.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener", DoNotGenerateAcw = true)]
		internal partial class IOnLiveImageArrivedListenerInvoker : global::Java.Lang.Object, IOnLiveImageArrivedListener {

			/// <summary>
			/// Global reference to the wrapped object's runtime class, kept from construction until
			/// Dispose.
			/// </summary>
			IntPtr class_ref;
#pragma warning disable 0169
			static Delegate cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;
#pragma warning restore 0169
			/// <summary>
			/// Stays zero until the first OnLiveImageArrived call, then holds the cached method ID.
			/// </summary>
			IntPtr id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;

			static IntPtr java_class_ref {
				get {
					// Handle of the interface's own Java class, which Validate uses for the
					// instance check.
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

			public static Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (handle, transfer);
			}

			static IntPtr Validate(IntPtr handle)
			{
				// Throws InvalidCastException for a handle whose object does not implement the
				// interface, before the base constructor takes it.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnLiveImageArrivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field makes a later Dispose skip the delete instead of releasing the
				// reference again.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnLiveImageArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local reference from GetObjectClass is valid only in the current native
				// frame, so it is turned into a global reference and the local one is freed.
				IntPtr __class_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__class_ref);
				JNIEnv.DeleteLocalRef (__class_ref);
			}

			static Delegate GetOnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_Handler ()
			{
				// The delegate is created once and stored statically, keeping it reachable while
				// native code may still call it.
				if (cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ == null)
					cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_);
				return cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;
			}

			static void n_OnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer leaves both references owned by the Java caller. The ! only
				// affects nullable analysis, so a null argument reaches the listener as null.
				var p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				__this.OnLiveImageArrived (p0, p1);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnLiveImageArrivedListener']/method[@name='onLiveImageArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='android.graphics.Bitmap']]"
			public unsafe void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)
			{
				if (id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ == IntPtr.Zero)
					id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "onLiveImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Landroid/graphics/Bitmap;)V");
				// There are two slots for the signature
				// (Lcom/cognex/dataman/sdk/DataManSystem;Landroid/graphics/Bitmap;)V: an object
				// and a Bitmap, with no int between them, unlike the image-arrived call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_, __args);
			}

		}
	}
}

/*
 * Wraps a Java OnImageArrivedListener for calls from managed code and supplies the native entry
 * point for Java calls into a managed listener. The constructor validates the handle and takes a
 * global reference to its runtime class. OnImageArrived uses that reference to look up the method
 * once per instance and then passes three arguments through JNI. The static n_ callback converts
 * the incoming handles back to managed objects and dispatches the call. Dispose frees the class
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener", DoNotGenerateAcw = true)]
		internal class IOnImageArrivedListenerInvoker : global::Java.Lang.Object, IOnImageArrivedListener {

			/// <summary>
			/// Global reference to the wrapped object's runtime class, held from the constructor
			/// until Dispose.
			/// </summary>
			IntPtr class_ref;
#pragma warning disable 0169
			static Delegate cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
#pragma warning restore 0169
			/// <summary>
			/// Caches the method ID per instance and stays zero until the first OnImageArrived
			/// call.
			/// </summary>
			IntPtr id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;

			static IntPtr java_class_ref {
				get {
					// Resolves the interface's own Java class from _members, which is what
					// Validate tests against.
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

			public static Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener> (handle, transfer);
			}

			static IntPtr Validate(IntPtr handle)
			{
				// The type check runs before the base constructor, so a wrong handle fails with
				// InvalidCastException instead of being wrapped.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnImageArrivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Clearing the field makes a second Dispose skip DeleteGlobalRef.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnImageArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference from GetObjectClass would die with the current native
				// frame. It is copied to a global reference and then released.
				IntPtr __class_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__class_ref);
				JNIEnv.DeleteLocalRef (__class_ref);
			}

			static Delegate GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler ()
			{
				// The delegate is created once and stored statically, so it remains reachable
				// while native code may invoke it.
				if (cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ == null)
					cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_);
				return cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
			}

			static void n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer is used because the Java caller keeps ownership of these
				// references. The int p1 needs no conversion, and the ! does not stop a null
				// argument from passing through.
				var p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p2, JniHandleOwnership.DoNotTransfer)!;
				__this.OnImageArrived (p0, p1, p2);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnImageArrivedListener']/method[@name='onImageArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Bitmap']]"
			public unsafe void OnImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2)
			{
				if (id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ == IntPtr.Zero)
					id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "onImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V");
				// The three slots match the signature
				// (Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V: an object,
				// an int, a Bitmap, and a void return.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_, __args);
			}

			/// <summary>
			/// Names the Java interface this invoker binds to. JniPeerMembers and java_class_ref
			/// both come from this value.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener", typeof (IOnImageArrivedListenerInvoker));
		}
	}
}

/*
 * Lets managed code call a Java OnHeartbeatResponseMissedListener and lets Java call into a
 * managed one. The constructor checks the handle's type and holds its runtime class through a
 * global reference, which method-ID lookups use and Dispose releases. OnHeartbeatResponseMissed
 * sends calls out to Java, while the static n_ callback receives Java's calls and dispatches them
 * to the managed object.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener", DoNotGenerateAcw = true)]
		internal class IOnHeartbeatResponseMissedListenerInvoker : global::Java.Lang.Object, IOnHeartbeatResponseMissedListener {

			/// <summary>
			/// This is a global reference to the wrapped object's runtime class. It is nonzero from
			/// construction until Dispose.
			/// </summary>
			IntPtr class_ref;
#pragma warning disable 0169
			static Delegate cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;
#pragma warning restore 0169
			/// <summary>
			/// Per-instance cache of the Java method ID, which stays zero until the first outgoing
			/// call.
			/// </summary>
			IntPtr id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;

			static IntPtr java_class_ref {
				get {
					// This is the handle of the interface class itself and is used by Validate. It
					// differs from class_ref, which is the concrete runtime class.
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

			public static Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener> (handle, transfer);
			}

			static IntPtr Validate(IntPtr handle)
			{
				// Rejects a handle whose Java object does not implement the interface, before the
				// base constructor takes ownership of it.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnHeartbeatResponseMissedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing after the delete makes a repeated Dispose skip the release instead of
				// freeing the same global reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnHeartbeatResponseMissedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current
				// native frame. It is promoted to a global reference so later calls can use it,
				// and the local one is freed.
				IntPtr __class_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__class_ref);
				JNIEnv.DeleteLocalRef (__class_ref);
			}

			static Delegate GetOnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				// The delegate is built once and kept in a static field, which keeps it reachable
				// while native code holds it.
				if (cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			static void n_OnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used because the references stay owned by the Java caller. The
				// ! only silences nullable warnings, so a null argument still arrives as null.
				var __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnHeartbeatResponseMissed (p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnHeartbeatResponseMissedListener']/method[@name='onHeartbeatResponseMissed' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			public unsafe void OnHeartbeatResponseMissed (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				if (id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
					id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onHeartbeatResponseMissed", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
				// There is one JValue slot per JNI parameter: the signature
				// (Lcom/cognex/dataman/sdk/DataManSystem;)V takes one object and returns void.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			}

			/// <summary>
			/// Binds this invoker to the Java interface name. Both java_class_ref and
			/// JniPeerMembers read from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener", typeof (IOnHeartbeatResponseMissedListenerInvoker));
		}
	}
}

/*
 * Wraps a Java OnDisconnectedListener so managed code can call it, and supplies the static native
 * callback through which Java reaches a managed listener's OnDisconnected. Outgoing calls look up
 * the Java method and invoke it through JNI. Incoming calls turn JNI handles into managed objects
 * and dispatch to them.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		internal partial class IOnDisconnectedListenerInvoker : global::Java.Lang.Object, IOnDisconnectedListener {

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener", typeof (IOnDisconnectedListenerInvoker));

			static Delegate GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				// The delegate is created once and held in a static field, so it stays reachable
				// for as long as native code may call it.
				if (cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			static void n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used because both references stay owned by the Java caller. The
				// ! only silences nullable warnings, so a null Java argument still arrives as
				// null.
				var __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDisconnected (p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnDisconnectedListener']/method[@name='onDisconnected' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			public unsafe void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				// The method ID is resolved from the object's class on the first call and cached
				// in the instance for later calls.
				if (id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
					id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			}

		}
	}
}

/*
 * Bridges the Java disconnect listener to a managed EventHandler. The constructor creates a
 * matching Java peer object. When Java calls OnDisconnected on it, the call is forwarded to
 * Handler with the stored sender and a new DisconnectedEventArgs.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute ("mono/com/cognex/dataman/sdk/DataManSystem_OnDisconnectedListenerImplementor")]
		internal sealed class IOnDisconnectedListenerImplementor : global::Java.Lang.Object, IOnDisconnectedListener {

			object sender;

			public IOnDisconnectedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnDisconnectedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Kept so that subscribers see this object, not the listener, as the event sender.
				this.sender = sender;
			}

			public EventHandler<Com.Cognex.Dataman.Sdk.DataManSystem.DisconnectedEventArgs> Handler;

#pragma warning disable 0169
			public void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				// Reading Handler once into a local means a handler removed between the check and
				// the call cannot cause a null invocation. With no handler attached, the callback
				// does nothing.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DisconnectedEventArgs (p0));
			}
#pragma warning restore 0169

			internal static bool __IsEmpty (IOnDisconnectedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}

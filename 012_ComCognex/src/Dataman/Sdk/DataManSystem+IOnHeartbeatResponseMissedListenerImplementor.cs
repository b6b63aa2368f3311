/*
 * Turns Java heartbeat-response-missed callbacks into a managed event. The constructor creates the
 * registered Java peer and stores the sender. Each OnHeartbeatResponseMissed call from Java raises
 * Handler with that sender and a new HeartbeatResponseMissedEventArgs.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute ("mono/com/cognex/dataman/sdk/DataManSystem_OnHeartbeatResponseMissedListenerImplementor")]
		internal sealed class IOnHeartbeatResponseMissedListenerImplementor : global::Java.Lang.Object, IOnHeartbeatResponseMissedListener {

			object sender;

			public IOnHeartbeatResponseMissedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnHeartbeatResponseMissedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Subscribers receive this stored object as the sender, not the listener itself.
				this.sender = sender;
			}

			public EventHandler<Com.Cognex.Dataman.Sdk.DataManSystem.HeartbeatResponseMissedEventArgs> Handler;

#pragma warning disable 0169
			public void OnHeartbeatResponseMissed (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				var __h = Handler;
				// Reading Handler once into a local means removing the last handler concurrently
				// cannot make the invocation hit null. If no handler is attached, the call is
				// dropped silently.
				if (__h != null)
					__h (sender, new HeartbeatResponseMissedEventArgs (p0));
			}
#pragma warning restore 0169

			internal static bool __IsEmpty (IOnHeartbeatResponseMissedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}

/*
 * Turns Java image-graphics callbacks into a managed event. The constructor creates the registered
 * Java peer and keeps the sender. Each OnImageGraphicsArrived call from Java wraps its object, int
 * and string arguments in ImageGraphicsArrivedEventArgs and raises Handler with that sender.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageGraphicsArrivedListenerImplementor")]
		internal sealed class IOnImageGraphicsArrivedListenerImplementor : global::Java.Lang.Object, IOnImageGraphicsArrivedListener {

			object sender;

			public IOnImageGraphicsArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageGraphicsArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Subscribers see this stored object as the sender.
				this.sender = sender;
			}

			public EventHandler<Com.Cognex.Dataman.Sdk.DataManSystem.ImageGraphicsArrivedEventArgs> Handler;

#pragma warning disable 0169
			public void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				var __h = Handler;
				// Copying Handler first means a handler removed concurrently cannot make the call
				// hit null. If no handler is attached, the callback has no effect.
				if (__h != null)
					__h (sender, new ImageGraphicsArrivedEventArgs (p0, p1, p2));
			}
#pragma warning restore 0169

			internal static bool __IsEmpty (IOnImageGraphicsArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}

/*
 * Turns Java image-arrival callbacks into a managed event. The constructor creates the registered
 * Java peer and remembers the sender. Each OnImageArrived call from Java packs its three arguments
 * into ImageArrivedEventArgs and raises Handler with that sender.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	partial class DataManSystem
	{
		[global::Android.Runtime.RegisterAttribute ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageArrivedListenerImplementor")]
		internal sealed class IOnImageArrivedListenerImplementor : global::Java.Lang.Object, IOnImageArrivedListener {

			object sender;

			public IOnImageArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// This stored object is what subscribers receive as the sender.
				this.sender = sender;
			}

			public EventHandler<Com.Cognex.Dataman.Sdk.DataManSystem.ImageArrivedEventArgs> Handler;

#pragma warning disable 0169
			public void OnImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2)
			{
				var __h = Handler;
				// The local copy of Handler guards against the last handler being removed between
				// the null check and the call. With no handler attached, the image callback is
				// ignored.
				if (__h != null)
					__h (sender, new ImageArrivedEventArgs (p0, p1, p2));
			}
#pragma warning restore 0169

			internal static bool __IsEmpty (IOnImageArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}

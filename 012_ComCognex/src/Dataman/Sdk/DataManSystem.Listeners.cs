using System;
using Android.Runtime;
using Android.OS;
using Java.Interop;
using Java.Lang;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem : Java.Lang.Object
	{
		/// <summary>
		/// Connector named in the third argument of the Register attribute below. The runtime asks
		/// for it when a managed subclass overrides SetOnImageArrivedListener, so that Java calls
		/// to setOnImageArrivedListener are routed into the override.
		/// </summary>
		static Delegate GetSetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_Handler()
		{
			// The wrapped delegate is built once and cached in a static field, so every later
			// lookup returns the same instance. JNINativeWrapper.CreateDelegate adds exception
			// handling around the callback so a managed exception does not unwind through native
			// frames.
			if (cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ == null)
				cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_));
			// Returning the cached instance keeps the delegate reachable; a collected delegate
			// would leave Java holding a dead function pointer.
			return cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_;
		}

		/// <summary>
		/// Native entry point with the JNI calling shape: environment pointer, the Java receiver,
		/// and the one argument of setOnImageArrivedListener. Its three-pointer, void-returning
		/// signature is why it fits the delegate type used in the connector above.
		/// </summary>
		static void n_SetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// DoNotTransfer leaves ownership of the incoming local reference with the JNI caller,
			// so the wrapper does not delete a reference it never owned.
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null native_listener becomes a null managed listener, which the setter then
			// forwards as IntPtr.Zero, clearing the listener on the Java side.
			var listener = Java.Lang.Object.GetObject<IOnImageArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a managed override runs even when the call began in Java.
			__this.SetOnImageArrivedListener(listener);
		}

		/// <summary>
		/// Maps this method to the Java method setOnImageArrivedListener. The descriptor says it
		/// takes one DataManSystem$OnImageArrivedListener object and returns void.
		/// </summary>
		[Register("setOnImageArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener;)V", "GetSetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_Handler")]
		public virtual unsafe void SetOnImageArrivedListener(IOnImageArrivedListener listener)
		{
			// One slot matches the single parameter in the JNI descriptor. Stack allocation avoids
			// a heap array on each call and is why the method is marked unsafe.
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			// Null is passed to Java as a zero handle rather than dereferenced; otherwise the
			// listener's existing JNI handle is passed as is.
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			// The lookup key is the Java name and descriptor joined by a dot. It must match the
			// Register attribute exactly, or the member lookup will not find the method.
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnImageArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener;)V", this, __args);
			// Keeps the managed listener alive until the Java call returns; without it the wrapper
			// could be collected after its Handle was read, leaving Java with a stale reference.
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Same connector pattern for the graphics listener, caching its own delegate in a separate
		/// static field.
		/// </summary>
		static Delegate GetSetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_Handler()
		{
			if (cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ == null)
				cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_));
			return cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_;
		}

		/// <summary>
		/// Rebuilds the receiver and graphics listener from JNI handles, then calls the virtual
		/// setter.
		/// </summary>
		static void n_SetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnImageGraphicsArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnImageGraphicsArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnImageGraphicsArrivedListener, taking an
		/// OnImageGraphicsArrivedListener and returning void.
		/// </summary>
		[Register("setOnImageGraphicsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener;)V", "GetSetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_Handler")]
		public virtual unsafe void SetOnImageGraphicsArrivedListener(IOnImageGraphicsArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			// Same argument packing as the image setter; only the method key differs.
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnImageGraphicsArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the off-protocol byte listener setter, built on first request and then
		/// reused.
		/// </summary>
		static Delegate GetSetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_Handler()
		{
			if (cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ == null)
				cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_));
			return cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_;
		}

		/// <summary>
		/// Callback path from Java into the virtual SetOnOffProtocolByteReceivedListener.
		/// </summary>
		static void n_SetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnOffProtocolByteReceivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnOffProtocolByteReceivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnOffProtocolByteReceivedListener, taking an
		/// OnOffProtocolByteReceivedListener and returning void.
		/// </summary>
		[Register("setOnOffProtocolByteReceivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener;)V", "GetSetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_Handler")]
		public virtual unsafe void SetOnOffProtocolByteReceivedListener(IOnOffProtocolByteReceivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnOffProtocolByteReceivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener;)V", this, __args);
			// Holds the listener alive across the JNI call, as in the other setters.
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the read string listener setter, cached after first use.
		/// </summary>
		static Delegate GetSetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_Handler()
		{
			if (cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ == null)
				cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_));
			return cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the read string setter and forwards to the virtual method.
		/// </summary>
		static void n_SetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnReadStringArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnReadStringArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnReadStringArrivedListener, taking an OnReadStringArrivedListener
		/// and returning void.
		/// </summary>
		[Register("setOnReadStringArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener;)V", "GetSetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_Handler")]
		public virtual unsafe void SetOnReadStringArrivedListener(IOnReadStringArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnReadStringArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the status event listener setter.
		/// </summary>
		static Delegate GetSetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_Handler()
		{
			if (cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ == null)
				cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_));
			return cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the status event setter and forwards to the virtual method.
		/// </summary>
		static void n_SetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnStatusEventArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnStatusEventArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnStatusEventArrivedListener, taking an
		/// OnStatusEventArrivedListener and returning void.
		/// </summary>
		[Register("setOnStatusEventArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener;)V", "GetSetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_Handler")]
		public virtual unsafe void SetOnStatusEventArrivedListener(IOnStatusEventArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnStatusEventArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the offline listener setter.
		/// </summary>
		static Delegate GetSetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_Handler()
		{
			if (cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ == null)
				cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_));
			return cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the offline setter and forwards to the virtual method.
		/// </summary>
		static void n_SetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnSystemWentOfflineListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnSystemWentOfflineListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnSystemWentOfflineListener; passing null sends a zero handle.
		/// </summary>
		[Register("setOnSystemWentOfflineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener;)V", "GetSetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_Handler")]
		public virtual unsafe void SetOnSystemWentOfflineListener(IOnSystemWentOfflineListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnSystemWentOfflineListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the online listener setter.
		/// </summary>
		static Delegate GetSetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_Handler()
		{
			if (cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ == null)
				cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_));
			return cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the online setter and forwards to the virtual method.
		/// </summary>
		static void n_SetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnSystemWentOnlineListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnSystemWentOnlineListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnSystemWentOnlineListener, taking an OnSystemWentOnlineListener
		/// and returning void.
		/// </summary>
		[Register("setOnSystemWentOnlineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener;)V", "GetSetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_Handler")]
		public virtual unsafe void SetOnSystemWentOnlineListener(IOnSystemWentOnlineListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnSystemWentOnlineListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the training result listener setter.
		/// </summary>
		static Delegate GetSetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_Handler()
		{
			if (cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ == null)
				cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_));
			return cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the training result setter and forwards to the virtual
		/// method.
		/// </summary>
		static void n_SetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnTrainingResultArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnTrainingResultArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnTrainingResultArrivedListener, taking an
		/// OnTrainingResultArrivedListener and returning void.
		/// </summary>
		[Register("setOnTrainingResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener;)V", "GetSetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_Handler")]
		public virtual unsafe void SetOnTrainingResultArrivedListener(IOnTrainingResultArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnTrainingResultArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the XML result listener setter.
		/// </summary>
		static Delegate GetSetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_Handler()
		{
			if (cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ == null)
				cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_));
			return cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the XML result setter and forwards to the virtual method.
		/// </summary>
		static void n_SetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnXmlResultArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnXmlResultArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnXmlResultArrivedListener, taking an OnXmlResultArrivedListener
		/// and returning void.
		/// </summary>
		[Register("setOnXmlResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener;)V", "GetSetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_Handler")]
		public virtual unsafe void SetOnXmlResultArrivedListener(IOnXmlResultArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnXmlResultArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// Connector for the XML statistics listener setter, the last of the cached connectors
		/// here.
		/// </summary>
		static Delegate GetSetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_Handler()
		{
			if (cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ == null)
				cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_));
			return cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_;
		}

		/// <summary>
		/// Converts the JNI handles for the XML statistics setter and forwards to the virtual
		/// method.
		/// </summary>
		static void n_SetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<DataManSystem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<IOnXmlStatisticsArrivedListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnXmlStatisticsArrivedListener(listener);
		}

		/// <summary>
		/// Binds to the Java setOnXmlStatisticsArrivedListener, taking an
		/// OnXmlStatisticsArrivedListener and returning void.
		/// </summary>
		[Register("setOnXmlStatisticsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener;)V", "GetSetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_Handler")]
		public virtual unsafe void SetOnXmlStatisticsArrivedListener(IOnXmlStatisticsArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod("setOnXmlStatisticsArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener;)V", this, __args);
			GC.KeepAlive(listener);
		}

		/// <summary>
		/// .NET event over the Java connected listener. Handlers are kept on one shared implementor
		/// object rather than one Java listener per handler.
		/// </summary>
		public event EventHandler<ConnectedEventArgs> Connected
		{
			// If the weak reference holds no live implementor, EventHelper creates one with the
			// factory, installs it through SetOnConnectedListener and stores it. It then adds this
			// handler to the implementor.
			add
			{
				EventHelper.AddEventHandler<IOnConnectedListener, IOnConnectedListenerImplementor>(
					ref weak_implementor_SetOnConnectedListener,
					__CreateIOnConnectedListenerImplementor,
					SetOnConnectedListener,
					__h => __h.Handler += value);
			}
			// Removal goes through the same weak reference, so it affects the implementor that add
			// installed.
			remove
			{
				// After the handler is removed, the __IsEmpty check decides whether any handlers
				// remain. When none do, SetOnConnectedListener(null) detaches the Java listener.
				EventHelper.RemoveEventHandler<IOnConnectedListener, IOnConnectedListenerImplementor>(
					ref weak_implementor_SetOnConnectedListener,
					IOnConnectedListenerImplementor.__IsEmpty,
					__v => SetOnConnectedListener(null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory passed to EventHelper. Passing this gives the implementor its sender, and it is
		/// called only when no live implementor is stored.
		/// </summary>
		IOnConnectedListenerImplementor __CreateIOnConnectedListenerImplementor()
		{
			return new IOnConnectedListenerImplementor(this);
		}

		/// <summary>
		/// Event over the binary data transfer progress listener, with the same add and remove
		/// rules as Connected.
		/// </summary>
		public event EventHandler<BinaryDataTransferProgressEventArgs> BinaryDataTransferProgress
		{
			add
			{
				// On first add, creates the progress implementor and installs it through
				// SetOnBinaryDataTransferProgressListener before adding the handler.
				EventHelper.AddEventHandler<IOnBinaryDataTransferProgressListener, IOnBinaryDataTransferProgressListenerImplementor>(
					ref weak_implementor_SetOnBinaryDataTransferProgressListener,
					__CreateIOnBinaryDataTransferProgressListenerImplementor,
					SetOnBinaryDataTransferProgressListener,
					__h => __h.Handler += value);
			}
			remove
			{
				// When removal leaves the implementor empty,
				// SetOnBinaryDataTransferProgressListener(null) clears the Java listener.
				EventHelper.RemoveEventHandler<IOnBinaryDataTransferProgressListener, IOnBinaryDataTransferProgressListenerImplementor>(
					ref weak_implementor_SetOnBinaryDataTransferProgressListener,
					IOnBinaryDataTransferProgressListenerImplementor.__IsEmpty,
					__v => SetOnBinaryDataTransferProgressListener(null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the progress implementor, tied to this instance.
		/// </summary>
		IOnBinaryDataTransferProgressListenerImplementor __CreateIOnBinaryDataTransferProgressListenerImplementor()
		{
			return new IOnBinaryDataTransferProgressListenerImplementor(this);
		}

		/// <summary>
		/// Event over the code quality data listener, following the same add and remove rules.
		/// </summary>
		public event EventHandler<CodeQualityDataArrivedEventArgs> CodeQualityDataArrived
		{
			add
			{
				// First add creates the code quality implementor and installs it through
				// SetOnCodeQualityDataArrivedListener.
				EventHelper.AddEventHandler<IOnCodeQualityDataArrivedListener, IOnCodeQualityDataArrivedListenerImplementor>(
					ref weak_implementor_SetOnCodeQualityDataArrivedListener,
					__CreateIOnCodeQualityDataArrivedListenerImplementor,
					SetOnCodeQualityDataArrivedListener,
					__h => __h.Handler += value);
			}
			remove
			{
				// Once no handlers remain, the listener is cleared by passing null to
				// SetOnCodeQualityDataArrivedListener.
				EventHelper.RemoveEventHandler<IOnCodeQualityDataArrivedListener, IOnCodeQualityDataArrivedListenerImplementor>(
					ref weak_implementor_SetOnCodeQualityDataArrivedListener,
					IOnCodeQualityDataArrivedListenerImplementor.__IsEmpty,
					__v => SetOnCodeQualityDataArrivedListener(null),
					__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the code quality implementor, used only when the weak reference has no live
		/// target.
		/// </summary>
		IOnCodeQualityDataArrivedListenerImplementor __CreateIOnCodeQualityDataArrivedListenerImplementor()
		{
			return new IOnCodeQualityDataArrivedListenerImplementor(this);
		}
	}
}

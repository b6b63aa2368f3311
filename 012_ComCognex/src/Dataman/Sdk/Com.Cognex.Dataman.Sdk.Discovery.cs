/*
 * Exposes two Java device-discovery classes and one Java callback interface to .NET through JNI,
 * so managed code can create the Java objects, call their methods and receive their callbacks.
 * Each managed call packs its arguments into JNI argument values and forwards them, keyed by
 * method name plus signature, to a per-class cache of Java method IDs; results are wrapped back
 * into managed objects. In the other direction, static delegates created on first request let Java
 * calls reach the matching managed override or a managed listener implementation. An
 * EthernetDiscoverer is built from a network interface or a Context together with a listener whose
 * callback receives each detected device, and it can then be configured, started and stopped.
 * Apart from its constructor, UsbDiscoverer only offers static queries that take a Context.
 */
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;
using System;

namespace Com.Cognex.Dataman.Sdk {
  namespace Discovery {

    #region Class EthernetDiscoverer

    /// <summary>
    /// Managed peer of a Java class: each instance holds a JNI handle to one Java object, and every
    /// public member below forwards to the Java method of the same name. DoNotGenerateAcw means no
    /// Java wrapper class is produced for this type, because the Java class already exists.
    /// </summary>
    [global::Android.Runtime.Register ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer", DoNotGenerateAcw=true)]
    public class EthernetDiscoverer : global::Java.Lang.Object {
      /// <summary>
      /// Shared by all instances. It resolves the Java class once and caches method IDs under keys
      /// such as "sendIdentifier.()V", so each Java method is looked up only on its first use.
      /// </summary>
      static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer", typeof (EthernetDiscoverer));

      /// <summary>
      /// Raw JNI handle of the Java class, for other types in this assembly that need the class
      /// rather than an instance.
      /// </summary>
      internal static IntPtr class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      /// <summary>
      /// ThresholdClass and ThresholdType name the Java class and the managed type of this binding
      /// level. The Java.Lang.Object base compares them with the runtime type to decide between
      /// virtual and non-virtual Java calls.
      /// </summary>
      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }
      /// <summary>
      /// Used by the runtime to wrap a Java object that already exists. The transfer argument says
      /// whether this peer takes over the given reference or leaves it with the caller.
      /// </summary>
      protected EthernetDiscoverer (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Cached delegate for Java-to-managed calls of getDeviceFilter. The Register attribute on
    /// DeviceFilter names GetGetDeviceFilterHandler, and the runtime finds it by that name rather
    /// than through a direct call.
    /// </summary>
    static Delegate cb_getDeviceFilter;
#pragma warning disable 0169
    /// <summary>
    /// Creates the JNI-callable delegate on the first request and returns the same one afterwards.
    /// JNINativeWrapper wraps it with the runtime's handling for calls that arrive from Java.
    /// </summary>
    static Delegate GetGetDeviceFilterHandler ()
    {
        if (cb_getDeviceFilter == null)
            cb_getDeviceFilter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceFilter);
        return cb_getDeviceFilter;
    }

    /// <summary>
    /// Entry point when Java calls getDeviceFilter on an object whose managed peer overrides
    /// DeviceFilter. It finds that peer and returns its managed property value as the Java int
    /// result.
    /// </summary>
    static int n_GetDeviceFilter (IntPtr jnienv, IntPtr native__this)
    {
        // DoNotTransfer is used because native__this belongs to the JNI call frame, so the peer
        // must neither take ownership of it nor release it.
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        return __this.DeviceFilter;
    }
#pragma warning restore 0169

    /// <summary>
    /// Follows the same pattern as the getter handler above, here for setDeviceFilter with one int
    /// argument (descriptor (I)V).
    /// </summary>
    static Delegate cb_setDeviceFilter_I;
#pragma warning disable 0169
    static Delegate GetSetDeviceFilter_IHandler ()
    {
        if (cb_setDeviceFilter_I == null)
            cb_setDeviceFilter_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDeviceFilter_I);
        return cb_setDeviceFilter_I;
    }

    /// <summary>
    /// Passes the int from Java through unchanged to the managed setter, which may be overridden.
    /// </summary>
    static void n_SetDeviceFilter_I (IntPtr jnienv, IntPtr native__this, int deviceFilter)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.DeviceFilter = deviceFilter;
    }
#pragma warning restore 0169

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/constructor[@name='EthernetDiscoverer' and count(parameter)=3 and parameter[1][@type='java.net.NetworkInterface'] and parameter[2][@type='android.os.Handler'] and parameter[3][@type='com.cognex.dataman.sdk.discovery.EthernetDiscoverer.OnDataManDeviceDetectedListener']]"
    [Register (".ctor", "(Ljava/net/NetworkInterface;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)V", "")]
    public unsafe EthernetDiscoverer (global::Java.Net.NetworkInterface ni, global::Android.OS.Handler handler, global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener listener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // The handle is non-zero when this constructor runs for a Java object that was created
        // first on the Java side and is only now getting its managed peer. In that case no second
        // Java object may be created.
        if (Handle != IntPtr.Zero)
            return;

        // JNI descriptor with three object parameters (NetworkInterface, Handler, listener) and V
        // for a void return. It must match the Java constructor exactly, or the lookup fails at
        // run time.
        const string __id = "(Ljava/net/NetworkInterface;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)V";
        // The arguments live on the stack only for this call. Each JniArgumentValue holds the raw
        // JNI reference of a wrapper, not the wrapper itself.
        JniArgumentValue* __args = stackalloc JniArgumentValue [3];
        __args [0] = new JniArgumentValue (ni);
        __args [1] = new JniArgumentValue (handler);
        __args [2] = new JniArgumentValue (listener);
        // Creation is split in two steps: StartCreateInstance yields the new Java object for this
        // runtime type, and FinishCreateInstance runs the constructor. For a managed subclass, the
        // handle is therefore bound before the Java constructor body can call back into overrides.
        var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
        // With TransferLocalRef the peer takes the local reference returned by creation and
        // replaces it with its own reference, so the local one is not leaked.
        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
        // The argument array holds only raw handles, so the wrappers must stay reachable until the
        // Java constructor returns. Otherwise the collector could finalize one of them and release
        // its Java reference in the middle of the call.
        GC.KeepAlive (ni);
        GC.KeepAlive (handler);
        GC.KeepAlive (listener);
    }


    /// <summary>
    /// The handler groups from here on repeat the getter's pattern for sendIdentifier, setLogger,
    /// both startDeviceDiscovery overloads and stopDeviceDiscovery. Each one resolves the managed
    /// peer and calls the managed virtual method.
    /// </summary>
    static Delegate cb_sendIdentifier;
#pragma warning disable 0169
    static Delegate GetSendIdentifierHandler ()
    {
        if (cb_sendIdentifier == null)
            cb_sendIdentifier = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendIdentifier);
        return cb_sendIdentifier;
    }

    static void n_SendIdentifier (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.SendIdentifier ();
    }
#pragma warning restore 0169

    static Delegate cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
#pragma warning disable 0169
    static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler ()
    {
        if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
            cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogger_Lcom_cognex_dataman_sdk_Logger_);
        return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
    }

    /// <summary>
    /// Both handles come from the JNI frame, so neither peer takes ownership. The logger handle is
    /// presented as the managed ILogger interface before the call.
    /// </summary>
    static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_logger)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        global::Com.Cognex.Dataman.Sdk.ILogger logger = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ILogger> (native_logger, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.SetLogger (logger);
    }
#pragma warning restore 0169

    static Delegate cb_startDeviceDiscovery;
#pragma warning disable 0169
    static Delegate GetStartDeviceDiscoveryHandler ()
    {
        if (cb_startDeviceDiscovery == null)
            cb_startDeviceDiscovery = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartDeviceDiscovery);
        return cb_startDeviceDiscovery;
    }

    static void n_StartDeviceDiscovery (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.StartDeviceDiscovery ();
    }
#pragma warning restore 0169

    /// <summary>
    /// The Java boolean arrives as a .NET bool. The descriptor (Z)V means one boolean parameter and
    /// no result.
    /// </summary>
    static Delegate cb_startDeviceDiscovery_Z;
#pragma warning disable 0169
    static Delegate GetStartDeviceDiscovery_ZHandler ()
    {
        if (cb_startDeviceDiscovery_Z == null)
            cb_startDeviceDiscovery_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_StartDeviceDiscovery_Z);
        return cb_startDeviceDiscovery_Z;
    }

    static void n_StartDeviceDiscovery_Z (IntPtr jnienv, IntPtr native__this, bool treatBootupAsHello)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.StartDeviceDiscovery (treatBootupAsHello);
    }
#pragma warning restore 0169

    static Delegate cb_stopDeviceDiscovery;
#pragma warning disable 0169
    static Delegate GetStopDeviceDiscoveryHandler ()
    {
        if (cb_stopDeviceDiscovery == null)
            cb_stopDeviceDiscovery = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopDeviceDiscovery);
        return cb_stopDeviceDiscovery;
    }

    static void n_StopDeviceDiscovery (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.StopDeviceDiscovery ();
    }
#pragma warning restore 0169

    /// <summary>
    /// Int property backed by the Java getter and setter. The value passes through unchanged, so
    /// any meaning of its bits is decided on the Java side.
    /// </summary>
    public virtual unsafe int DeviceFilter {
      // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='getDeviceFilter' and count(parameter)=0]"
      [Register ("getDeviceFilter", "()I", "GetGetDeviceFilterHandler")]
      get {
        const string __id = "getDeviceFilter.()I";
		try {
            // The call is virtual unless the runtime type is a managed subclass, in which case it
            // goes non-virtually to this Java class, so an override that calls base does not loop
            // back into itself. Null stands for an empty argument list.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            return __rm;
        } finally {
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='setDeviceFilter' and count(parameter)=1 and parameter[1][@type='int']]"
      [Register ("setDeviceFilter", "(I)V", "GetSetDeviceFilter_IHandler")]
      set {
        // (I)V means one int parameter and no result.
        const string __id = "setDeviceFilter.(I)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (value);
        try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
        }
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='sendIdentifier' and count(parameter)=0]"
    [Register ("sendIdentifier", "()V", "GetSendIdentifierHandler")]
    public virtual unsafe void SendIdentifier ()
    {
        const string __id = "sendIdentifier.()V";
		try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        } finally {
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='setLogger' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.Logger']]"
    [Register ("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")]
    public virtual unsafe void SetLogger (global::Com.Cognex.Dataman.Sdk.ILogger logger)
    {
        // The descriptor names the Java Logger type, while the managed parameter is the ILogger
        // interface bound to it.
        const string __id = "setLogger.(Lcom/cognex/dataman/sdk/Logger;)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (logger);
        try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
        // Keeps the logger wrapper reachable until the Java call returns, for the same reason as
        // in the constructor.
        GC.KeepAlive (logger);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='startDeviceDiscovery' and count(parameter)=0]"
    [Register ("startDeviceDiscovery", "()V", "GetStartDeviceDiscoveryHandler")]
    public virtual unsafe void StartDeviceDiscovery ()
    {
        const string __id = "startDeviceDiscovery.()V";
		try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        } finally {
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='startDeviceDiscovery' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("startDeviceDiscovery", "(Z)V", "GetStartDeviceDiscovery_ZHandler")]
    public virtual unsafe void StartDeviceDiscovery (bool treatBootupAsHello)
    {
        // This overload has its own cache key because the descriptor tells the two apart:
        // startDeviceDiscovery.()V versus startDeviceDiscovery.(Z)V.
        const string __id = "startDeviceDiscovery.(Z)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (treatBootupAsHello);
        try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='stopDeviceDiscovery' and count(parameter)=0]"
    [Register ("stopDeviceDiscovery", "()V", "GetStopDeviceDiscoveryHandler")]
    public virtual unsafe void StopDeviceDiscovery ()
    {
        // Counterpart to StartDeviceDiscovery, forwarded with no arguments.
        const string __id = "stopDeviceDiscovery.()V";
		try {
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        } finally {
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='wifiInterfaceDiscoverer' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Handler'] and parameter[3][@type='com.cognex.dataman.sdk.discovery.EthernetDiscoverer.OnDataManDeviceDetectedListener']]"
    [Register ("wifiInterfaceDiscoverer", "(Landroid/content/Context;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;", "")]
    public static unsafe global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer WifiInterfaceDiscoverer (global::Android.Content.Context context, global::Android.OS.Handler handler, global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener listener)
    {
        // Static factory that takes a Context instead of a NetworkInterface and returns an
        // EthernetDiscoverer built on the Java side.
        const string __id = "wifiInterfaceDiscoverer.(Landroid/content/Context;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;";
        JniArgumentValue* __args = stackalloc JniArgumentValue [3];
        __args [0] = new JniArgumentValue (context);
        __args [1] = new JniArgumentValue (handler);
        __args [2] = new JniArgumentValue (listener);
        try {
            // Static call on the Java class. The result is a local reference to the returned
            // object, or a zero handle.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // GetObject reuses an existing managed peer for that Java object or creates one
            // through the protected wrapping constructor, and TransferLocalRef hands it the local
            // reference. A zero handle yields null.
            return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            GC.KeepAlive (context);
            GC.KeepAlive (handler);
            GC.KeepAlive (listener);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='EthernetDiscoverer']/method[@name='wifiInterfaceDiscoverer' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.cognex.dataman.sdk.discovery.EthernetDiscoverer.OnDataManDeviceDetectedListener']]"
    [Register ("wifiInterfaceDiscoverer", "(Landroid/content/Context;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;", "")]
    public static unsafe global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer WifiInterfaceDiscoverer (global::Android.Content.Context context, global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener listener)
    {
        // Two-argument overload without the Handler; otherwise it works like the one above.
        const string __id = "wifiInterfaceDiscoverer.(Landroid/content/Context;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;";
        JniArgumentValue* __args = stackalloc JniArgumentValue [2];
        __args [0] = new JniArgumentValue (context);
        __args [1] = new JniArgumentValue (listener);
        try {
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            GC.KeepAlive (context);
            GC.KeepAlive (listener);
        }
    }

    #region Subclass EthernetDiscoverer_IOnDataManDeviceDetectedListenerInvoker

    [global::Android.Runtime.Register ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener", DoNotGenerateAcw=true)]
    internal partial class IOnDataManDeviceDetectedListenerInvoker : global::Java.Lang.Object, IOnDataManDeviceDetectedListener {
      /// <summary>
      /// The invoker presents a Java object that implements the listener interface but has no
      /// managed peer as IOnDataManDeviceDetectedListener, and calls the Java method through JNI.
      /// </summary>
      static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener", typeof (IOnDataManDeviceDetectedListenerInvoker));
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      /// <summary>
      /// Per-instance global reference to the wrapped object's own runtime Java class, used for
      /// method lookup. It is deleted in Dispose.
      /// </summary>
      private IntPtr class_ref;
      /// <summary>
      /// Wraps a raw handle as the interface, reusing an existing peer when there is one.
      /// </summary>
      public static IOnDataManDeviceDetectedListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
      {
        return global::Java.Lang.Object.GetObject<IOnDataManDeviceDetectedListener> (handle, transfer);
      }

      /// <summary>
      /// Class reference of the Java interface itself, used only to check instances in Validate.
      /// </summary>
      static IntPtr java_class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      /// <summary>
      /// Unlike the outer classes, the threshold here is the wrapped object's concrete class rather
      /// than the interface.
      /// </summary>
      protected override IntPtr ThresholdClass {
        get { return class_ref; }
      }

      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// Runs inside the base constructor's argument list, so the check happens before the base
      /// class takes the handle.
      /// </summary>
      static IntPtr Validate (IntPtr handle)
      {
        // Any handle that does not implement the interface is rejected, and the message names its
        // actual Java class.
        if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
          throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.discovery.EthernetDiscoverer.OnDataManDeviceDetectedListener"));
        return handle;
      }

      /// <summary>
      /// Deletes the global class reference and then zeroes it, so a second Dispose skips the
      /// deletion instead of freeing the same reference twice. The base then releases the instance
      /// handle.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
        if (class_ref != IntPtr.Zero)
          JNIEnv.DeleteGlobalRef (class_ref);
        class_ref = IntPtr.Zero;
        base.Dispose (disposing);
      }

      public IOnDataManDeviceDetectedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
      {
        // GetObjectClass returns a local reference that is valid only in the current JNI frame. It
        // is promoted to a global reference for later calls, and the local one is freed at once.
        IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
        class_ref = JNIEnv.NewGlobalRef (local_ref);
        JNIEnv.DeleteLocalRef (local_ref);
      }

      /// <summary>
      /// Handler for the reverse direction, where Java calls onDataManDeviceDetected on a managed
      /// implementation of the interface. The interface's Register attribute names this method
      /// together with this invoker type.
      /// </summary>
      static Delegate cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
    #pragma warning disable 0169
      static Delegate GetOnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_Handler ()
      {
        if (cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ == null)
          cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_);
        return cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
      }

      static void n_OnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
      {
        // The listener and the device are both resolved from handles owned by the JNI frame, so
        // neither wrapper takes ownership.
        global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
        __this.OnDataManDeviceDetected (p0);
      }
    #pragma warning restore 0169

      /// <summary>
      /// The method ID is cached per invoker instance on the first call, because it is looked up on
      /// that instance's own class.
      /// </summary>
      IntPtr id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
      public unsafe void OnDataManDeviceDetected (global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0)
      {
        // A zero ID means the method has not been looked up yet. The descriptor declares one
        // CogNamerDevice parameter and a void result.
        if (id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ == IntPtr.Zero)
          id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ = JNIEnv.GetMethodID (class_ref, "onDataManDeviceDetected", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerDevice;)V");
        // A one-slot JValue array on the stack holds the device's handle for the call on the
        // wrapped Java object.
        JValue* __args = stackalloc JValue [1];
        __args [0] = new JValue (p0);
        JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_, __args);
      }

    }

    #endregion

    /// <summary>
    /// Event data for one device report: it carries the CogNamerDevice received by the listener
    /// callback and exposes it read-only as P0.
    /// </summary>
    public class DataManDeviceDetectedEventArgs : global::System.EventArgs {
            public DataManDeviceDetectedEventArgs (Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0)
            {
            this.p0 = p0;
            }

            Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0;
            public Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice P0 {
                get { return p0; }
            }
        }

    [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/discovery/EthernetDiscoverer_OnDataManDeviceDetectedListenerImplementor")]
    internal sealed partial class IOnDataManDeviceDetectedListenerImplementor : global::Java.Lang.Object, IOnDataManDeviceDetectedListener {
        /// <summary>
        /// The object passed as sender to every handler invocation, set once in the constructor.
        /// </summary>
        object sender;

        /// <summary>
        /// The delegate that the Java callback is forwarded to; null means nothing is subscribed.
        /// </summary>
        public global::System.EventHandler<EthernetDiscoverer.DataManDeviceDetectedEventArgs> Handler;

        /// <summary>
        /// Allocates a Java object of the registered mono/... class for its no-argument
        /// constructor, and the base takes over the local reference returned by
        /// StartCreateInstance.
        /// </summary>
        public IOnDataManDeviceDetectedListenerImplementor (object sender) :
            base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/discovery/EthernetDiscoverer_OnDataManDeviceDetectedListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            // Runs the Java constructor now that the managed peer owns the handle.
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Called when Java reports a detected device. It wraps the device in event args and raises
        /// Handler with the stored sender.
        /// </summary>
        public
        void OnDataManDeviceDetected (global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0)
        {
            // The field is copied first, so a handler removed on another thread between the null
            // check and the call cannot cause a null dereference.
            var __h = Handler;
            if (__h != null)
                __h (sender, new EthernetDiscoverer.DataManDeviceDetectedEventArgs (p0));
        }

        /// <summary>
        /// Returns true once no delegate remains attached. The value argument must not be null.
        /// </summary>
        internal static bool __IsEmpty (EthernetDiscoverer.IOnDataManDeviceDetectedListenerImplementor value)
        {
            return value.Handler == null;
        }

    }

	/// <java-name>
	/// com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener
	/// </java-name>
	[Register ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener", "", "Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer/IOnDataManDeviceDetectedListenerInvoker")]
    public partial interface IOnDataManDeviceDetectedListener : IJavaObject, IDisposable, IJavaPeerable {

      /// <java-name>
      /// onDataManDeviceDetected
      /// </java-name>
      [Register ("onDataManDeviceDetected", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerDevice;)V", "GetOnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_Handler:Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer/IOnDataManDeviceDetectedListenerInvoker, XamarinDataManLibrary")]
      void OnDataManDeviceDetected (global::Com.Cognex.Dataman.Sdk.Cognamer.CogNamerDevice p0);
    }
    }

    #endregion

    #region Class UsbDiscoverer

    /// <summary>
    /// Managed peer of a second Java class. Besides a no-argument constructor, it offers only
    /// static queries that take a Context.
    /// </summary>
    [global::Android.Runtime.Register ("com/cognex/dataman/sdk/discovery/UsbDiscoverer", DoNotGenerateAcw=true)]
    public class UsbDiscoverer : global::Java.Lang.Object {
      /// <summary>
      /// A separate method-ID cache for this class, keyed the same way as the one for
      /// EthernetDiscoverer.
      /// </summary>
      static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cognex/dataman/sdk/discovery/UsbDiscoverer", typeof (UsbDiscoverer));

      internal static IntPtr class_ref {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }
      protected UsbDiscoverer (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='UsbDiscoverer']/constructor[@name='UsbDiscoverer' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public unsafe UsbDiscoverer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // Same guard as in the EthernetDiscoverer constructor: Java creation is skipped when the
      // handle already exists.
      if (Handle != IntPtr.Zero)
        return;

      const string __id = "()V";

      // The constructor takes no arguments, so null is passed instead of an argument array and no
      // GC.KeepAlive calls are needed.
      var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);



      _members.InstanceMethods.FinishCreateInstance (__id, this, null);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='UsbDiscoverer']/method[@name='getDataManAccessories' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
    [Register ("getDataManAccessories", "(Landroid/content/Context;)[Landroid/hardware/usb/UsbAccessory;", "")]
    public static unsafe global::Android.Hardware.Usb.UsbAccessory[] GetDataManAccessories (global::Android.Content.Context context)
    {
      // The descriptor declares one Context parameter and an array of UsbAccessory as the result,
      // where [ marks an array.
      const string __id = "getDataManAccessories.(Landroid/content/Context;)[Landroid/hardware/usb/UsbAccessory;";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (context);
      try {
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // GetArray turns the returned Java array reference into a managed UsbAccessory array and
        // takes over the local reference.
        return (global::Android.Hardware.Usb.UsbAccessory[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Hardware.Usb.UsbAccessory));
      } finally {
        GC.KeepAlive (context);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.discovery']/class[@name='UsbDiscoverer']/method[@name='getDataManDevices' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
    [Register ("getDataManDevices", "(Landroid/content/Context;)Ljava/util/HashMap;", "")]
    public static unsafe global::System.Collections.Generic.IDictionary<string, global::Android.Hardware.Usb.UsbDevice> GetDataManDevices (global::Android.Content.Context context)
    {
      // The Java method is declared to return a HashMap, which the binding exposes as a dictionary
      // from string keys to UsbDevice.
      const string __id = "getDataManDevices.(Landroid/content/Context;)Ljava/util/HashMap;";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (context);
      try {
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // FromJniHandle wraps the returned map and takes over its local reference.
        return global::Android.Runtime.JavaDictionary<string, global::Android.Hardware.Usb.UsbDevice>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        // Keeps the Context wrapper reachable until the static Java call returns.
        GC.KeepAlive (context);
      }
    }

    }
    #endregion

  }
}

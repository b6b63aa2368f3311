/*
 * Managed wrapper over the abstract Java ReaderDevice class: properties and methods forward to
 * Java through _members, and each overridable member has a static n_ callback so Java can reach a
 * managed subclass override. The static factories GetMXDevice and GetPhoneCameraDevice return a
 * concrete device; asynchronous requests such as Connect, GetDeviceBatteryLevel, IsLightsOn,
 * SetLightsOn, IsSymbologyEnabled, SetSymbologyEnabled and ResetConfig report back through the
 * listener interfaces bound in the sibling types. The Java ReaderDeviceListener is exposed as
 * three C# events that share one implementor object; it is installed with SetReaderDeviceListener
 * on the first subscription and removed when the last handler of all three goes away.
 */
using System;
using System.Text;

using Android.Runtime;
using Android.Views;
using Java.Interop;
using Com.Cognex.Dataman.Sdk;
using Com.Cognex.Mobile.Barcode.Sdk.Resultcollector;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']"
    [global::Android.Runtime.Register("com/cognex/mobile/barcode/sdk/ReaderDevice", DoNotGenerateAcw=true)]
    public abstract partial class ReaderDevice : global::Java.Lang.Object, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener, global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener
    {
        /// <summary>
        /// Binds this type to the Java class; field and method lookups are keyed by
        /// "name.descriptor" strings and resolved through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice", typeof (ReaderDevice));

        /// <summary>
        /// Holds the single IReaderDeviceListenerImplementor shared by AvailabilityChanged,
        /// ConnectionStateChanged and ReadResultReceived; being weak, it does not keep the
        /// implementor alive by itself, and if it has been collected the next subscription creates
        /// a new one.
        /// </summary>
        WeakReference weak_implementor_SetReaderDeviceListener;

        /// <summary>
        /// Reads and writes the Java field deviceType directly, with no method call involved.
        /// </summary>
        [Register ("deviceType")]
        protected string DeviceType {
            get {
                // Field key: field name, a dot, then the field's type descriptor.
                const string __id = "deviceType.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                // GetObjectValue returns a local reference; GetString converts it to a managed
                // string and releases it.
                return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "deviceType.Ljava/lang/String;";
                // The value becomes a Java string local reference, freed in the finally block
                // after the store whether or not SetValue succeeds.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    // The field keeps its own reference to the string object, so deleting the
                    // local reference afterwards leaves the field set.
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Direct access to the Java field dms, bypassing InitDMS and the DataManSystem property
        /// getter.
        /// </summary>
        [Register ("dms")]
        protected global::Com.Cognex.Dataman.Sdk.DataManSystem Dms {
            get {
                const string __id = "dms.Lcom/cognex/dataman/sdk/DataManSystem;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                // Wraps the object in the field; the local reference is handed over and released
                // by the wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "dms.Lcom/cognex/dataman/sdk/DataManSystem;";
                // ToLocalJniHandle makes a fresh local reference to the value's Java object, or
                // zero for null, and the finally block frees it after the store.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Reads or replaces the Java field readerDeviceListener directly; this does not go through
        /// SetReaderDeviceListener and does not touch the weak implementor reference used by the
        /// events.
        /// </summary>
        [Register ("readerDeviceListener")]
        protected IReaderDeviceListener ReaderDeviceListener {
            get {
                const string __id = "readerDeviceListener.Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                // A plain Java listener is wrapped by IReaderDeviceListenerInvoker; a managed one
                // comes back as its own object.
                return global::Java.Lang.Object.GetObject<IReaderDeviceListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "readerDeviceListener.Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;";
                // Fresh local reference for the store, or zero to clear the field, freed once
                // SetValue has run.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Handle of the Java ReaderDevice class shared by every lookup in this type.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// With ThresholdType, names the Java class and managed type this wrapper binds, which the
        /// runtime uses when choosing how to dispatch calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java ReaderDevice; subclasses chain to it, and
        /// javaReference is owned according to transfer.
        /// </summary>
        protected ReaderDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Static cache for the getConnectionState callback delegate, built once and kept
        /// reachable.
        /// </summary>
        static Delegate cb_getConnectionState;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the getter's Register attribute; the runtime calls it when registering a
        /// managed subclass that overrides ConnectionState.
        /// </summary>
        static Delegate GetGetConnectionStateHandler ()
        {
            if (cb_getConnectionState == null)
                cb_getConnectionState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionState);
            return cb_getConnectionState;
        }

        /// <summary>
        /// Java reaches this when getConnectionState is called on an object whose class is a
        /// managed subclass; it resolves the receiver without taking ownership and reads the
        /// virtual property, so an override runs.
        /// </summary>
        static IntPtr n_GetConnectionState (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed result becomes a new local reference returned to Java, which takes it
            // over; a null result is returned as a null reference.
            return JNIEnv.ToLocalJniHandle (__this.ConnectionState);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Each read calls into Java; nothing is cached on the managed side.
        /// </summary>
        public virtual unsafe global::Com.Cognex.Dataman.Sdk.ConnectionState ConnectionState {
            [Register ("getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "GetGetConnectionStateHandler")]
            get {
                const string __id = "getConnectionState.()Lcom/cognex/dataman/sdk/ConnectionState;";
                // InvokeVirtualObjectMethod makes a normal virtual Java call when this object's
                // managed type is ReaderDevice's own binding type, and a non-virtual call to the
                // Java ReaderDevice method otherwise, so a subclass override that calls base
                // reaches Java instead of looping back through n_GetConnectionState.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // The returned local reference is handed to the wrapper, which releases it.
                return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static cache for the getDataManSystem callback delegate.
        /// </summary>
        static Delegate cb_getDataManSystem;
        #pragma warning disable 0169
        /// <summary>
        /// Looked up by the runtime through the handler name on the DataManSystem getter.
        /// </summary>
        static Delegate GetGetDataManSystemHandler ()
        {
            if (cb_getDataManSystem == null)
                cb_getDataManSystem = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataManSystem);
            return cb_getDataManSystem;
        }

        /// <summary>
        /// Entry from Java for a managed override of DataManSystem; the result goes back as a new
        /// local reference, or null.
        /// </summary>
        static IntPtr n_GetDataManSystem (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.DataManSystem);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Calls getDataManSystem on every read, with the same virtual or non-virtual choice as
        /// ConnectionState; it is separate from the raw Dms field.
        /// </summary>
        public virtual unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem DataManSystem {
            [Register ("getDataManSystem", "()Lcom/cognex/dataman/sdk/DataManSystem;", "GetGetDataManSystemHandler")]
            get {
                const string __id = "getDataManSystem.()Lcom/cognex/dataman/sdk/DataManSystem;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static cache for the getDeviceClass callback delegate.
        /// </summary>
        static Delegate cb_getDeviceClass;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on the DeviceClass getter.
        /// </summary>
        static Delegate GetGetDeviceClassHandler ()
        {
            if (cb_getDeviceClass == null)
                cb_getDeviceClass = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceClass);
            return cb_getDeviceClass;
        }

        /// <summary>
        /// Java's entry into a managed DeviceClass override; the result is returned as a new local
        /// reference.
        /// </summary>
        static IntPtr n_GetDeviceClass (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.DeviceClass);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Calls getDeviceClass on each read and wraps the local reference it returns.
        /// </summary>
        public virtual unsafe global::Com.Cognex.Dataman.Sdk.DataManDeviceClass DeviceClass {
            [Register ("getDeviceClass", "()Lcom/cognex/dataman/sdk/DataManDeviceClass;", "GetGetDeviceClassHandler")]
            get {
                const string __id = "getDeviceClass.()Lcom/cognex/dataman/sdk/DataManDeviceClass;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManDeviceClass> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static cache for the getLightCommand callback delegate.
        /// </summary>
        static Delegate cb_getLightCommand;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on the LightCommand getter.
        /// </summary>
        static Delegate GetGetLightCommandHandler ()
        {
            if (cb_getLightCommand == null)
                cb_getLightCommand = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLightCommand);
            return cb_getLightCommand;
        }

        /// <summary>
        /// Lets Java obtain a light command from a managed override; the returned interface must be
        /// backed by a Java object for ToLocalJniHandle to have a handle to pass back.
        /// </summary>
        static IntPtr n_GetLightCommand (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.LightCommand);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Protected: only subclasses read the light command object.
        /// </summary>
        protected virtual unsafe ILightCommand LightCommand {
            [Register ("getLightCommand", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand;", "GetGetLightCommandHandler")]
            get {
                const string __id = "getLightCommand.()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // When the Java object is a plain Java implementation, GetObject wraps it in
                // ILightCommandInvoker, the type named on the ILightCommand interface.
                return global::Java.Lang.Object.GetObject<ILightCommand> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Static cache for the getParser callback delegate.
        /// </summary>
        static Delegate cb_getParser;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on the Parser getter.
        /// </summary>
        static Delegate GetGetParserHandler ()
        {
            if (cb_getParser == null)
                cb_getParser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParser);
            return cb_getParser;
        }

        /// <summary>
        /// Java's entry into a managed Parser getter override; the constant is returned as a new
        /// local reference.
        /// </summary>
        static IntPtr n_GetParser (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Parser);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Static cache for the setParser callback delegate.
        /// </summary>
        static Delegate cb_setParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on the Parser setter.
        /// </summary>
        static Delegate GetSetParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_Handler ()
        {
            if (cb_setParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_ == null)
                cb_setParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_);
            return cb_setParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_;
        }

        /// <summary>
        /// Java's entry into a managed Parser setter override; the ResultParser handle belongs to
        /// the caller and is wrapped without transfer.
        /// </summary>
        static void n_SetParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parser)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ResultParser parser = global::Java.Lang.Object.GetObject<ResultParser> (native_parser, JniHandleOwnership.DoNotTransfer);
            __this.Parser = parser;
        }
        #pragma warning restore 0169

        /// <summary>
        /// Getter and setter each cross into Java on every use; one of the ResultParser constants
        /// is expected as the value.
        /// </summary>
        public virtual unsafe ResultParser Parser {
            [Register ("getParser", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;", "GetGetParserHandler")]
            get {
                const string __id = "getParser.()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<ResultParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setParser", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;)V", "GetSetParser_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ResultParser_Handler")]
            set {
                const string __id = "setParser.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null parser is sent as a null reference; what the Java side does with null is
                // decided there.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// Static cache for the beep callback delegate.
        /// </summary>
        static Delegate cb_beep;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on Beep.
        /// </summary>
        static Delegate GetBeepHandler ()
        {
            if (cb_beep == null)
                cb_beep = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Beep);
            return cb_beep;
        }

        /// <summary>
        /// Java's entry into a managed Beep override.
        /// </summary>
        static void n_Beep (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Beep ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Virtual so a subclass can replace it; the base body calls the Java implementation.
        /// </summary>
        [Register ("beep", "()V", "GetBeepHandler")]
        public virtual unsafe void Beep ()
        {
            const string __id = "beep.()V";
            // No arguments, so a null argument pointer is passed.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Static cache for the connect callback delegate.
        /// </summary>
        static Delegate cb_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on Connect.
        /// </summary>
        static Delegate GetConnect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_Handler ()
        {
            if (cb_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_ == null)
                cb_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_);
            return cb_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_;
        }

        /// <summary>
        /// Java's entry into a managed Connect override; the listener handle is wrapped without
        /// transfer, and a plain Java listener becomes an IOnConnectionCompletedListenerInvoker.
        /// </summary>
        static void n_Connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_connectionCompletedListener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IOnConnectionCompletedListener connectionCompletedListener = global::Java.Lang.Object.GetObject<IOnConnectionCompletedListener> (native_connectionCompletedListener, JniHandleOwnership.DoNotTransfer);
            __this.Connect (connectionCompletedListener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Starts a connection whose outcome arrives through
        /// connectionCompletedListener.OnConnectionCompleted rather than as a return value.
        /// </summary>
        [Register ("connect", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener;)V", "GetConnect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_Handler")]
        public virtual unsafe void Connect (IOnConnectionCompletedListener connectionCompletedListener)
        {
            const string __id = "connect.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The listener is cast to Java.Lang.Object to get its handle, so a listener
            // implemented by a class that does not derive from Java.Lang.Object throws
            // InvalidCastException here; null is passed as a null reference.
            __args [0] = new JniArgumentValue ((connectionCompletedListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connectionCompletedListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the connectImpl callback delegate.
        /// </summary>
        static Delegate cb_connectImpl;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on ConnectImpl.
        /// </summary>
        static Delegate GetConnectImplHandler ()
        {
            if (cb_connectImpl == null)
                cb_connectImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ConnectImpl);
            return cb_connectImpl;
        }

        /// <summary>
        /// Java's route into the subclass's ConnectImpl; since the managed method is abstract, a
        /// concrete subclass must supply it.
        /// </summary>
        static void n_ConnectImpl (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ConnectImpl ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// No managed base body exists, so overrides have nothing to call with base.
        /// </summary>
        [Register ("connectImpl", "()V", "GetConnectImplHandler")]
        protected abstract void ConnectImpl ();

        /// <summary>
        /// Static cache for the disconnect callback delegate.
        /// </summary>
        static Delegate cb_disconnect;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on Disconnect.
        /// </summary>
        static Delegate GetDisconnectHandler ()
        {
            if (cb_disconnect == null)
                cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
            return cb_disconnect;
        }

        /// <summary>
        /// Java's entry into a managed Disconnect override.
        /// </summary>
        static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Disconnect ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Virtual; the base body calls the Java disconnect with no arguments.
        /// </summary>
        [Register ("disconnect", "()V", "GetDisconnectHandler")]
        public virtual unsafe void Disconnect ()
        {
            const string __id = "disconnect.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Static cache for the enableImage callback delegate.
        /// </summary>
        static Delegate cb_enableImage_Z;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on EnableImage; the delegate carries the flag as a
        /// bool.
        /// </summary>
        static Delegate GetEnableImage_ZHandler ()
        {
            if (cb_enableImage_Z == null)
                cb_enableImage_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableImage_Z);
            return cb_enableImage_Z;
        }

        /// <summary>
        /// Java's entry into a managed EnableImage override; enable arrives as a plain bool.
        /// </summary>
        static void n_EnableImage_Z (IntPtr jnienv, IntPtr native__this, bool enable)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EnableImage (enable);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Passes the flag to the Java enableImage method.
        /// </summary>
        [Register ("enableImage", "(Z)V", "GetEnableImage_ZHandler")]
        public virtual unsafe void EnableImage (bool enable)
        {
            const string __id = "enableImage.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The bool is stored directly as a JNI boolean; no reference is created.
            __args [0] = new JniArgumentValue (enable);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the enableImageGraphics callback delegate.
        /// </summary>
        static Delegate cb_enableImageGraphics_Z;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on EnableImageGraphics.
        /// </summary>
        static Delegate GetEnableImageGraphics_ZHandler ()
        {
            if (cb_enableImageGraphics_Z == null)
                cb_enableImageGraphics_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableImageGraphics_Z);
            return cb_enableImageGraphics_Z;
        }

        /// <summary>
        /// Java's entry into a managed EnableImageGraphics override.
        /// </summary>
        static void n_EnableImageGraphics_Z (IntPtr jnienv, IntPtr native__this, bool enable)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EnableImageGraphics (enable);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Passes the flag to the Java enableImageGraphics method, independently of EnableImage.
        /// </summary>
        [Register ("enableImageGraphics", "(Z)V", "GetEnableImageGraphics_ZHandler")]
        public virtual unsafe void EnableImageGraphics (bool enable)
        {
            const string __id = "enableImageGraphics.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (enable);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the getAvailability callback delegate.
        /// </summary>
        static Delegate cb_getAvailability;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on GetAvailability.
        /// </summary>
        static Delegate GetGetAvailabilityHandler ()
        {
            if (cb_getAvailability == null)
                cb_getAvailability = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvailability);
            return cb_getAvailability;
        }

        /// <summary>
        /// Java calls this to get availability from the managed subclass; the Availability constant
        /// is returned as a new local reference.
        /// </summary>
        static IntPtr n_GetAvailability (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetAvailability ());
        }
        #pragma warning restore 0169

        /// <summary>
        /// Abstract: every concrete subclass must return one of the Availability constants or null.
        /// </summary>
        [Register ("getAvailability", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "GetGetAvailabilityHandler")]
        public abstract Availability GetAvailability ();

        /// <summary>
        /// Static cache for the getDeviceBatteryLevel callback delegate.
        /// </summary>
        static Delegate cb_getDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on GetDeviceBatteryLevel.
        /// </summary>
        static Delegate GetGetDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_Handler ()
        {
            if (cb_getDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_ == null)
                cb_getDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_);
            return cb_getDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_;
        }

        /// <summary>
        /// Java's entry into a managed override; the listener handle is wrapped without transfer.
        /// </summary>
        static void n_GetDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IOnDeviceBatteryLevelListener listener = global::Java.Lang.Object.GetObject<IOnDeviceBatteryLevelListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.GetDeviceBatteryLevel (listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// The level is not returned; it arrives later through
        /// listener.OnDeviceBatteryLevelReceived, together with a throwable.
        /// </summary>
        [Register ("getDeviceBatteryLevel", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener;)V", "GetGetDeviceBatteryLevel_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnDeviceBatteryLevelListener_Handler")]
        public virtual unsafe void GetDeviceBatteryLevel (IOnDeviceBatteryLevelListener listener)
        {
            const string __id = "getDeviceBatteryLevel.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // As in Connect, the listener must derive from Java.Lang.Object for the cast to
            // succeed; null becomes a null reference.
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static factory: no virtual dispatch is involved, and the Java method picks the concrete
        /// device class.
        /// </summary>
        [Register ("getMXDevice", "(Landroid/content/Context;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
        public static unsafe ReaderDevice GetMXDevice (global::Android.Content.Context context)
        {
            const string __id = "getMXDevice.(Landroid/content/Context;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
            // Static call through the Java ReaderDevice class with the context's handle, or zero
            // for null.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // Wraps the returned device and releases the local reference; a null Java result gives
            // null.
            return global::Java.Lang.Object.GetObject<ReaderDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// cameraMode and previewOptions are passed to Java unchanged; this wrapper does no
        /// checking of their values.
        /// </summary>
        [Register ("getPhoneCameraDevice", "(Landroid/content/Context;II)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
        public static unsafe ReaderDevice GetPhoneCameraDevice (global::Android.Content.Context context, int cameraMode, int previewOptions)
        {
            const string __id = "getPhoneCameraDevice.(Landroid/content/Context;II)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
            __args [1] = new JniArgumentValue (cameraMode);
            __args [2] = new JniArgumentValue (previewOptions);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // The returned ReaderDevice wrapper owns the reference handed back by Java.
            return global::Java.Lang.Object.GetObject<ReaderDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Same as the three-argument overload, with the ViewGroup that will hold the camera
        /// preview; a null container is passed as a null reference.
        /// </summary>
        [Register ("getPhoneCameraDevice", "(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
        public static unsafe ReaderDevice GetPhoneCameraDevice (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer)
        {
            const string __id = "getPhoneCameraDevice.(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
            __args [1] = new JniArgumentValue (cameraMode);
            __args [2] = new JniArgumentValue (previewOptions);
            __args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : previewContainer.Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // Wraps the device Java returns, releasing the local reference.
            return global::Java.Lang.Object.GetObject<ReaderDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Adds a registrationKey string to the four-argument form.
        /// </summary>
        [Register ("getPhoneCameraDevice", "(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
        public static unsafe ReaderDevice GetPhoneCameraDevice (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer, string registrationKey)
        {
            const string __id = "getPhoneCameraDevice.(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;";
            // Converted to a Java string local reference and freed in the finally block after the
            // call, whether it returns or throws.
            IntPtr native_registrationKey = JNIEnv.NewString (registrationKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
                __args [1] = new JniArgumentValue (cameraMode);
                __args [2] = new JniArgumentValue (previewOptions);
                __args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : previewContainer.Handle);
                __args [4] = new JniArgumentValue (native_registrationKey);
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // The return happens inside try, so the finally cleanup still runs after the
                // wrapper is built.
                return global::Java.Lang.Object.GetObject<ReaderDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_registrationKey);
            }
        }

        /// <summary>
        /// Adds customData after registrationKey; both strings are passed to Java as given.
        /// </summary>
        [Register ("getPhoneCameraDevice", "(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
        public static unsafe ReaderDevice GetPhoneCameraDevice (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer, string registrationKey, string customData)
        {
            const string __id = "getPhoneCameraDevice.(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;";
            IntPtr native_registrationKey = JNIEnv.NewString (registrationKey);
            // Second Java string local reference; both are deleted in the finally block once the
            // call has finished.
            IntPtr native_customData = JNIEnv.NewString (customData);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
                __args [1] = new JniArgumentValue (cameraMode);
                __args [2] = new JniArgumentValue (previewOptions);
                __args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : previewContainer.Handle);
                __args [4] = new JniArgumentValue (native_registrationKey);
                __args [5] = new JniArgumentValue (native_customData);
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                return global::Java.Lang.Object.GetObject<ReaderDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_registrationKey);
                JNIEnv.DeleteLocalRef (native_customData);
            }
        }

        /// <summary>
        /// Static cache for the getReadStringEncoding callback delegate.
        /// </summary>
        static Delegate cb_getReadStringEncoding;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on GetReadStringEncoding.
        /// </summary>
        static Delegate GetGetReadStringEncodingHandler ()
        {
            if (cb_getReadStringEncoding == null)
                cb_getReadStringEncoding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReadStringEncoding);
            return cb_getReadStringEncoding;
        }

        /// <summary>
        /// Java's entry into a managed override; the constant is returned as a new local reference.
        /// </summary>
        static IntPtr n_GetReadStringEncoding (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetReadStringEncoding ());
        }
        #pragma warning restore 0169

        /// <summary>
        /// Reads the current encoding from Java on each call; the result is one of the
        /// ReadStringEncoding constants or null.
        /// </summary>
        [Register ("getReadStringEncoding", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;", "GetGetReadStringEncodingHandler")]
        public virtual unsafe ReadStringEncoding GetReadStringEncoding ()
        {
            const string __id = "getReadStringEncoding.()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<ReadStringEncoding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Static cache for the initDMS callback delegate.
        /// </summary>
        static Delegate cb_initDMS_Lcom_cognex_dataman_sdk_DataManSystem_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on InitDMS.
        /// </summary>
        static Delegate GetInitDMS_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
        {
            if (cb_initDMS_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
                cb_initDMS_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitDMS_Lcom_cognex_dataman_sdk_DataManSystem_);
            return cb_initDMS_Lcom_cognex_dataman_sdk_DataManSystem_;
        }

        /// <summary>
        /// Java's entry into a managed InitDMS override; the DataManSystem handle is wrapped
        /// without transfer.
        /// </summary>
        static void n_InitDMS_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dms)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Dataman.Sdk.DataManSystem dms = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dms, JniHandleOwnership.DoNotTransfer);
            __this.InitDMS (dms);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Protected and virtual: subclasses can override it and call base to reach the Java
        /// implementation.
        /// </summary>
        [Register ("initDMS", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetInitDMS_Lcom_cognex_dataman_sdk_DataManSystem_Handler")]
        protected virtual unsafe void InitDMS (global::Com.Cognex.Dataman.Sdk.DataManSystem dms)
        {
            const string __id = "initDMS.(Lcom/cognex/dataman/sdk/DataManSystem;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null dms is passed as a null reference.
            __args [0] = new JniArgumentValue ((dms == null) ? IntPtr.Zero : dms.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the isLightsOn callback delegate.
        /// </summary>
        static Delegate cb_isLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on IsLightsOn.
        /// </summary>
        static Delegate GetIsLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_Handler ()
        {
            if (cb_isLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ == null)
                cb_isLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_IsLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_);
            return cb_isLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_;
        }

        /// <summary>
        /// Java's entry into a managed IsLightsOn override.
        /// </summary>
        static void n_IsLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IOnLightsListener listener = global::Java.Lang.Object.GetObject<IOnLightsListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.IsLightsOn (listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Returns nothing; the state arrives later through listener.OnLightsOnCompleted as a boxed
        /// Boolean, which can be null.
        /// </summary>
        [Register ("isLightsOn", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener;)V", "GetIsLightsOn_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_Handler")]
        public virtual unsafe void IsLightsOn (IOnLightsListener listener)
        {
            const string __id = "isLightsOn.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The listener must be a Java.Lang.Object for the cast; null becomes a null reference.
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the isSymbologyEnabled callback delegate.
        /// </summary>
        static Delegate cb_isSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on IsSymbologyEnabled.
        /// </summary>
        static Delegate GetIsSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_Handler ()
        {
            if (cb_isSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ == null)
                cb_isSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_IsSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_);
            return cb_isSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_;
        }

        /// <summary>
        /// Java's entry into a managed override; both the symbology and the listener handles are
        /// wrapped without transfer.
        /// </summary>
        static void n_IsSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_symbology, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Symbology symbology = global::Java.Lang.Object.GetObject<Symbology> (native_symbology, JniHandleOwnership.DoNotTransfer);
            IOnSymbologyListener listener = global::Java.Lang.Object.GetObject<IOnSymbologyListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.IsSymbologyEnabled (symbology, listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// The answer comes back through listener.OnSymbologyEnabled with the same symbology, a
        /// boxed Boolean and a throwable.
        /// </summary>
        [Register ("isSymbologyEnabled", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener;)V", "GetIsSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_Handler")]
        public virtual unsafe void IsSymbologyEnabled (Symbology symbology, IOnSymbologyListener listener)
        {
            const string __id = "isSymbologyEnabled.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null symbology is sent as a null reference; Java decides how to handle it.
            __args [0] = new JniArgumentValue ((symbology == null) ? IntPtr.Zero : symbology.Handle);
            __args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the onComplexResultArrived callback delegate.
        /// </summary>
        static Delegate cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on OnComplexResultArrived.
        /// </summary>
        static Delegate GetOnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_Handler ()
        {
            if (cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ == null)
                cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_);
            return cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_;
        }

        /// <summary>
        /// Java's entry into a managed override; the ComplexResult handle belongs to the caller and
        /// is not taken over.
        /// </summary>
        static void n_OnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult result = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (native_result, JniHandleOwnership.DoNotTransfer);
            __this.OnComplexResultArrived (result);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Implements the ResultCollector listener interface that the class declares; the base body
        /// forwards to the Java implementation.
        /// </summary>
        [Register ("onComplexResultArrived", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/ComplexResult;)V", "GetOnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_Handler")]
        public virtual unsafe void OnComplexResultArrived (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult result)
        {
            const string __id = "onComplexResultArrived.(Lcom/cognex/mobile/barcode/sdk/resultcollector/ComplexResult;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : result.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the onConnected callback delegate.
        /// </summary>
        static Delegate cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on OnConnected.
        /// </summary>
        static Delegate GetOnConnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
        {
            if (cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
                cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_cognex_dataman_sdk_DataManSystem_);
            return cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
        }

        /// <summary>
        /// Java's entry into a managed OnConnected override, with the DataManSystem wrapped without
        /// transfer.
        /// </summary>
        static void n_OnConnected_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
            __this.OnConnected (dataManSystem);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Implements the DataManSystem connected-listener interface declared on the class; the
        /// base body forwards to the Java method.
        /// </summary>
        [Register ("onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnConnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler")]
        public virtual unsafe void OnConnected (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem)
        {
            const string __id = "onConnected.(Lcom/cognex/dataman/sdk/DataManSystem;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((dataManSystem == null) ? IntPtr.Zero : dataManSystem.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the onConnectionError callback delegate.
        /// </summary>
        static Delegate cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on OnConnectionError.
        /// </summary>
        static Delegate GetOnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_Handler ()
        {
            if (cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ == null)
                cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_);
            return cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
        }

        /// <summary>
        /// Java's entry into a managed override; the exception arrives as a Java.Lang.Exception
        /// wrapper, not a thrown exception.
        /// </summary>
        static void n_OnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, IntPtr native_exception)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Exception exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_exception, JniHandleOwnership.DoNotTransfer);
            __this.OnConnectionError (dataManSystem, exception);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Implements the DataManSystem connection-error listener interface; the error is a
        /// parameter, so nothing is thrown here.
        /// </summary>
        [Register ("onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V", "GetOnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_Handler")]
        public virtual unsafe void OnConnectionError (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, global::Java.Lang.Exception exception)
        {
            const string __id = "onConnectionError.(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((dataManSystem == null) ? IntPtr.Zero : dataManSystem.Handle);
            // Java.Lang.Exception derives from Throwable, so the cast only selects the Handle
            // property; null is passed as a null reference.
            __args [1] = new JniArgumentValue ((exception == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) exception).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the onDisconnected callback delegate.
        /// </summary>
        static Delegate cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on OnDisconnected.
        /// </summary>
        static Delegate GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
        {
            if (cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
                cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_);
            return cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
        }

        /// <summary>
        /// Java's entry into a managed OnDisconnected override.
        /// </summary>
        static void n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
            __this.OnDisconnected (dataManSystem);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Implements the DataManSystem disconnected-listener interface and forwards to the Java
        /// method.
        /// </summary>
        [Register ("onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler")]
        public virtual unsafe void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem)
        {
            const string __id = "onDisconnected.(Lcom/cognex/dataman/sdk/DataManSystem;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((dataManSystem == null) ? IntPtr.Zero : dataManSystem.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the onSimpleResultDropped callback delegate.
        /// </summary>
        static Delegate cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on OnSimpleResultDropped.
        /// </summary>
        static Delegate GetOnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_Handler ()
        {
            if (cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ == null)
                cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_);
            return cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_;
        }

        /// <summary>
        /// Java's entry into a managed override; the SimpleResult is wrapped without transfer.
        /// </summary>
        static void n_OnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult result = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (native_result, JniHandleOwnership.DoNotTransfer);
            __this.OnSimpleResultDropped (result);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Part of the ResultCollector listener interface; the base body forwards the dropped
        /// result to Java.
        /// </summary>
        [Register ("onSimpleResultDropped", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResult;)V", "GetOnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_Handler")]
        public virtual unsafe void OnSimpleResultDropped (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult result)
        {
            const string __id = "onSimpleResultDropped.(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResult;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : result.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the resetConfig callback delegate.
        /// </summary>
        static Delegate cb_resetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on ResetConfig.
        /// </summary>
        static Delegate GetResetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_Handler ()
        {
            if (cb_resetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_ == null)
                cb_resetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ResetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_);
            return cb_resetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_;
        }

        /// <summary>
        /// Java's entry into a managed ResetConfig override.
        /// </summary>
        static void n_ResetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IOnResetConfigListener listener = global::Java.Lang.Object.GetObject<IOnResetConfigListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.ResetConfig (listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Completion is reported through listener.OnResetConfigCompleted, with a throwable that is
        /// null when no error was passed.
        /// </summary>
        [Register ("resetConfig", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener;)V", "GetResetConfig_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnResetConfigListener_Handler")]
        public virtual unsafe void ResetConfig (IOnResetConfigListener listener)
        {
            const string __id = "resetConfig.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The listener must be a Java.Lang.Object for the cast; null becomes a null reference.
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the setCameraPreviewContainer callback delegate.
        /// </summary>
        static Delegate cb_setCameraPreviewContainer_Landroid_view_ViewGroup_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on SetCameraPreviewContainer.
        /// </summary>
        static Delegate GetSetCameraPreviewContainer_Landroid_view_ViewGroup_Handler ()
        {
            if (cb_setCameraPreviewContainer_Landroid_view_ViewGroup_ == null)
                cb_setCameraPreviewContainer_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraPreviewContainer_Landroid_view_ViewGroup_);
            return cb_setCameraPreviewContainer_Landroid_view_ViewGroup_;
        }

        /// <summary>
        /// Java's entry into a managed override; the ViewGroup handle is wrapped without transfer.
        /// </summary>
        static void n_SetCameraPreviewContainer_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_previewContainer)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.ViewGroup previewContainer = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_previewContainer, JniHandleOwnership.DoNotTransfer);
            __this.SetCameraPreviewContainer (previewContainer);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Passes the ViewGroup to Java, or a null reference for null, for a device that was
        /// created without one or to change it.
        /// </summary>
        [Register ("setCameraPreviewContainer", "(Landroid/view/ViewGroup;)V", "GetSetCameraPreviewContainer_Landroid_view_ViewGroup_Handler")]
        public virtual unsafe void SetCameraPreviewContainer (global::Android.Views.ViewGroup previewContainer)
        {
            const string __id = "setCameraPreviewContainer.(Landroid/view/ViewGroup;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : previewContainer.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the setLightsOn callback delegate.
        /// </summary>
        static Delegate cb_setLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on SetLightsOn; the delegate carries on as a bool
        /// before the listener handle.
        /// </summary>
        static Delegate GetSetLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_Handler ()
        {
            if (cb_setLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ == null)
                cb_setLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_SetLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_);
            return cb_setLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_;
        }

        /// <summary>
        /// Java's entry into a managed override; on arrives as a plain bool.
        /// </summary>
        static void n_SetLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_ (IntPtr jnienv, IntPtr native__this, bool on, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IOnLightsListener listener = global::Java.Lang.Object.GetObject<IOnLightsListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetLightsOn (on, listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Requests the light state; the outcome is reported through listener.OnLightsOnCompleted.
        /// </summary>
        [Register ("setLightsOn", "(ZLcom/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener;)V", "GetSetLightsOn_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnLightsListener_Handler")]
        public virtual unsafe void SetLightsOn (bool on, IOnLightsListener listener)
        {
            const string __id = "setLightsOn.(ZLcom/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // Argument order follows the descriptor: the boolean first, then the listener.
            __args [0] = new JniArgumentValue (on);
            __args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the setReadStringEncoding callback delegate.
        /// </summary>
        static Delegate cb_setReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on SetReadStringEncoding.
        /// </summary>
        static Delegate GetSetReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_Handler ()
        {
            if (cb_setReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_ == null)
                cb_setReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_);
            return cb_setReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_;
        }

        /// <summary>
        /// Java's entry into a managed override; the constant is wrapped without transfer.
        /// </summary>
        static void n_SetReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_ (IntPtr jnienv, IntPtr native__this, IntPtr native_readStringEncoding)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            ReadStringEncoding readStringEncoding = global::Java.Lang.Object.GetObject<ReadStringEncoding> (native_readStringEncoding, JniHandleOwnership.DoNotTransfer);
            __this.SetReadStringEncoding (readStringEncoding);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Sends one of the ReadStringEncoding constants to Java; GetReadStringEncoding reads it
        /// back.
        /// </summary>
        [Register ("setReadStringEncoding", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;)V", "GetSetReadStringEncoding_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReadStringEncoding_Handler")]
        public virtual unsafe void SetReadStringEncoding (ReadStringEncoding readStringEncoding)
        {
            const string __id = "setReadStringEncoding.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((readStringEncoding == null) ? IntPtr.Zero : readStringEncoding.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the setReaderDeviceListener callback delegate.
        /// </summary>
        static Delegate cb_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on SetReaderDeviceListener.
        /// </summary>
        static Delegate GetSetReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_Handler ()
        {
            if (cb_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_ == null)
                cb_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_);
            return cb_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_;
        }

        /// <summary>
        /// Java's entry into a managed override; the listener handle is wrapped without transfer.
        /// </summary>
        static void n_SetReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IReaderDeviceListener listener = global::Java.Lang.Object.GetObject<IReaderDeviceListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetReaderDeviceListener (listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// The three events below call this to install or clear their shared implementor; a direct
        /// call does not update weak_implementor_SetReaderDeviceListener.
        /// </summary>
        [Register ("setReaderDeviceListener", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;)V", "GetSetReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_Handler")]
        public virtual unsafe void SetReaderDeviceListener (IReaderDeviceListener listener)
        {
            const string __id = "setReaderDeviceListener.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The listener must derive from Java.Lang.Object for the cast; null is sent as a null
            // reference, which is how the events clear it.
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the setSymbologyEnabled callback delegate.
        /// </summary>
        static Delegate cb_setSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on SetSymbologyEnabled; the delegate order matches the
        /// descriptor: symbology, bool, listener.
        /// </summary>
        static Delegate GetSetSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_Handler ()
        {
            if (cb_setSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ == null)
                cb_setSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_SetSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_);
            return cb_setSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_;
        }

        /// <summary>
        /// Java's entry into a managed override; enable arrives as a plain bool between the two
        /// handles.
        /// </summary>
        static void n_SetSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_symbology, bool enable, IntPtr native_listener)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Symbology symbology = global::Java.Lang.Object.GetObject<Symbology> (native_symbology, JniHandleOwnership.DoNotTransfer);
            IOnSymbologyListener listener = global::Java.Lang.Object.GetObject<IOnSymbologyListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetSymbologyEnabled (symbology, enable, listener);
        }
        #pragma warning restore 0169

        /// <summary>
        /// Requests that symbology be enabled or disabled; the result comes back through
        /// listener.OnSymbologyEnabled.
        /// </summary>
        [Register ("setSymbologyEnabled", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;ZLcom/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener;)V", "GetSetSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_ZLcom_cognex_mobile_barcode_sdk_ReaderDevice_OnSymbologyListener_Handler")]
        public virtual unsafe void SetSymbologyEnabled (Symbology symbology, bool enable, IOnSymbologyListener listener)
        {
            const string __id = "setSymbologyEnabled.(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;ZLcom/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((symbology == null) ? IntPtr.Zero : symbology.Handle);
            // The middle slot holds the flag directly as a JNI boolean.
            __args [1] = new JniArgumentValue (enable);
            __args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Static cache for the startAvailabilityListening callback delegate.
        /// </summary>
        static Delegate cb_startAvailabilityListening;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on StartAvailabilityListening; the delegate returns
        /// bool.
        /// </summary>
        static Delegate GetStartAvailabilityListeningHandler ()
        {
            if (cb_startAvailabilityListening == null)
                cb_startAvailabilityListening = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StartAvailabilityListening);
            return cb_startAvailabilityListening;
        }

        /// <summary>
        /// Java's route into the subclass's StartAvailabilityListening; its bool is returned to
        /// Java as the boolean result.
        /// </summary>
        static bool n_StartAvailabilityListening (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.StartAvailabilityListening ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Abstract: each concrete subclass must provide it, and there is no base body.
        /// </summary>
        [Register ("startAvailabilityListening", "()Z", "GetStartAvailabilityListeningHandler")]
        public abstract bool StartAvailabilityListening ();

        /// <summary>
        /// Static cache for the startScanning callback delegate.
        /// </summary>
        static Delegate cb_startScanning;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on StartScanning.
        /// </summary>
        static Delegate GetStartScanningHandler ()
        {
            if (cb_startScanning == null)
                cb_startScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScanning);
            return cb_startScanning;
        }

        /// <summary>
        /// Java's entry into a managed StartScanning override.
        /// </summary>
        static void n_StartScanning (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StartScanning ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Virtual; the base body calls the Java startScanning with no arguments.
        /// </summary>
        [Register ("startScanning", "()V", "GetStartScanningHandler")]
        public virtual unsafe void StartScanning ()
        {
            const string __id = "startScanning.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Static cache for the stopAvailabilityListening callback delegate.
        /// </summary>
        static Delegate cb_stopAvailabilityListening;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on StopAvailabilityListening.
        /// </summary>
        static Delegate GetStopAvailabilityListeningHandler ()
        {
            if (cb_stopAvailabilityListening == null)
                cb_stopAvailabilityListening = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopAvailabilityListening);
            return cb_stopAvailabilityListening;
        }

        /// <summary>
        /// Java's route into the subclass's StopAvailabilityListening.
        /// </summary>
        static void n_StopAvailabilityListening (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StopAvailabilityListening ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Abstract counterpart to StartAvailabilityListening; concrete subclasses must implement
        /// it.
        /// </summary>
        [Register ("stopAvailabilityListening", "()V", "GetStopAvailabilityListeningHandler")]
        public abstract void StopAvailabilityListening ();

        /// <summary>
        /// Static cache for the stopScanning callback delegate.
        /// </summary>
        static Delegate cb_stopScanning;
        #pragma warning disable 0169
        /// <summary>
        /// Reached through the handler name on StopScanning.
        /// </summary>
        static Delegate GetStopScanningHandler ()
        {
            if (cb_stopScanning == null)
                cb_stopScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScanning);
            return cb_stopScanning;
        }

        /// <summary>
        /// Java's entry into a managed StopScanning override.
        /// </summary>
        static void n_StopScanning (IntPtr jnienv, IntPtr native__this)
        {
            ReaderDevice __this = global::Java.Lang.Object.GetObject<ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StopScanning ();
        }
        #pragma warning restore 0169

        /// <summary>
        /// Virtual; the base body calls the Java stopScanning.
        /// </summary>
        [Register ("stopScanning", "()V", "GetStopScanningHandler")]
        public virtual unsafe void StopScanning ()
        {
            const string __id = "stopScanning.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='ReaderDeviceListener']"
        [Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker")]
        public interface IReaderDeviceListener : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='ReaderDeviceListener']/method[@name='onAvailabilityChanged' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice']]"
            [Register ("onAvailabilityChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V", "GetOnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, XamarinDataManLibrary")]
            void OnAvailabilityChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='ReaderDeviceListener']/method[@name='onConnectionStateChanged' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice']]"
            [Register ("onConnectionStateChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V", "GetOnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, XamarinDataManLibrary")]
            void OnConnectionStateChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='ReaderDeviceListener']/method[@name='onReadResultReceived' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='com.cognex.mobile.barcode.sdk.ReadResults']]"
            [Register ("onReadResultReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReadResults;)V", "GetOnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, XamarinDataManLibrary")]
            void OnReadResultReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1);

        }

        /// <summary>
        /// Wraps a Java object implementing ReaderDeviceListener so managed code can call its three
        /// methods.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener", DoNotGenerateAcw=true)]
        internal class IReaderDeviceListenerInvoker : global::Java.Lang.Object, IReaderDeviceListener {

            /// <summary>
            /// Binds the Invoker to the Java listener interface; Validate uses its class handle.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener", typeof (IReaderDeviceListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's class; all three method IDs are resolved
            /// against it.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Returns the managed peer for handle; transfer decides who owns the reference
            /// afterwards.
            /// </summary>
            public static IReaderDeviceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IReaderDeviceListener> (handle, transfer);
            }

            /// <summary>
            /// Rejects, before binding, a handle whose object does not implement the Java
            /// interface, naming its real class in the InvalidCastException.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.ReaderDeviceListener"));
                return handle;
            }

            /// <summary>
            /// Frees the class reference once; zeroing it keeps a repeated Dispose from freeing it
            /// again.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// The class reference from GetObjectClass is local to the current native call, so a
            /// global copy is kept and the local freed at once.
            /// </summary>
            public IReaderDeviceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// The object's own class, used for the method ID lookups below.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Static cache for the onAvailabilityChanged callback delegate.
            /// </summary>
            static Delegate cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on the interface's OnAvailabilityChanged.
            /// </summary>
            static Delegate GetOnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler ()
            {
                if (cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == null)
                    cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_);
                return cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            }

            /// <summary>
            /// Java's entry into a managed listener; p0 is wrapped without transfer because the
            /// caller owns the reference.
            /// </summary>
            static void n_OnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnAvailabilityChanged (p0);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Method ID cached per instance for this object's class.
            /// </summary>
            IntPtr id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            /// <summary>
            /// Calls onAvailabilityChanged on the wrapped Java listener with one argument.
            /// </summary>
            public unsafe void OnAvailabilityChanged (ReaderDevice p0)
            {
                if (id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == IntPtr.Zero)
                    id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNIEnv.GetMethodID (class_ref, "onAvailabilityChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (Handle, id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_, __args);
            }

            /// <summary>
            /// Static cache for the onConnectionStateChanged callback delegate.
            /// </summary>
            static Delegate cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on OnConnectionStateChanged.
            /// </summary>
            static Delegate GetOnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler ()
            {
                if (cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == null)
                    cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_);
                return cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            }

            /// <summary>
            /// Java's entry into a managed listener's OnConnectionStateChanged.
            /// </summary>
            static void n_OnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnConnectionStateChanged (p0);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID, resolved lazily.
            /// </summary>
            IntPtr id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
            /// <summary>
            /// Calls onConnectionStateChanged on the wrapped Java listener.
            /// </summary>
            public unsafe void OnConnectionStateChanged (ReaderDevice p0)
            {
                if (id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == IntPtr.Zero)
                    id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNIEnv.GetMethodID (class_ref, "onConnectionStateChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (Handle, id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_, __args);
            }

            /// <summary>
            /// Static cache for the onReadResultReceived callback delegate.
            /// </summary>
            static Delegate cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on OnReadResultReceived.
            /// </summary>
            static Delegate GetOnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_Handler ()
            {
                if (cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ == null)
                    cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_);
                return cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
            }

            /// <summary>
            /// Java's entry into a managed listener; both the device and the ReadResults handles
            /// are wrapped without transfer.
            /// </summary>
            static void n_OnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults> (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.OnReadResultReceived (p0, p1);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID for onReadResultReceived.
            /// </summary>
            IntPtr id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
            /// <summary>
            /// Forwards the device and its ReadResults to the Java listener.
            /// </summary>
            public unsafe void OnReadResultReceived (ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1)
            {
                if (id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ == IntPtr.Zero)
                    id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ = JNIEnv.GetMethodID (class_ref, "onReadResultReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReadResults;)V");
                // Two slots, ordered as in the descriptor.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                JNIEnv.CallVoidMethod (Handle, id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_, __args);
            }

        }

        /// <summary>
        /// Java-visible ReaderDeviceListener that fans out to three managed handlers, one per
        /// event; the events share one instance through weak_implementor_SetReaderDeviceListener.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_ReaderDeviceListenerImplementor")]
        internal sealed class IReaderDeviceListenerImplementor : global::Java.Lang.Object, IReaderDeviceListener {
            
            /// <summary>
            /// The ReaderDevice that created this implementor; each handler receives it as sender.
            /// </summary>
            object sender;
            
            /// <summary>
            /// Allocates and binds the Java object, runs its no-argument constructor, then records
            /// sender.
            /// </summary>
            public IReaderDeviceListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_ReaderDeviceListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }
        
            /// <summary>
            /// Handler behind AvailabilityChanged; null while that event has no subscriber.
            /// </summary>
            public EventHandler<AvailabilityChangedEventArgs> OnAvailabilityChangedHandler;
            public void OnAvailabilityChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
            {
                // Read once so the null check and the call see the same delegate even if a handler
                // is removed concurrently.
                EventHandler<AvailabilityChangedEventArgs> __h = OnAvailabilityChangedHandler;
                if (__h != null)
                    __h (sender, new AvailabilityChangedEventArgs (p0));
            }
        
            /// <summary>
            /// Handler behind ConnectionStateChanged.
            /// </summary>
            public EventHandler<ConnectionStateChangedEventArgs> OnConnectionStateChangedHandler;
            public void OnConnectionStateChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
            {
                // Snapshot of the handler before the null test.
                EventHandler<ConnectionStateChangedEventArgs> __h = OnConnectionStateChangedHandler;
                if (__h != null)
                    __h (sender, new ConnectionStateChangedEventArgs (p0));
            }
        
            /// <summary>
            /// Handler behind ReadResultReceived.
            /// </summary>
            public EventHandler<ReadResultReceivedEventArgs> OnReadResultReceivedHandler;
            public void OnReadResultReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1)
            {
                // Snapshot before the null test, as for the other two callbacks.
                EventHandler<ReadResultReceivedEventArgs> __h = OnReadResultReceivedHandler;
                if (__h != null)
                    __h (sender, new ReadResultReceivedEventArgs (p0, p1));
            }
        
            /// <summary>
            /// Called by EventHelper after each removal to decide whether the Java listener can be
            /// cleared.
            /// </summary>
            internal static bool __IsEmpty (IReaderDeviceListenerImplementor value)
            {
                // True only when all three handlers are null; with any one event still subscribed
                // the listener stays installed.
                return value.OnAvailabilityChangedHandler == null && value.OnConnectionStateChangedHandler == null && value.OnReadResultReceivedHandler == null;
            }
        }

        /// <summary>
        /// Adding a handler reuses the implementor held in the weak reference, or creates one and
        /// installs it with SetReaderDeviceListener; removing it clears the Java listener once no
        /// event has handlers left. For example, subscribing to AvailabilityChanged and then
        /// ReadResultReceived calls SetReaderDeviceListener once; unsubscribing AvailabilityChanged
        /// leaves it installed; unsubscribing ReadResultReceived then calls
        /// SetReaderDeviceListener(null).
        /// </summary>
        public event EventHandler<AvailabilityChangedEventArgs> AvailabilityChanged {
            add {
                // The factory, the registration call and the lambda are supplied here; the lambda
                // adds this handler to the implementor's AvailabilityChanged delegate.
                global::Java.Interop.EventHelper.AddEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(
                        ref weak_implementor_SetReaderDeviceListener,
                        __CreateIReaderDeviceListenerImplementor,
                        SetReaderDeviceListener,
                        (__h) => __h.OnAvailabilityChangedHandler += value);
            }
            remove {
                // Removes the handler, then, if __IsEmpty reports no handlers left, clears the
                // Java listener by passing null to SetReaderDeviceListener.
                global::Java.Interop.EventHelper.RemoveEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(ref weak_implementor_SetReaderDeviceListener,
                        IReaderDeviceListenerImplementor.__IsEmpty,
                        (__v) => SetReaderDeviceListener (null),
                        (__h) => __h.OnAvailabilityChangedHandler -= value);
            }
        }

        /// <summary>
        /// Carries the ReaderDevice Java passed to onAvailabilityChanged; the sender is the device
        /// that raised the event.
        /// </summary>
        public class AvailabilityChangedEventArgs : global::System.EventArgs {
            public AvailabilityChangedEventArgs (ReaderDevice p0)
            {
                this.p0 = p0;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// Shares the implementor with the other two events; see AvailabilityChanged for how add
        /// and remove install and clear it.
        /// </summary>
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged {
            add {
                // Installs the shared implementor if none is live, then adds to its
                // connection-state handler.
                global::Java.Interop.EventHelper.AddEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(
                        ref weak_implementor_SetReaderDeviceListener,
                        __CreateIReaderDeviceListenerImplementor,
                        SetReaderDeviceListener,
                        (__h) => __h.OnConnectionStateChangedHandler += value);
            }
            remove {
                // Removes the handler and clears the Java listener once all three handlers are
                // null.
                global::Java.Interop.EventHelper.RemoveEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(ref weak_implementor_SetReaderDeviceListener,
                        IReaderDeviceListenerImplementor.__IsEmpty,
                        (__v) => SetReaderDeviceListener (null),
                        (__h) => __h.OnConnectionStateChangedHandler -= value);
            }
        }

        /// <summary>
        /// Carries the ReaderDevice passed to onConnectionStateChanged.
        /// </summary>
        public class ConnectionStateChangedEventArgs : global::System.EventArgs {
            public ConnectionStateChangedEventArgs (ReaderDevice p0)
            {
                this.p0 = p0;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// Third event on the same shared implementor; its handlers receive each ReadResults Java
        /// reports.
        /// </summary>
        public event EventHandler<ReadResultReceivedEventArgs> ReadResultReceived {
            add {
                // Installs the shared implementor if needed, then adds to its read-result handler.
                global::Java.Interop.EventHelper.AddEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(
                        ref weak_implementor_SetReaderDeviceListener,
                        __CreateIReaderDeviceListenerImplementor,
                        SetReaderDeviceListener,
                        (__h) => __h.OnReadResultReceivedHandler += value);
            }
            remove {
                // Removes the handler; the Java listener is cleared only when no event has
                // handlers left.
                global::Java.Interop.EventHelper.RemoveEventHandler<IReaderDeviceListener, IReaderDeviceListenerImplementor>(ref weak_implementor_SetReaderDeviceListener,
                        IReaderDeviceListenerImplementor.__IsEmpty,
                        (__v) => SetReaderDeviceListener (null),
                        (__h) => __h.OnReadResultReceivedHandler -= value);
            }
        }

        /// <summary>
        /// Carries the device and its ReadResults exactly as Java passed them.
        /// </summary>
        public class ReadResultReceivedEventArgs : global::System.EventArgs {
            public ReadResultReceivedEventArgs (ReaderDevice p0, ReadResults p1)
            {
                this.p0 = p0;
                this.p1 = p1;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
            ReadResults p1;
            public ReadResults P1 {
                get { return p1; }
            }
        }

        /// <summary>
        /// Factory passed to EventHelper; it hands this ReaderDevice to the implementor as the
        /// sender for all three events.
        /// </summary>
        IReaderDeviceListenerImplementor __CreateIReaderDeviceListenerImplementor ()
        {
            return new IReaderDeviceListenerImplementor (this);
        }
    }
}

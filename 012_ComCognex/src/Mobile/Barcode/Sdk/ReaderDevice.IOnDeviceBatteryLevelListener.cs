/*
 * Carries the battery-level callback between Java and managed code, which reports a ReaderDevice,
 * an int and a throwable. The Invoker lets managed code call a Java implementation of the
 * interface; its static n_ method lets Java call a managed implementation; the Implementor turns
 * each callback into a managed EventHandler invocation with a DeviceBatteryLevelEventArgs. The int
 * crosses JNI as a plain primitive, so unlike the two object arguments it needs no wrapper lookup
 * or reference handling.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnDeviceBatteryLevelListener']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnDeviceBatteryLevelListenerInvoker")]
        public interface IOnDeviceBatteryLevelListener : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnDeviceBatteryLevelListener']/method[@name='onDeviceBatteryLevelReceived' and count(parameter)=3 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Throwable']]"
            [Register ("onDeviceBatteryLevelReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;ILjava/lang/Throwable;)V", "GetOnDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnDeviceBatteryLevelListenerInvoker, XamarinDataManLibrary")]
            void OnDeviceBatteryLevelReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, int p1, global::Java.Lang.Throwable p2);

        }

        /// <summary>
        /// Wraps a Java object that implements the battery listener interface, so managed code can
        /// call it through the managed interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener", DoNotGenerateAcw=true)]
        internal class IOnDeviceBatteryLevelListenerInvoker : global::Java.Lang.Object, IOnDeviceBatteryLevelListener {

            /// <summary>
            /// Binds the Invoker to the Java interface; Validate uses its class handle for the
            /// instance check.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener", typeof (IOnDeviceBatteryLevelListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's runtime class, owned by this Invoker until
            /// Dispose.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Resolves handle to the managed peer, with transfer deciding whether the reference is
            /// taken over.
            /// </summary>
            public static IOnDeviceBatteryLevelListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnDeviceBatteryLevelListener> (handle, transfer);
            }

            /// <summary>
            /// Rejects a handle whose object is not an instance of the Java interface before the
            /// base class binds it, throwing InvalidCastException that names the actual Java class.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.OnDeviceBatteryLevelListener"));
                return handle;
            }

            /// <summary>
            /// Frees the global class reference exactly once; the zeroing guards against a repeated
            /// Dispose.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// The local class reference from GetObjectClass dies with the current native frame, so
            /// it is promoted to a global reference and the local one is freed straight away.
            /// </summary>
            public IOnDeviceBatteryLevelListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// The object's own class, against which the method ID is resolved.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Cached delegate for the battery callback, created once and kept reachable by this
            /// static field.
            /// </summary>
            static Delegate cb_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_;
            #pragma warning disable 0169
            static Delegate GetOnDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_Handler ()
            {
                if (cb_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_ == null)
                    cb_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_);
                return cb_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_;
            }

            /// <summary>
            /// Entry from Java: p1 arrives as a plain int, while p0 and p2 are resolved from
            /// handles without taking ownership because the caller's frame owns them.
            /// </summary>
            static void n_OnDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
            {
                IOnDeviceBatteryLevelListener __this = global::Java.Lang.Object.GetObject<IOnDeviceBatteryLevelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Throwable p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p2, JniHandleOwnership.DoNotTransfer);
                __this.OnDeviceBatteryLevelReceived (p0, p1, p2);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Method ID cached per instance, since it belongs to this object's class_ref.
            /// </summary>
            IntPtr id_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_;
            /// <summary>
            /// Forwards the three arguments to the Java method; for example a call with level 42
            /// and a null throwable passes 42 as a JNI int and a null reference.
            /// </summary>
            public unsafe void OnDeviceBatteryLevelReceived (ReaderDevice p0, int p1, global::Java.Lang.Throwable p2)
            {
                if (id_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_ == IntPtr.Zero)
                    id_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onDeviceBatteryLevelReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;ILjava/lang/Throwable;)V");
                // Three stack slots, in the same order as the descriptor's parameters.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                // The int is stored directly in the JValue; no conversion or reference is
                // involved.
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                JNIEnv.CallVoidMethod (Handle, id_onDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_, __args);
            }

        }

        /// <summary>
        /// Java-visible class that implements the battery interface and forwards each call to
        /// managed code.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnDeviceBatteryLevelListenerImplementor")]
        internal sealed class IOnDeviceBatteryLevelListenerImplementor : global::Java.Lang.Object, IOnDeviceBatteryLevelListener {
        

            /// <summary>
            /// Allocates the Java object, binds this wrapper to it, then runs the Java constructor;
            /// sender is set last.
            /// </summary>
            public IOnDeviceBatteryLevelListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnDeviceBatteryLevelListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef
			)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

        
            /// <summary>
            /// The single subscriber delegate; callbacks do nothing while it is null.
            /// </summary>
            public EventHandler<DeviceBatteryLevelEventArgs> Handler;
            public void OnDeviceBatteryLevelReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, int p1, global::Java.Lang.Throwable p2)
            {
                // Snapshot of Handler, so the check and the call see the same delegate even if it
                // changes concurrently.
                EventHandler<DeviceBatteryLevelEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new DeviceBatteryLevelEventArgs (p0, p1, p2));
            }

            /// <summary>
            /// The object handed to handlers as their sender.
            /// </summary>
            object sender;
            /// <summary>
            /// True when Handler is null; value must be non-null.
            /// </summary>
            internal static bool __IsEmpty (IOnDeviceBatteryLevelListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Holds the three callback arguments as received; the int level is copied, the two
        /// references are kept as given.
        /// </summary>
        public class DeviceBatteryLevelEventArgs : global::System.EventArgs {
            public DeviceBatteryLevelEventArgs (ReaderDevice p0, int p1, global::Java.Lang.Throwable p2)
            {
                this.p0 = p0;
                this.p1 = p1;
                this.p2 = p2;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
            /// <summary>
            /// Backing value for P1, the int exactly as Java passed it, with no range check applied
            /// here.
            /// </summary>
            int p1;
            public int P1 {
                get { return p1; }
            }
            /// <summary>
            /// Backing value for P2; null when Java passed no throwable.
            /// </summary>
            global::Java.Lang.Throwable p2;
            public global::Java.Lang.Throwable P2 {
                get { return p2; }
            }
        }
    }
}

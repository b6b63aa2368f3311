/*
 * Carries the reset-config-completed callback, which reports a ReaderDevice and a throwable,
 * between Java and managed code. The Invoker lets managed code call a Java implementation; its
 * static n_ method lets Java reach a managed implementation through the handler named on the
 * interface method; the Implementor raises a managed EventHandler with a ResetConfigEventArgs.
 * ReaderDevice.ResetConfig accepts this interface as its listener argument.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnResetConfigListener']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnResetConfigListenerInvoker")]
        public interface IOnResetConfigListener : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnResetConfigListener']/method[@name='onResetConfigCompleted' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Throwable']]"
            [Register ("onResetConfigCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V", "GetOnResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnResetConfigListenerInvoker, XamarinDataManLibrary")]
            void OnResetConfigCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1);

        }

        /// <summary>
        /// Wrapper for a Java object implementing the reset listener interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener", DoNotGenerateAcw=true)]
        internal class IOnResetConfigListenerInvoker : global::Java.Lang.Object, IOnResetConfigListener {

            /// <summary>
            /// Binds the Invoker to the Java interface for the instance check in Validate.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener", typeof (IOnResetConfigListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's class, owned until Dispose.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Returns the managed view of handle, reusing an existing wrapper where the runtime
            /// has one.
            /// </summary>
            public static IOnResetConfigListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnResetConfigListener> (handle, transfer);
            }

            /// <summary>
            /// Guards the constructor: a handle that is not an instance of the interface is refused
            /// before it is bound.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.OnResetConfigListener"));
                return handle;
            }

            /// <summary>
            /// Frees the class reference before the base release and prevents a double free on
            /// repeated Dispose.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Keeps a global copy of the object's class and immediately frees the short-lived
            /// local reference.
            /// </summary>
            public IOnResetConfigListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// Uses the object's own class rather than the interface's.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Static delegate cache so the callback wrapper is created only once and stays
            /// reachable.
            /// </summary>
            static Delegate cb_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            #pragma warning disable 0169
            /// <summary>
            /// Reached by the runtime through the handler name given in the interface's Register
            /// attribute.
            /// </summary>
            static Delegate GetOnResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler ()
            {
                if (cb_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ == null)
                    cb_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_);
                return cb_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            }

            /// <summary>
            /// Called from Java with handles owned by the caller; both are wrapped without taking
            /// ownership before the managed method runs.
            /// </summary>
            static void n_OnResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IOnResetConfigListener __this = global::Java.Lang.Object.GetObject<IOnResetConfigListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.OnResetConfigCompleted (p0, p1);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID, resolved lazily against class_ref.
            /// </summary>
            IntPtr id_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            /// <summary>
            /// Calls onResetConfigCompleted on the wrapped Java object with the two arguments.
            /// </summary>
            public unsafe void OnResetConfigCompleted (ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                if (id_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ == IntPtr.Zero)
                    id_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onResetConfigCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V");
                // Two slots, in descriptor order.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                JNIEnv.CallVoidMethod (Handle, id_onResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_, __args);
            }

        }

        /// <summary>
        /// Java-visible implementation that forwards resets to a managed handler.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnResetConfigListenerImplementor")]
        internal sealed class IOnResetConfigListenerImplementor : global::Java.Lang.Object, IOnResetConfigListener {
        

            /// <summary>
            /// Two-step Java construction, after which sender is stored.
            /// </summary>
            public IOnResetConfigListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnResetConfigListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef
			)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

        
            /// <summary>
            /// Handler for completed resets; while null the callback is a no-op.
            /// </summary>
            public EventHandler<ResetConfigEventArgs> Handler;
            public void OnResetConfigCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                // Copy first so a handler detached concurrently cannot be called as null.
                EventHandler<ResetConfigEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new ResetConfigEventArgs (p0, p1));
            }

            /// <summary>
            /// Sender forwarded to every handler invocation.
            /// </summary>
            object sender;
            /// <summary>
            /// True when no handler is attached; requires a non-null value.
            /// </summary>
            internal static bool __IsEmpty (IOnResetConfigListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Immutable pair of the reset callback's arguments.
        /// </summary>
        public class ResetConfigEventArgs : global::System.EventArgs {
            public ResetConfigEventArgs (ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                this.p0 = p0;
                this.p1 = p1;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
            /// <summary>
            /// Null when Java reported no error.
            /// </summary>
            global::Java.Lang.Throwable p1;
            public global::Java.Lang.Throwable P1 {
                get { return p1; }
            }
        }
    }
}

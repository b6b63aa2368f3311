/*
 * Carries the lights-completed callback between Java and managed code; it reports a ReaderDevice,
 * a boxed Java Boolean and a throwable. The Invoker wraps a Java implementation so managed code
 * can call it; its static n_ method is Java's entry into a managed implementation; the Implementor
 * turns each callback into a managed EventHandler call with a LightsEventArgs. Because the second
 * argument is a Java.Lang.Boolean object rather than a primitive, it can be null and must be
 * checked before its value is read.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnLightsListener']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnLightsListenerInvoker")]
        public interface IOnLightsListener : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnLightsListener']/method[@name='onLightsOnCompleted' and count(parameter)=3 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Boolean'] and parameter[3][@type='java.lang.Throwable']]"
            [Register ("onLightsOnCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Boolean;Ljava/lang/Throwable;)V", "GetOnLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnLightsListenerInvoker, XamarinDataManLibrary")]
            void OnLightsOnCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Boolean p1, global::Java.Lang.Throwable p2);

        }

        /// <summary>
        /// Wraps a Java object implementing the lights listener so managed code can invoke it.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener", DoNotGenerateAcw=true)]
        internal class IOnLightsListenerInvoker : global::Java.Lang.Object, IOnLightsListener {

            /// <summary>
            /// Binds the Invoker to the Java lights listener interface.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener", typeof (IOnLightsListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's class, released in Dispose.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Maps handle to its managed peer; transfer controls who owns the reference
            /// afterwards.
            /// </summary>
            public static IOnLightsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnLightsListener> (handle, transfer);
            }

            /// <summary>
            /// Checked before the base constructor binds the handle; an object of another Java type
            /// throws InvalidCastException with its class name.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.OnLightsListener"));
                return handle;
            }

            /// <summary>
            /// Releases the class reference once and zeroes it so repeat calls do nothing extra.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Promotes the object's class reference to global scope because the local one is valid
            /// only during the current native call.
            /// </summary>
            public IOnLightsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// Per-object class, the same one OnLightsOnCompleted resolves its method ID against.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Static cache that keeps the callback delegate alive once created.
            /// </summary>
            static Delegate cb_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            #pragma warning disable 0169
            /// <summary>
            /// Looked up by the runtime through the handler name on the interface method when a
            /// managed implementation is registered.
            /// </summary>
            static Delegate GetOnLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler ()
            {
                if (cb_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_ == null)
                    cb_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_);
                return cb_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            }

            /// <summary>
            /// Java's entry point: all three arguments are object handles owned by the caller, so
            /// none is taken over; p1 may arrive as a null handle and resolve to null.
            /// </summary>
            static void n_OnLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
            {
                IOnLightsListener __this = global::Java.Lang.Object.GetObject<IOnLightsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                // Wraps the boxed Boolean; when Java passed null this yields null rather than
                // false.
                global::Java.Lang.Boolean p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p1, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Throwable p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p2, JniHandleOwnership.DoNotTransfer);
                __this.OnLightsOnCompleted (p0, p1, p2);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Cached per instance for this object's class.
            /// </summary>
            IntPtr id_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            /// <summary>
            /// Sends the call to the Java object; a null p1 is passed on as a null Boolean
            /// reference.
            /// </summary>
            public unsafe void OnLightsOnCompleted (ReaderDevice p0, global::Java.Lang.Boolean p1, global::Java.Lang.Throwable p2)
            {
                if (id_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_ == IntPtr.Zero)
                    id_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onLightsOnCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Boolean;Ljava/lang/Throwable;)V");
                // Three slots, ordered as in the descriptor: device, Boolean, throwable.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                JNIEnv.CallVoidMethod (Handle, id_onLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_, __args);
            }

        }

        /// <summary>
        /// Java-visible class whose onLightsOnCompleted forwards to a managed handler.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnLightsListenerImplementor")]
        internal sealed class IOnLightsListenerImplementor : global::Java.Lang.Object, IOnLightsListener {
        

            /// <summary>
            /// Java object is created and bound first; only then is sender recorded.
            /// </summary>
            public IOnLightsListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnLightsListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef
			)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

        
            /// <summary>
            /// Subscriber delegate; null means callbacks are ignored.
            /// </summary>
            public EventHandler<LightsEventArgs> Handler;
            public void OnLightsOnCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Boolean p1, global::Java.Lang.Throwable p2)
            {
                // Single read of Handler so that a concurrent removal cannot cause a null call.
                EventHandler<LightsEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new LightsEventArgs (p0, p1, p2));
            }

            /// <summary>
            /// Passed to the handler as its sender argument.
            /// </summary>
            object sender;
            /// <summary>
            /// Reports whether Handler is null; the argument must not be null.
            /// </summary>
            internal static bool __IsEmpty (IOnLightsListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Holds the callback arguments as received; P1 keeps the boxed Boolean, so test it for
        /// null before calling BooleanValue on it.
        /// </summary>
        public class LightsEventArgs : global::System.EventArgs {
            public LightsEventArgs (ReaderDevice p0, global::Java.Lang.Boolean p1, global::Java.Lang.Throwable p2)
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
            /// Backing field for P1; null is a possible value distinct from true and false.
            /// </summary>
            global::Java.Lang.Boolean p1;
            public global::Java.Lang.Boolean P1 {
                get { return p1; }
            }
            /// <summary>
            /// Backing field for P2; null when no error was reported.
            /// </summary>
            global::Java.Lang.Throwable p2;
            public global::Java.Lang.Throwable P2 {
                get { return p2; }
            }
        }
    }
}

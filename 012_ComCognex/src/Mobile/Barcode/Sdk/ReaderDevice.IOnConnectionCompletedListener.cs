/*
 * Carries the connection-completed callback between Java and managed code in both directions. The
 * interface is what managed code implements or receives; the Invoker wraps a Java object that
 * implements the Java interface so managed code can call it; the Implementor is a Java-visible
 * object whose callback raises a managed EventHandler with a ConnectionCompletedEventArgs. When
 * Java calls a managed implementation, the entry point is the Invoker's static n_ method, which
 * the runtime finds through the handler name in the interface's Register attribute.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnConnectionCompletedListener']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnConnectionCompletedListenerInvoker")]
        public interface IOnConnectionCompletedListener : IJavaObject {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnConnectionCompletedListener']/method[@name='onConnectionCompleted' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Throwable']]"
            [Register ("onConnectionCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V", "GetOnConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnConnectionCompletedListenerInvoker, XamarinDataManLibrary")]
            void OnConnectionCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1);

        }

        /// <summary>
        /// Wraps any Java object implementing the listener interface; DoNotGenerateAcw means no new
        /// Java class is produced for it, so it binds to the existing interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener", DoNotGenerateAcw=true)]
        internal class IOnConnectionCompletedListenerInvoker : global::Java.Lang.Object, IOnConnectionCompletedListener {

            /// <summary>
            /// Binds the Invoker to the Java interface; java_class_ref, used by Validate, comes
            /// from it.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener", typeof (IOnConnectionCompletedListenerInvoker));

            /// <summary>
            /// Global reference to the runtime class of the wrapped object; it is set in the
            /// constructor, released in Dispose, and used to look up the method ID in
            /// OnConnectionCompleted.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Returns the managed peer for handle, reusing or creating a wrapper; transfer states
            /// whether this call takes over the reference.
            /// </summary>
            public static IOnConnectionCompletedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnConnectionCompletedListener> (handle, transfer);
            }

            /// <summary>
            /// Runs inside the base constructor call, so a handle to an object that does not
            /// implement the Java interface is rejected before any wrapper is built; the message
            /// names the object's actual Java class.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.OnConnectionCompletedListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference before the base release; zeroing it afterwards
            /// makes a second Dispose skip the delete rather than free the same reference twice.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference that is only valid during the current
            /// native call, so a global copy is kept and the local one is deleted at once.
            /// </summary>
            public IOnConnectionCompletedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// Returns the wrapped object's own class rather than the interface, matching the class
            /// the method ID is looked up against.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Built on first request and kept in a static field, so the delegate handed to native
            /// code stays reachable and is created only once.
            /// </summary>
            static Delegate cb_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            #pragma warning disable 0169
            /// <summary>
            /// The runtime calls this when it registers the native method of a managed
            /// implementation; JNINativeWrapper wraps the static n_ method for the JNI call.
            /// </summary>
            static Delegate GetOnConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler ()
            {
                if (cb_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ == null)
                    cb_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_);
                return cb_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            }

            /// <summary>
            /// Java calls this with raw JNI handles; DoNotTransfer is used because those references
            /// belong to the calling native frame, and __this resolves to the managed object
            /// implementing the interface. p1 is whatever throwable Java passed, or null if it
            /// passed none.
            /// </summary>
            static void n_OnConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IOnConnectionCompletedListener __this = global::Java.Lang.Object.GetObject<IOnConnectionCompletedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.OnConnectionCompleted (p0, p1);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Per instance rather than static because it is resolved against this object's own
            /// class_ref, which can differ between wrapped objects.
            /// </summary>
            IntPtr id_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_;
            public unsafe void OnConnectionCompleted (ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                if (id_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ == IntPtr.Zero)
                    id_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onConnectionCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V");
                // Two argument slots on the stack, one for each parameter in the method
                // descriptor, in declaration order.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // Invokes the method on the wrapped Java object; the first call pays for the
                // method ID lookup, later calls reuse the cached ID.
                JNIEnv.CallVoidMethod (Handle, id_onConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_, __args);
            }

        }

        /// <summary>
        /// Registered under a separate Java class name, so a Java class exists that implements the
        /// interface and forwards each call into this managed object.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnConnectionCompletedListenerImplementor")]
        internal sealed class IOnConnectionCompletedListenerImplementor : global::Java.Lang.Object, IOnConnectionCompletedListener {
        

            /// <summary>
            /// Two-phase construction: StartCreateInstance allocates the Java object, the base
            /// constructor binds this wrapper to it, and FinishCreateInstance then runs the Java
            /// no-argument constructor.
            /// </summary>
            public IOnConnectionCompletedListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnConnectionCompletedListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef
			)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                // sender is stored after the Java object is fully built and becomes the first
                // argument every handler receives.
                this.sender = sender;
            }

        
            /// <summary>
            /// Null until a handler is attached; while it is null, callbacks from Java are dropped.
            /// </summary>
            public EventHandler<ConnectionCompletedEventArgs> Handler;
            public void OnConnectionCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                // The field is read once into a local, so a handler removed on another thread
                // between the null check and the call cannot turn into a NullReferenceException.
                EventHandler<ConnectionCompletedEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new ConnectionCompletedEventArgs (p0, p1));
            }

            /// <summary>
            /// Whatever object created this Implementor; passed through unchanged as the event
            /// sender.
            /// </summary>
            object sender;
            /// <summary>
            /// True exactly when no handler remains attached; value itself must not be null because
            /// the field is read without a check.
            /// </summary>
            internal static bool __IsEmpty (IOnConnectionCompletedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Carries the two callback arguments unchanged; both are fixed at construction and exposed
        /// read-only.
        /// </summary>
        public class ConnectionCompletedEventArgs : global::System.EventArgs {
            public ConnectionCompletedEventArgs (ReaderDevice p0, global::Java.Lang.Throwable p1)
            {
                // P0 returns this stored ReaderDevice reference.
                this.p0 = p0;
                // P1 returns this stored throwable, which can be null when Java passed none.
                this.p1 = p1;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
            global::Java.Lang.Throwable p1;
            public global::Java.Lang.Throwable P1 {
                get { return p1; }
            }
        }
    }
}

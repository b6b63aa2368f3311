/*
 * Carries the symbology callback between Java and managed code; it reports a ReaderDevice, a
 * Symbology constant, a boxed Java Boolean and a throwable. The Invoker wraps a Java
 * implementation of the interface for managed callers; its static n_ method lets Java reach a
 * managed implementation; the Implementor raises a managed EventHandler with a SymbologyEventArgs.
 * ReaderDevice.IsSymbologyEnabled and SetSymbologyEnabled take this interface as their listener,
 * and the Symbology argument is a wrapper for one of the constants bound by the Symbology class.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnSymbologyListener']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnSymbologyListenerInvoker")]
        public interface IOnSymbologyListener : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='OnSymbologyListener']/method[@name='onSymbologyEnabled' and count(parameter)=4 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='com.cognex.mobile.barcode.sdk.ReaderDevice.Symbology'] and parameter[3][@type='java.lang.Boolean'] and parameter[4][@type='java.lang.Throwable']]"
            [Register ("onSymbologyEnabled", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;Ljava/lang/Boolean;Ljava/lang/Throwable;)V", "GetOnSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnSymbologyListenerInvoker, XamarinDataManLibrary")]
            void OnSymbologyEnabled (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology p1, global::Java.Lang.Boolean p2, global::Java.Lang.Throwable p3);

        }

        /// <summary>
        /// Wrapper that lets managed code call a Java implementation of the symbology listener.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener", DoNotGenerateAcw=true)]
        internal class IOnSymbologyListenerInvoker : global::Java.Lang.Object, IOnSymbologyListener {

            /// <summary>
            /// Binds the Invoker to the Java interface; Validate tests instances against its class.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener", typeof (IOnSymbologyListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's class; released in Dispose.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Resolves handle to a managed peer; transfer decides ownership of the reference.
            /// </summary>
            public static IOnSymbologyListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnSymbologyListener> (handle, transfer);
            }

            /// <summary>
            /// Fails with InvalidCastException when the object behind handle does not implement the
            /// Java interface, reporting its real class name.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.OnSymbologyListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference once; setting it to zero keeps a second call from
            /// deleting again.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// The class handle from GetObjectClass is local to this native frame, so a global copy
            /// is taken and the local freed.
            /// </summary>
            public IOnSymbologyListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// The class used to resolve onSymbologyEnabled for this object.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Static cache of the callback delegate, filled once.
            /// </summary>
            static Delegate cb_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            #pragma warning disable 0169
            /// <summary>
            /// The handler name on the interface method points the runtime here; the delegate has
            /// four IntPtr slots after the environment and receiver, one per object argument.
            /// </summary>
            static Delegate GetOnSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler ()
            {
                if (cb_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_ == null)
                    cb_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_);
                return cb_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            }

            /// <summary>
            /// Java's entry point: each of the four arguments is an object handle owned by the
            /// caller and is wrapped without transfer.
            /// </summary>
            static void n_OnSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
            {
                IOnSymbologyListener __this = global::Java.Lang.Object.GetObject<IOnSymbologyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ReaderDevice p0 = global::Java.Lang.Object.GetObject<ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
                // Wraps the Symbology constant Java passed; it compares against the static
                // Symbology properties by its Java value, not by how the wrapper was obtained.
                ReaderDevice.Symbology p1 = global::Java.Lang.Object.GetObject<ReaderDevice.Symbology> (native_p1, JniHandleOwnership.DoNotTransfer);
                // Boxed Boolean; a null handle yields null, not false.
                global::Java.Lang.Boolean p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p2, JniHandleOwnership.DoNotTransfer);
                global::Java.Lang.Throwable p3 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p3, JniHandleOwnership.DoNotTransfer);
                __this.OnSymbologyEnabled (p0, p1, p2, p3);
            }
            #pragma warning restore 0169

            /// <summary>
            /// Method ID for this object's class, cached after the first call.
            /// </summary>
            IntPtr id_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_;
            /// <summary>
            /// Passes all four arguments to the Java method in descriptor order.
            /// </summary>
            public unsafe void OnSymbologyEnabled (ReaderDevice p0, ReaderDevice.Symbology p1, global::Java.Lang.Boolean p2, global::Java.Lang.Throwable p3)
            {
                if (id_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_ == IntPtr.Zero)
                    id_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "onSymbologyEnabled", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;Ljava/lang/Boolean;Ljava/lang/Throwable;)V");
                // Four slots: device, symbology, Boolean, throwable.
                JValue* __args = stackalloc JValue [4];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                __args [3] = new JValue (p3);
                JNIEnv.CallVoidMethod (Handle, id_onSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_, __args);
            }

        }

        /// <summary>
        /// Java-visible implementation of the symbology interface that forwards to a managed
        /// handler.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnSymbologyListenerImplementor")]
        internal sealed class IOnSymbologyListenerImplementor : global::Java.Lang.Object, IOnSymbologyListener {
        

            /// <summary>
            /// Allocates and binds the Java object, runs its constructor, then records sender.
            /// </summary>
            public IOnSymbologyListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_OnSymbologyListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef
			)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

        
            /// <summary>
            /// Subscriber for symbology callbacks; null means callbacks are dropped.
            /// </summary>
            public EventHandler<SymbologyEventArgs> Handler;
            public void OnSymbologyEnabled (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology p1, global::Java.Lang.Boolean p2, global::Java.Lang.Throwable p3)
            {
                // One read of Handler, so the null check and the invocation use the same delegate.
                EventHandler<SymbologyEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new SymbologyEventArgs (p0, p1, p2, p3));
            }

            /// <summary>
            /// Object given to handlers as sender.
            /// </summary>
            object sender;
            /// <summary>
            /// True when Handler is null; value must be non-null.
            /// </summary>
            internal static bool __IsEmpty (IOnSymbologyListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Carries the four callback arguments unchanged and exposes them read-only.
        /// </summary>
        public class SymbologyEventArgs : global::System.EventArgs {
            public SymbologyEventArgs (ReaderDevice p0, ReaderDevice.Symbology p1, global::Java.Lang.Boolean p2, global::Java.Lang.Throwable p3)
            {
                this.p0 = p0;
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
            }
            ReaderDevice p0;
            public ReaderDevice P0 {
                get { return p0; }
            }
            ReaderDevice.Symbology p1;
            public ReaderDevice.Symbology P1 {
                get { return p1; }
            }
            /// <summary>
            /// Boxed Boolean; check for null before reading it with BooleanValue.
            /// </summary>
            global::Java.Lang.Boolean p2;
            public global::Java.Lang.Boolean P2 {
                get { return p2; }
            }
            /// <summary>
            /// Null unless Java reported an error.
            /// </summary>
            global::Java.Lang.Throwable p3;
            public global::Java.Lang.Throwable P3 {
                get { return p3; }
            }
        }
    }
}

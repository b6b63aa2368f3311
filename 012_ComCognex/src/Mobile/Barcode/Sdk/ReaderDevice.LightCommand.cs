/*
 * Binds a protected Java interface nested in ReaderDevice that produces command strings for the
 * lights and interprets a DmccResponse. The interface is visible only to this assembly and to
 * ReaderDevice subclasses, and ReaderDevice.LightCommand returns it. When a Java object
 * implementing it reaches managed code, it is wrapped by ILightCommandInvoker, named in the
 * interface's Register attribute, which calls the Java methods through cached method IDs. Each
 * method also has a static n_ callback so Java can call a managed implementation; those callbacks
 * convert strings, booleans and boolean arrays between the two sides.
 */
using System;
using System.Text;

using Android.Runtime;
using Com.Cognex.Dataman.Sdk;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='LightCommand']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker")]
        protected internal interface ILightCommand : IJavaObject {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='LightCommand']/method[@name='get' and count(parameter)=0]"
            [Register ("get", "()Ljava/lang/String;", "GetGetHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, XamarinDataManLibrary")]
            string Get ();

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='LightCommand']/method[@name='isOn' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DmccResponse']]"
            [Register ("isOn", "(Lcom/cognex/dataman/sdk/DmccResponse;)Z", "GetIsOn_Lcom_cognex_dataman_sdk_DmccResponse_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, XamarinDataManLibrary")]
            bool IsOn (global::Com.Cognex.Dataman.Sdk.DmccResponse p0);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='LightCommand']/method[@name='set' and count(parameter)=1 and parameter[1][@type='boolean[]']]"
            [Register ("set", "([Z)Ljava/lang/String;", "GetSet_arrayZHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, XamarinDataManLibrary")]
            string Set (bool[] p0);

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='LightCommand']/method[@name='setAll' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setAll", "(Z)Ljava/lang/String;", "GetSetAll_ZHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, XamarinDataManLibrary")]
            string SetAll (bool p0);

        }

        /// <summary>
        /// Wraps a Java LightCommand implementation so managed code can call get, isOn, set and
        /// setAll on it.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand", DoNotGenerateAcw=true)]
        internal class ILightCommandInvoker : global::Java.Lang.Object, ILightCommand {

            /// <summary>
            /// Binds the Invoker to the Java interface; the Validate instance check uses its class
            /// handle.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand", typeof (ILightCommandInvoker));

            /// <summary>
            /// Global reference to the wrapped object's class; all four method IDs below are looked
            /// up against it.
            /// </summary>
            global::System.IntPtr class_ref;

            /// <summary>
            /// Returns the managed peer for handle; transfer decides whether this call owns the
            /// reference afterwards.
            /// </summary>
            public static ILightCommand GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<ILightCommand> (handle, transfer);
            }

            /// <summary>
            /// Stops the constructor from binding an object that does not implement the Java
            /// interface, with a message naming its real class.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.LightCommand"));
                return handle;
            }

            /// <summary>
            /// Frees the class reference once; zeroing it makes a repeated Dispose harmless to that
            /// reference.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Keeps a global copy of the object's class because the local reference from
            /// GetObjectClass ends with the current native call.
            /// </summary>
            public ILightCommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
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
            /// The object's own class, so lookups find the implementing class's methods.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Static cache of the get callback delegate.
            /// </summary>
            static Delegate cb_get;
            #pragma warning disable 0169
            /// <summary>
            /// Located by the runtime through the handler name on the Get declaration.
            /// </summary>
            static Delegate GetGetHandler ()
            {
                if (cb_get == null)
                    cb_get = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Get);
                return cb_get;
            }

            /// <summary>
            /// Java calls this for get on a managed implementation; the returned string becomes a
            /// new Java string reference that Java takes over, and a null return becomes a null
            /// reference.
            /// </summary>
            static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString (__this.Get ());
            }
            #pragma warning restore 0169

            /// <summary>
            /// Cached method ID for get; zero until the first call.
            /// </summary>
            IntPtr id_get;
            public string Get ()
            {
                if (id_get == IntPtr.Zero)
                    id_get = JNIEnv.GetMethodID (class_ref, "get", "()Ljava/lang/String;");
                // CallObjectMethod returns a local string reference; GetString converts it and,
                // with TransferLocalRef, releases it.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_get), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Static cache of the isOn callback delegate.
            /// </summary>
            static Delegate cb_isOn_Lcom_cognex_dataman_sdk_DmccResponse_;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on the IsOn declaration; the delegate returns bool,
            /// which goes back to Java as its boolean result.
            /// </summary>
            static Delegate GetIsOn_Lcom_cognex_dataman_sdk_DmccResponse_Handler ()
            {
                if (cb_isOn_Lcom_cognex_dataman_sdk_DmccResponse_ == null)
                    cb_isOn_Lcom_cognex_dataman_sdk_DmccResponse_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsOn_Lcom_cognex_dataman_sdk_DmccResponse_);
                return cb_isOn_Lcom_cognex_dataman_sdk_DmccResponse_;
            }

            /// <summary>
            /// The DmccResponse handle belongs to Java's frame, so it is wrapped without transfer
            /// before the managed IsOn runs.
            /// </summary>
            static bool n_IsOn_Lcom_cognex_dataman_sdk_DmccResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Cognex.Dataman.Sdk.DmccResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret =  __this.IsOn (p0);
                return __ret;
            }
            #pragma warning restore 0169

            /// <summary>
            /// Cached ID for isOn, resolved on first use.
            /// </summary>
            IntPtr id_isOn_Lcom_cognex_dataman_sdk_DmccResponse_;
            /// <summary>
            /// Asks the Java object whether the given response means the lights are on; the result
            /// is a primitive boolean, so no reference is released.
            /// </summary>
            public unsafe bool IsOn (global::Com.Cognex.Dataman.Sdk.DmccResponse p0)
            {
                if (id_isOn_Lcom_cognex_dataman_sdk_DmccResponse_ == IntPtr.Zero)
                    id_isOn_Lcom_cognex_dataman_sdk_DmccResponse_ = JNIEnv.GetMethodID (class_ref, "isOn", "(Lcom/cognex/dataman/sdk/DmccResponse;)Z");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                bool __rm = JNIEnv.CallBooleanMethod (Handle, id_isOn_Lcom_cognex_dataman_sdk_DmccResponse_, __args);
                return __rm;
            }

            /// <summary>
            /// Static cache of the set callback delegate.
            /// </summary>
            static Delegate cb_set_arrayZ;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on the Set declaration.
            /// </summary>
            static Delegate GetSet_arrayZHandler ()
            {
                if (cb_set_arrayZ == null)
                    cb_set_arrayZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_arrayZ);
                return cb_set_arrayZ;
            }

            /// <summary>
            /// Java calls this for set on a managed implementation; the Java boolean array is
            /// copied into a managed array before the call.
            /// </summary>
            static IntPtr n_Set_arrayZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Copy, not a view: changes to p0 do not reach the Java array until CopyArray
                // below.
                bool[] p0 = (bool[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (bool));
                IntPtr __ret = JNIEnv.NewString (__this.Set (p0));
                // After the managed Set returns, its changes to the array are written back into
                // the Java array, so Java sees any modification; for example if Set flips element
                // 0 from false to true, Java's array shows true afterwards.
                if (p0 != null)
                    JNIEnv.CopyArray (p0, native_p0);
                return __ret;
            }
            #pragma warning restore 0169

            /// <summary>
            /// Cached ID for set.
            /// </summary>
            IntPtr id_set_arrayZ;
            public unsafe string Set (bool[] p0)
            {
                if (id_set_arrayZ == IntPtr.Zero)
                    id_set_arrayZ = JNIEnv.GetMethodID (class_ref, "set", "([Z)Ljava/lang/String;");
                // Copies the managed array into a new Java boolean array held as a local
                // reference.
                IntPtr native_p0 = JNIEnv.NewArray (p0);
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // The returned command string is converted and its local reference released in the
                // same step.
                var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_set_arrayZ, __args), JniHandleOwnership.TransferLocalRef);
                // Only for a non-null array: changes the Java side made are copied back into p0,
                // then the temporary Java array is freed.
                if (p0 != null) {
                    JNIEnv.CopyArray (native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                }
                return __rm;
            }

            /// <summary>
            /// Static cache of the setAll callback delegate.
            /// </summary>
            static Delegate cb_setAll_Z;
            #pragma warning disable 0169
            /// <summary>
            /// Reached through the handler name on the SetAll declaration; the bool parameter maps
            /// to the Z in the descriptor.
            /// </summary>
            static Delegate GetSetAll_ZHandler ()
            {
                if (cb_setAll_Z == null)
                    cb_setAll_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAll_Z);
                return cb_setAll_Z;
            }

            /// <summary>
            /// Java's entry for setAll; p0 arrives as a plain bool and the returned string becomes
            /// a new Java reference for the caller.
            /// </summary>
            static IntPtr n_SetAll_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ILightCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString (__this.SetAll (p0));
            }
            #pragma warning restore 0169

            /// <summary>
            /// Cached ID for setAll.
            /// </summary>
            IntPtr id_setAll_Z;
            /// <summary>
            /// Sends the single flag to the Java object and returns its string result converted to
            /// a managed string.
            /// </summary>
            public unsafe string SetAll (bool p0)
            {
                if (id_setAll_Z == IntPtr.Zero)
                    id_setAll_Z = JNIEnv.GetMethodID (class_ref, "setAll", "(Z)Ljava/lang/String;");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_setAll_Z, __args), JniHandleOwnership.TransferLocalRef);
            }

        }
    }
}

/*
 * Binds a Java record that holds a map from string keys to Java Long values. Getting Services
 * wraps the Java map as a managed dictionary. Setting it converts a managed dictionary into a Java
 * map reference, which is released after the call. The paired n_ callbacks let Java reach managed
 * overrides. The two constructors create the Java object empty or from a starting map.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Records
{
    [global::Android.Runtime.Register("com/cognex/dataman/sdk/cognamer/records/ServicesRecord", DoNotGenerateAcw = true)]
    public class ServicesRecord : global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord
    {
        /// <summary>
        /// Hides the inherited class_ref so that lookups made here resolve against this record
        /// class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java record. transfer decides whether the given reference is taken
        /// over or only duplicated.
        /// </summary>
        protected ServicesRecord(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static Delegate cb_getServices;
 static Delegate GetGetServicesHandler ()
 {
 if (cb_getServices == null)
 cb_getServices = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServices);
 return cb_getServices;
 }

 static IntPtr n_GetServices (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Records.ServicesRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.ServicesRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Converts the managed dictionary into a Java map local reference and returns it to the Java
 // caller.
 return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Long>.ToLocalJniHandle (__this.Services);
 }

        static Delegate cb_setServices_Ljava_util_Map_;
 static Delegate GetSetServices_Ljava_util_Map_Handler ()
 {
 if (cb_setServices_Ljava_util_Map_ == null)
 cb_setServices_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetServices_Ljava_util_Map_);
 return cb_setServices_Ljava_util_Map_;
 }

 static void n_SetServices_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Records.ServicesRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.ServicesRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Wraps the Java map without taking the caller's reference. The wrapper works on that Java map
 // rather than on a copy.
 global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Long> values = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Long>.FromJniHandle (native_values, JniHandleOwnership.DoNotTransfer);
 __this.Services = values;
 }

        /// <summary>
        /// Values are Java.Lang.Long objects rather than long, so they cross JNI without being
        /// converted from primitives.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Long> Services {
            [Register ("getServices", "()Ljava/util/Map;", "GetGetServicesHandler")]
            get {
                const string __id = "getServices.()Ljava/util/Map;";
                try {
                    // Returns a JavaDictionary over the Java map and takes over the returned
                    // reference. A null map gives null.
                    return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Long>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            [Register ("setServices", "(Ljava/util/Map;)V", "GetSetServices_Ljava_util_Map_Handler")]
            set {
                const string __id = "setServices.(Ljava/util/Map;)V";
                // A JavaDictionary passes its own Java map. Any other dictionary is first copied
                // into a new Java map.
                IntPtr native_value = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Long>.ToLocalJniHandle (value);
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                try {
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                    // Keeps value reachable until the Java call has returned, so its Java map is
                    // not released while the handle is in use.
                    GC.KeepAlive (value);
                }
            }
        }

        [Register (".ctor", "()V", "")]
        public ServicesRecord () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        [Register (".ctor", "(Ljava/util/Map;)V", "")]
        public unsafe ServicesRecord (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Long> services) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java object is already attached, so no second Java record is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            // Uses the same conversion as the setter. The resulting local reference is deleted
            // once construction finishes.
            IntPtr native_services = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Long>.ToLocalJniHandle (services);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_services);
                SetHandle (_members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;)V", GetType (), __args).Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_services);
                // Keeps services reachable until the Java constructor has returned and its
                // temporary reference has been deleted.
                GC.KeepAlive (services);
            }
        }
        /// <summary>
        /// Member table for this record class. Services, the callbacks and both constructors
        /// resolve through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/records/ServicesRecord", typeof (ServicesRecord));
    }
}

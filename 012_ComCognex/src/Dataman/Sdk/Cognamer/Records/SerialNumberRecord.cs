/*
 * Binds a Java record that holds one serial-number string. The SerialNumber property converts
 * between .NET and Java strings on every get and set, calling the Java getter and setter through
 * _members. The paired n_ callbacks let Java calls reach a managed override. The two constructors
 * create the Java object empty or with a starting serial number, using the same Handle check and
 * two-step creation as the packet classes.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Records
{
    [global::Android.Runtime.Register("com/cognex/dataman/sdk/cognamer/records/SerialNumberRecord", DoNotGenerateAcw = true)]
    public class SerialNumberRecord : global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord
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
        protected SerialNumberRecord(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static Delegate cb_getSerialNumber;
 static Delegate GetGetSerialNumberHandler ()
 {
 if (cb_getSerialNumber == null)
 cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerialNumber);
 return cb_getSerialNumber;
 }

 static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Records.SerialNumberRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.SerialNumberRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Creates a new Java string local reference from the managed value, for the Java caller to use.
 return JNIEnv.NewString (__this.SerialNumber);
 }

        static Delegate cb_setSerialNumber_Ljava_lang_String_;
 static Delegate GetSetSerialNumber_Ljava_lang_String_Handler ()
 {
 if (cb_setSerialNumber_Ljava_lang_String_ == null)
 cb_setSerialNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSerialNumber_Ljava_lang_String_);
 return cb_setSerialNumber_Ljava_lang_String_;
 }

 static void n_SetSerialNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
 {
 global::Com.Cognex.Dataman.Sdk.Cognamer.Records.SerialNumberRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.SerialNumberRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
 // Copies the Java string without taking its reference, which stays owned by the calling frame.
 string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
 __this.SerialNumber = value;
 }

        /// <summary>
        /// Each get returns a fresh .NET string copied from Java, so two reads give equal but
        /// separate strings.
        /// </summary>
        public virtual unsafe string SerialNumber {
            [Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")]
            get {
                const string __id = "getSerialNumber.()Ljava/lang/String;";
                try {
                    // GetString copies the Java string and releases the returned local reference.
                    // A Java null becomes null.
                    return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            [Register ("setSerialNumber", "(Ljava/lang/String;)V", "GetSetSerialNumber_Ljava_lang_String_Handler")]
            set {
                const string __id = "setSerialNumber.(Ljava/lang/String;)V";
                // The local reference for the value lives only for the call and is deleted in the
                // finally block even if the Java setter throws.
                IntPtr native_value = JNIEnv.NewString (value);
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                try {
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        [Register (".ctor", "()V", "")]
        public SerialNumberRecord () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java object is already attached, so no second Java record is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe SerialNumberRecord (string serialNumber) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // A null serialNumber gives a zero handle, which reaches the Java constructor as null.
            IntPtr native_serialNumber = JNIEnv.NewString (serialNumber);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_serialNumber);
                SetHandle (_members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args).Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
            } finally {
                // The Java constructor has returned by this point, so the string reference is no
                // longer needed.
                JNIEnv.DeleteLocalRef (native_serialNumber);
            }
        }
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/records/SerialNumberRecord", typeof (SerialNumberRecord));
    }
}

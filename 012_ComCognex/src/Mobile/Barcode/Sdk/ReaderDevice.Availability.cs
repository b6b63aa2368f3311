/*
 * Exposes the three constants of a Java enum nested in the Java ReaderDevice class as managed
 * static properties, together with the enum's valueOf and values methods. Each constant getter
 * looks up its static field ID on first use, caches it in a static IntPtr, then reads the field on
 * every call and wraps the returned reference. The getters, ValueOf, Values and the dispatch
 * overrides all use the one Java class handle held by _members.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$Availability", DoNotGenerateAcw=true)]
        public sealed class Availability : global::Java.Lang.Enum {

            /// <summary>
            /// Binds this managed type to the named Java class; class_ref and the static method
            /// lookups in ValueOf and Values all come from this single instance.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$Availability", typeof (Availability));

            /// <summary>
            /// Zero until the first read of Available; afterwards it holds the JNI field ID, which
            /// stays valid while the class is loaded, so the name lookup is done once.
            /// </summary>
            static IntPtr AVAILABLE_jfieldId;

            [Register ("AVAILABLE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability Available {
                get {
                    // First call only: the field is resolved by name and type descriptor, and a
                    // descriptor that does not match the Java declaration makes this lookup fail.
                    if (AVAILABLE_jfieldId == IntPtr.Zero)
                        AVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVAILABLE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;");
                    // GetStaticObjectField yields a new local reference; TransferLocalRef hands it
                    // to the wrapper, which takes ownership, so nothing is left here to delete.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (JNIEnv.GetStaticObjectField (class_ref, AVAILABLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Same lazy cache as for Available, keyed to the UNAVAILABLE field.
            /// </summary>
            static IntPtr UNAVAILABLE_jfieldId;

            [Register ("UNAVAILABLE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability Unavailable {
                get {
                    // On first read this resolves UNAVAILABLE; later reads skip straight to the
                    // field read.
                    if (UNAVAILABLE_jfieldId == IntPtr.Zero)
                        UNAVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNAVAILABLE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (JNIEnv.GetStaticObjectField (class_ref, UNAVAILABLE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache for the UNKNOWN field ID, filled on the first read of Unknown.
            /// </summary>
            static IntPtr UNKNOWN_jfieldId;

            [Register ("UNKNOWN")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability Unknown {
                get {
                    // The Java field name is the exact string "UNKNOWN"; renaming the managed
                    // property does not change it.
                    if (UNKNOWN_jfieldId == IntPtr.Zero)
                        UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability ValueOf (string name)
            {
                // The managed name becomes a Java string local reference that has to be freed; the
                // finally block frees it whether valueOf returns or throws.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    // One argument slot on the stack, matching the single String parameter in the
                    // valueOf descriptor.
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_name);
                    // Java's valueOf matches the exact constant name, so "AVAILABLE" returns that
                    // constant while "Available" fails because the case differs.
                    global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", __args).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [Register ("values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability[] Values ()
            {
                // The key is the method name, a dot, then the JNI descriptor: no arguments,
                // returning an array of this enum.
                const string __id = "values.()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;";
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // Java's values returns a fresh array in declaration order; GetArray copies it
                // into a managed array of wrappers and releases the Java array's local reference.
                return (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability));
            }

            /// <summary>
            /// Handle of the Java enum class used by the three field lookups above.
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
            /// Together with ThresholdType this tells the runtime which Java class and managed type
            /// this wrapper binds.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime to wrap an existing Java constant; being internal, code outside
            /// the assembly obtains instances only through the static properties, ValueOf or
            /// Values.
            /// </summary>
            internal Availability (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

        }
    }
}

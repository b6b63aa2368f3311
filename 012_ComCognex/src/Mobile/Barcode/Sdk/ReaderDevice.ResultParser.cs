/*
 * Binds the Java ResultParser enum nested in ReaderDevice: eight constants as static properties,
 * the instance method getDescription as the Description property, plus valueOf and values. Each
 * constant getter caches its static field ID on first use, then reads the field on every access
 * and wraps the returned local reference. ReaderDevice.Parser reads and writes a value of this
 * type, so these constants are what callers pass to it.
 */
using System;
using System.Text;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser", DoNotGenerateAcw=true)]
        public sealed class ResultParser : global::Java.Lang.Enum {

            /// <summary>
            /// Binds this managed type to the Java enum class; constant lookups, Description and
            /// the static calls all go through it.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser", typeof (ResultParser));

            /// <summary>
            /// Cached field ID for AAMVA; zero until Aamva is first read.
            /// </summary>
            static IntPtr AAMVA_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='AAMVA']"
            [Register ("AAMVA")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Aamva {
                get {
                    // First read resolves the field "AAMVA"; later reads skip this lookup.
                    if (AAMVA_jfieldId == IntPtr.Zero)
                        AAMVA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AAMVA", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    // The local reference from the field read is handed to the wrapper, which owns
                    // and releases it.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, AAMVA_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for AUTO.
            /// </summary>
            static IntPtr AUTO_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='AUTO']"
            [Register ("AUTO")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Auto {
                get {
                    // Resolves "AUTO" on first read.
                    if (AUTO_jfieldId == IntPtr.Zero)
                        AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for GS1.
            /// </summary>
            static IntPtr GS1_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='GS1']"
            [Register ("GS1")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Gs1 {
                get {
                    // Resolves "GS1" on first read; the managed name Gs1 differs only in case.
                    if (GS1_jfieldId == IntPtr.Zero)
                        GS1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GS1", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, GS1_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for HIBC.
            /// </summary>
            static IntPtr HIBC_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='HIBC']"
            [Register ("HIBC")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Hibc {
                get {
                    // Resolves "HIBC" on first read.
                    if (HIBC_jfieldId == IntPtr.Zero)
                        HIBC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIBC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, HIBC_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for ISBT128.
            /// </summary>
            static IntPtr ISBT128_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='ISBT128']"
            [Register ("ISBT128")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Isbt128 {
                get {
                    // Resolves "ISBT128" on first read.
                    if (ISBT128_jfieldId == IntPtr.Zero)
                        ISBT128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ISBT128", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, ISBT128_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for IUID.
            /// </summary>
            static IntPtr IUID_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='IUID']"
            [Register ("IUID")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Iuid {
                get {
                    // Resolves "IUID" on first read.
                    if (IUID_jfieldId == IntPtr.Zero)
                        IUID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IUID", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, IUID_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for NONE.
            /// </summary>
            static IntPtr NONE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='NONE']"
            [Register ("NONE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser None {
                get {
                    // Resolves "NONE" on first read; the property is named None, so comparisons in
                    // managed code should use this property rather than a null check.
                    if (NONE_jfieldId == IntPtr.Zero)
                        NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for SCM.
            /// </summary>
            static IntPtr SCM_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/field[@name='SCM']"
            [Register ("SCM")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser Scm {
                get {
                    // Resolves "SCM" on first read.
                    if (SCM_jfieldId == IntPtr.Zero)
                        SCM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCM", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;");
                    // Every read repeats the JNI field fetch; only the ID is cached, so a value
                    // used in a loop is better read once into a local.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (JNIEnv.GetStaticObjectField (class_ref, SCM_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/method[@name='getDescription' and count(parameter)=0]"
            [Register ("getDescription", "()Ljava/lang/String;", "")]
            public unsafe string Description {
                // Nothing is cached here; each access calls getDescription on the Java constant
                // and converts the result.
                get {
                    // Key is the Java method name, a dot and its descriptor: no arguments,
                    // returning String.
                    const string __id = "getDescription.()Ljava/lang/String;";
                    try {
                        // Calls getDescription through the object's own class, so a constant whose
                        // Java class overrides it gets its own text.
                        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                        // Converts the returned local string reference and releases it; a null
                        // Java string comes back as null.
                        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    } finally {
                    }
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser ValueOf (string name)
            {
                // Converts the name to a Java string local reference, freed in the finally block
                // on both success and failure.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_name);
                    // Matches Java constant names exactly, so "GS1" resolves and "Gs1" does not.
                    global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;", __args).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ResultParser']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser[] Values ()
            {
                // Key for values: name, a dot and the descriptor returning an array of this enum.
                const string __id = "values.()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ResultParser;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // Java hands back a new array in declaration order; GetArray copies it into
                    // managed wrappers and releases the Java array reference.
                    return (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ResultParser));
                } finally {
                }
            }

            /// <summary>
            /// Class handle shared by every field lookup in this type.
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
            /// Together with ThresholdType, identifies the Java class and managed type this wrapper
            /// binds for the runtime.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }


            /// <summary>
            /// Used by the runtime to wrap an existing Java constant; not reachable from outside
            /// the assembly.
            /// </summary>
            internal ResultParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

        }
    }
}

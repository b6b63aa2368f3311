/*
 * Exposes the six constants of the Java ReadStringEncoding enum nested in ReaderDevice as managed
 * static properties, plus valueOf and values. Each getter caches its static field ID on first use
 * and reads the field on every call, wrapping the local reference it gets back. Instances are
 * passed to ReaderDevice.SetReadStringEncoding and returned by GetReadStringEncoding. The managed
 * property names differ from the Java field names, so the string inside each getter, not the
 * property name, decides which constant is read.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding", DoNotGenerateAcw=true)]
        public sealed class ReadStringEncoding : global::Java.Lang.Enum {

            /// <summary>
            /// Binds this managed type to the Java enum class; class_ref and the static method
            /// calls all go through it.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding", typeof (ReadStringEncoding));

            /// <summary>
            /// Zero until Iso88591 is first read, then the cached field ID for ISO_8859_1.
            /// </summary>
            static IntPtr ISO_8859_1_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='ISO_8859_1']"
            [Register ("ISO_8859_1")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding Iso88591 {
                get {
                    // First read only: resolves the field named "ISO_8859_1" with this enum's type
                    // descriptor.
                    if (ISO_8859_1_jfieldId == IntPtr.Zero)
                        ISO_8859_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ISO_8859_1", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    // Reads the field and gives the local reference to the wrapper, which takes
                    // ownership.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, ISO_8859_1_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for ISO_8859_2, filled on the first read of Iso88592.
            /// </summary>
            static IntPtr ISO_8859_2_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='ISO_8859_2']"
            [Register ("ISO_8859_2")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding Iso88592 {
                get {
                    // Resolves "ISO_8859_2" once; the underscore spelling must match the Java
                    // field exactly.
                    if (ISO_8859_2_jfieldId == IntPtr.Zero)
                        ISO_8859_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ISO_8859_2", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, ISO_8859_2_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache for the Shift_JIS field, whose Java name is mixed case.
            /// </summary>
            static IntPtr Shift_JIS_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='Shift_JIS']"
            [Register ("Shift_JIS")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding ShiftJIS {
                get {
                    // The lookup string is "Shift_JIS" exactly; the managed name ShiftJIS plays no
                    // part in the lookup.
                    if (Shift_JIS_jfieldId == IntPtr.Zero)
                        Shift_JIS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Shift_JIS", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, Shift_JIS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID behind Utf16.
            /// </summary>
            static IntPtr UTF_16_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='UTF_16']"
            [Register ("UTF_16")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding Utf16 {
                get {
                    // Looks up "UTF_16" on first read.
                    if (UTF_16_jfieldId == IntPtr.Zero)
                        UTF_16_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UTF_16", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, UTF_16_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID behind Utf32.
            /// </summary>
            static IntPtr UTF_32_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='UTF_32']"
            [Register ("UTF_32")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding Utf32 {
                get {
                    // Looks up "UTF_32" on first read; later reads only fetch the field value.
                    if (UTF_32_jfieldId == IntPtr.Zero)
                        UTF_32_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UTF_32", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, UTF_32_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID behind Utf8.
            /// </summary>
            static IntPtr UTF_8_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/field[@name='UTF_8']"
            [Register ("UTF_8")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding Utf8 {
                get {
                    // Looks up "UTF_8" on first read.
                    if (UTF_8_jfieldId == IntPtr.Zero)
                        UTF_8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UTF_8", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;");
                    // Each read crosses JNI again and yields a wrapper around the constant; the ID
                    // lookup is the only part that is cached.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (JNIEnv.GetStaticObjectField (class_ref, UTF_8_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding ValueOf (string name)
            {
                // Converts the managed name to a Java string local reference; the finally block
                // frees it whether or not valueOf succeeds.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_name);
                    // Java's valueOf expects the Java constant name, so "Shift_JIS" or "UTF_8"
                    // resolves while the managed names "ShiftJIS" or "Utf8" do not.
                    global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;", __args).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='ReadStringEncoding']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding[] Values ()
            {
                // Key for the static values method: name, a dot, then the descriptor returning an
                // array of this enum.
                const string __id = "values.()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReadStringEncoding;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // Java returns a new array in declaration order; GetArray builds the managed
                    // array of wrappers and releases the Java array's local reference.
                    return (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.ReadStringEncoding));
                } finally {
                }
            }

            /// <summary>
            /// Class handle used by every field lookup in this type.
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
            /// With ThresholdType, tells the runtime which Java class and managed type this wrapper
            /// stands for.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }


            /// <summary>
            /// Runtime-only constructor for wrapping an existing Java constant; callers obtain
            /// instances through the static members.
            /// </summary>
            internal ReadStringEncoding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

        }
    }
}

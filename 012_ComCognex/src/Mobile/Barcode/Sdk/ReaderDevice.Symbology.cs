/*
 * Binds the Java Symbology enum nested in ReaderDevice: thirty-two constants as managed static
 * properties, the instance methods getDMCC and getName as the DMCC and Name properties, plus
 * valueOf and values. Each constant getter resolves its static field ID the first time it is read,
 * caches it in its own static IntPtr, then on every read fetches the field value and wraps the
 * returned local reference. Instances are passed to ReaderDevice.IsSymbologyEnabled and
 * SetSymbologyEnabled and come back as the Symbology argument of IOnSymbologyListener. The Java
 * field name inside each getter, not the managed property name, decides which constant is read.
 */
using System;
using System.Text;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk {
    public abstract partial class ReaderDevice : global::Java.Lang.Object {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']"
        [global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$Symbology", DoNotGenerateAcw=true)]
        public sealed class Symbology : global::Java.Lang.Enum {

            /// <summary>
            /// Binds this managed type to the Java enum class; every field lookup, DMCC, Name,
            /// ValueOf and Values goes through this instance.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice$Symbology", typeof (Symbology));

            /// <summary>
            /// Zero until Azteccode is first read; after that it holds the field ID for AZTECCODE
            /// and the lookup is not repeated.
            /// </summary>
            static IntPtr AZTECCODE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='AZTECCODE']"
            [Register ("AZTECCODE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Azteccode {
                get {
                    // First read only: resolves "AZTECCODE" by name and by this enum's type
                    // descriptor; both must match the Java declaration or the lookup fails.
                    if (AZTECCODE_jfieldId == IntPtr.Zero)
                        AZTECCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AZTECCODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    // GetStaticObjectField returns a new local reference; TransferLocalRef hands
                    // it to the wrapper, which releases it, so the getter leaves no reference
                    // behind.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, AZTECCODE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C11, filled on the first read.
            /// </summary>
            static IntPtr C11_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C11']"
            [Register ("C11")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C11 {
                get {
                    // The property and the Java field share the name C11 here; the lookup uses the
                    // string, so renaming the property does not affect it.
                    if (C11_jfieldId == IntPtr.Zero)
                        C11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C11", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    // Each read fetches the field again, so reading C11 twice does two JNI field
                    // reads but only one ID lookup.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C11_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C128.
            /// </summary>
            static IntPtr C128_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C128']"
            [Register ("C128")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C128 {
                get {
                    // Resolves "C128" on the first read of the property.
                    if (C128_jfieldId == IntPtr.Zero)
                        C128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C128", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C128_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C25.
            /// </summary>
            static IntPtr C25_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C25']"
            [Register ("C25")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C25 {
                get {
                    // Resolves "C25" on first read; later reads go straight to the field fetch.
                    if (C25_jfieldId == IntPtr.Zero)
                        C25_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C25", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C25_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C39.
            /// </summary>
            static IntPtr C39_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C39']"
            [Register ("C39")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C39 {
                get {
                    // Resolves "C39"; the separate constant C39_CONVERT_TO_C32 has its own cache
                    // and lookup below.
                    if (C39_jfieldId == IntPtr.Zero)
                        C39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C39", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C39_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C39_CONVERT_TO_C32, distinct from the one for C39.
            /// </summary>
            static IntPtr C39_CONVERT_TO_C32_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C39_CONVERT_TO_C32']"
            [Register ("C39_CONVERT_TO_C32")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C39ConvertToC32 {
                get {
                    // The underscored Java name is looked up as written; the managed name
                    // C39ConvertToC32 drops the underscores.
                    if (C39_CONVERT_TO_C32_jfieldId == IntPtr.Zero)
                        C39_CONVERT_TO_C32_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C39_CONVERT_TO_C32", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C39_CONVERT_TO_C32_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for C93.
            /// </summary>
            static IntPtr C93_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='C93']"
            [Register ("C93")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C93 {
                get {
                    // Resolves "C93" on first read.
                    if (C93_jfieldId == IntPtr.Zero)
                        C93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C93", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, C93_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for CODABAR.
            /// </summary>
            static IntPtr CODABAR_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='CODABAR']"
            [Register ("CODABAR")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Codabar {
                get {
                    // Resolves "CODABAR" on first read; the managed property is named Codabar.
                    if (CODABAR_jfieldId == IntPtr.Zero)
                        CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODABAR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, CODABAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for DATABAR.
            /// </summary>
            static IntPtr DATABAR_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='DATABAR']"
            [Register ("DATABAR")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Databar {
                get {
                    // Resolves "DATABAR" on first read.
                    if (DATABAR_jfieldId == IntPtr.Zero)
                        DATABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATABAR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, DATABAR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for DATAMATRIX.
            /// </summary>
            static IntPtr DATAMATRIX_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='DATAMATRIX']"
            [Register ("DATAMATRIX")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Datamatrix {
                get {
                    // Resolves "DATAMATRIX" on first read; the property is Datamatrix, with only
                    // the first letter capitalised.
                    if (DATAMATRIX_jfieldId == IntPtr.Zero)
                        DATAMATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATAMATRIX", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, DATAMATRIX_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for DOTCODE.
            /// </summary>
            static IntPtr DOTCODE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='DOTCODE']"
            [Register ("DOTCODE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Dotcode {
                get {
                    // Resolves "DOTCODE" on first read.
                    if (DOTCODE_jfieldId == IntPtr.Zero)
                        DOTCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOTCODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, DOTCODE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for EAN_UCC.
            /// </summary>
            static IntPtr EAN_UCC_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='EAN_UCC']"
            [Register ("EAN_UCC")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology EanUcc {
                get {
                    // Resolves "EAN_UCC"; the managed name EanUcc removes the underscore.
                    if (EAN_UCC_jfieldId == IntPtr.Zero)
                        EAN_UCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN_UCC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, EAN_UCC_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for FOUR_STATE_AUS; each of the FOUR_STATE constants has its own
            /// cache.
            /// </summary>
            static IntPtr FOUR_STATE_AUS_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='FOUR_STATE_AUS']"
            [Register ("FOUR_STATE_AUS")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateAus {
                get {
                    // Resolves "FOUR_STATE_AUS" on first read of FourStateAus.
                    if (FOUR_STATE_AUS_jfieldId == IntPtr.Zero)
                        FOUR_STATE_AUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_AUS", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_AUS_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for FOUR_STATE_IMB.
            /// </summary>
            static IntPtr FOUR_STATE_IMB_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='FOUR_STATE_IMB']"
            [Register ("FOUR_STATE_IMB")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateImb {
                get {
                    // Resolves "FOUR_STATE_IMB" on first read of FourStateImb.
                    if (FOUR_STATE_IMB_jfieldId == IntPtr.Zero)
                        FOUR_STATE_IMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_IMB", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_IMB_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for FOUR_STATE_JAP.
            /// </summary>
            static IntPtr FOUR_STATE_JAP_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='FOUR_STATE_JAP']"
            [Register ("FOUR_STATE_JAP")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateJap {
                get {
                    // Resolves "FOUR_STATE_JAP" on first read of FourStateJap.
                    if (FOUR_STATE_JAP_jfieldId == IntPtr.Zero)
                        FOUR_STATE_JAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_JAP", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_JAP_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for FOUR_STATE_RMC.
            /// </summary>
            static IntPtr FOUR_STATE_RMC_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='FOUR_STATE_RMC']"
            [Register ("FOUR_STATE_RMC")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateRmc {
                get {
                    // Resolves "FOUR_STATE_RMC" on first read of FourStateRmc.
                    if (FOUR_STATE_RMC_jfieldId == IntPtr.Zero)
                        FOUR_STATE_RMC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_RMC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_RMC_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for FOUR_STATE_UPU.
            /// </summary>
            static IntPtr FOUR_STATE_UPU_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='FOUR_STATE_UPU']"
            [Register ("FOUR_STATE_UPU")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateUpu {
                get {
                    // Resolves "FOUR_STATE_UPU" on first read of FourStateUpu.
                    if (FOUR_STATE_UPU_jfieldId == IntPtr.Zero)
                        FOUR_STATE_UPU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_UPU", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_UPU_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for I2O5.
            /// </summary>
            static IntPtr I2O5_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='I2O5']"
            [Register ("I2O5")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology I2o5 {
                get {
                    // The lookup string is "I2O5" exactly as written; the managed name I2o5
                    // lowercases the third character, which matters only for the C# name.
                    if (I2O5_jfieldId == IntPtr.Zero)
                        I2O5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "I2O5", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, I2O5_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for MAXICODE.
            /// </summary>
            static IntPtr MAXICODE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='MAXICODE']"
            [Register ("MAXICODE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Maxicode {
                get {
                    // Resolves "MAXICODE" on first read.
                    if (MAXICODE_jfieldId == IntPtr.Zero)
                        MAXICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAXICODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, MAXICODE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for MICROPDF417, separate from the PDF417 cache.
            /// </summary>
            static IntPtr MICROPDF417_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='MICROPDF417']"
            [Register ("MICROPDF417")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Micropdf417 {
                get {
                    // Resolves "MICROPDF417" on first read of Micropdf417.
                    if (MICROPDF417_jfieldId == IntPtr.Zero)
                        MICROPDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MICROPDF417", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, MICROPDF417_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for MSI.
            /// </summary>
            static IntPtr MSI_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='MSI']"
            [Register ("MSI")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Msi {
                get {
                    // Resolves "MSI" on first read.
                    if (MSI_jfieldId == IntPtr.Zero)
                        MSI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MSI", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, MSI_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for OCR.
            /// </summary>
            static IntPtr OCR_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='OCR']"
            [Register ("OCR")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Ocr {
                get {
                    // Resolves "OCR" on first read; it is passed to the same symbology methods as
                    // the barcode constants.
                    if (OCR_jfieldId == IntPtr.Zero)
                        OCR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OCR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, OCR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for PDF417.
            /// </summary>
            static IntPtr PDF417_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='PDF417']"
            [Register ("PDF417")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Pdf417 {
                get {
                    // Resolves "PDF417" on first read.
                    if (PDF417_jfieldId == IntPtr.Zero)
                        PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PDF417", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, PDF417_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for PHARMACODE.
            /// </summary>
            static IntPtr PHARMACODE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='PHARMACODE']"
            [Register ("PHARMACODE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Pharmacode {
                get {
                    // Resolves "PHARMACODE" on first read.
                    if (PHARMACODE_jfieldId == IntPtr.Zero)
                        PHARMACODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PHARMACODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, PHARMACODE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for PLANET.
            /// </summary>
            static IntPtr PLANET_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='PLANET']"
            [Register ("PLANET")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Planet {
                get {
                    // Resolves "PLANET" on first read.
                    if (PLANET_jfieldId == IntPtr.Zero)
                        PLANET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLANET", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, PLANET_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for POSTNET.
            /// </summary>
            static IntPtr POSTNET_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='POSTNET']"
            [Register ("POSTNET")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Postnet {
                get {
                    // Resolves "POSTNET" on first read.
                    if (POSTNET_jfieldId == IntPtr.Zero)
                        POSTNET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POSTNET", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, POSTNET_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for QR.
            /// </summary>
            static IntPtr QR_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='QR']"
            [Register ("QR")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Qr {
                get {
                    // Resolves "QR" on first read; the managed property is Qr.
                    if (QR_jfieldId == IntPtr.Zero)
                        QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, QR_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for RPC.
            /// </summary>
            static IntPtr RPC_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='RPC']"
            [Register ("RPC")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Rpc {
                get {
                    // Resolves "RPC" on first read.
                    if (RPC_jfieldId == IntPtr.Zero)
                        RPC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RPC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, RPC_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for TELEPEN.
            /// </summary>
            static IntPtr TELEPEN_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='TELEPEN']"
            [Register ("TELEPEN")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Telepen {
                get {
                    // Resolves "TELEPEN" on first read.
                    if (TELEPEN_jfieldId == IntPtr.Zero)
                        TELEPEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TELEPEN", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, TELEPEN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for UNKNOWN; this belongs to Symbology and is separate from the
            /// UNKNOWN cache in Availability.
            /// </summary>
            static IntPtr UNKNOWN_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='UNKNOWN']"
            [Register ("UNKNOWN")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Unknown {
                get {
                    // Resolves "UNKNOWN" against this enum's class with this enum's descriptor, so
                    // it never returns the Availability constant of the same name.
                    if (UNKNOWN_jfieldId == IntPtr.Zero)
                        UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for UPC_EAN.
            /// </summary>
            static IntPtr UPC_EAN_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='UPC_EAN']"
            [Register ("UPC_EAN")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology UpcEan {
                get {
                    // Resolves "UPC_EAN"; the managed name UpcEan drops the underscore.
                    if (UPC_EAN_jfieldId == IntPtr.Zero)
                        UPC_EAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPC_EAN", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, UPC_EAN_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached field ID for VERICODE.
            /// </summary>
            static IntPtr VERICODE_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/field[@name='VERICODE']"
            [Register ("VERICODE")]
            public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Vericode {
                get {
                    // Resolves "VERICODE" on first read.
                    if (VERICODE_jfieldId == IntPtr.Zero)
                        VERICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERICODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
                    // As with every constant here, only the field ID is cached, so each read costs
                    // a JNI field fetch and wraps the result afresh.
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.GetStaticObjectField (class_ref, VERICODE_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/method[@name='getDMCC' and count(parameter)=0]"
            [Register ("getDMCC", "()Ljava/lang/String;", "")]
            public unsafe string DMCC {
                // Not cached: each access calls getDMCC on the Java constant and converts the
                // result.
                get {
                    // Key is the method name, a dot and its descriptor: no arguments, returning
                    // String.
                    const string __id = "getDMCC.()Ljava/lang/String;";
                    try {
                        // Dispatches through the object's own class, so a constant whose Java
                        // class overrides getDMCC returns its own value.
                        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                        // Converts the returned local string reference and releases it; a null
                        // Java string comes back as null.
                        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    } finally {
                    }
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/method[@name='getName' and count(parameter)=0]"
            [Register ("getName", "()Ljava/lang/String;", "")]
            public unsafe string Name {
                // Each access calls getName on the Java constant; nothing is stored on the managed
                // side.
                get {
                    const string __id = "getName.()Ljava/lang/String;";
                    try {
                        // Same dispatch as DMCC, through the constant's own Java class.
                        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                        // The local reference is released as part of the conversion to a managed
                        // string.
                        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    } finally {
                    }
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology ValueOf (string name)
            {
                // Converts the name to a Java string local reference; the finally block frees it
                // whether valueOf returns or throws.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new global::Java.Interop.JniArgumentValue (native_name);
                    // valueOf matches the Java constant name, so "C39_CONVERT_TO_C32" resolves
                    // while the managed name "C39ConvertToC32" does not.
                    global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", __args).Handle, JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/class[@name='Symbology']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "")]
            public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology[] Values ()
            {
                // Key for the static values method: name, a dot and the descriptor returning an
                // array of Symbology.
                const string __id = "values.()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // Java's values returns a new array in declaration order; GetArray copies it
                    // into managed wrappers and releases the Java array's local reference, so the
                    // managed array can be changed without affecting Java.
                    return (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology));
                } finally {
                }
            }

            /// <summary>
            /// Class handle used by every static field lookup above.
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
            /// binds.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }


            /// <summary>
            /// Runtime-only constructor for wrapping an existing Java constant; outside code
            /// obtains instances through the static members, ValueOf or Values.
            /// </summary>
            internal Symbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

        }
    }
}

/*
 * Wraps a Java read-result object as a managed peer so C# code can read its values through JNI.
 * Each property getter calls the matching Java getter through the shared _members table and turns
 * the returned JNI value (int, boolean, string, Bitmap or Symbology) into a managed value. For
 * calls coming from Java, each property has a Get…Handler connector that builds and caches a
 * delegate to an n_ method. The runtime uses that delegate when a managed subclass overrides the
 * property, so Java calls reach the override. Instances come only from existing Java references,
 * through the protected handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReadResult", DoNotGenerateAcw=true)]
	public class ReadResult : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Binds the Java class name to this managed type. Every getter reaches it through
		/// JniPeerMembers, where method IDs are looked up and cached by their "name.signature" key;
		/// class_ref and ThresholdClass read its class handle.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReadResult", typeof (ReadResult));

		/// <summary>
		/// Holds the connector delegate for getID. It stays null until the runtime first asks for
		/// the handler, and later requests reuse it.
		/// </summary>
		static Delegate cb_getID;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the ID getter names this method, and the runtime finds it by
		/// that name when a managed subclass overrides ID.
		/// </summary>
		static Delegate GetGetIDHandler ()
		{
			// Built on first request. CreateDelegate wraps n_GetID so that a managed exception
			// raised inside it goes to the runtime's exception handling rather than unwinding into
			// Java frames.
			if (cb_getID == null)
				cb_getID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetID);
			return cb_getID;
		}

		/// <summary>
		/// Entry point for calls from Java: jnienv and native__this are raw JNI pointers.
		/// DoNotTransfer is used because the Java caller still owns the reference, so the peer
		/// lookup must not delete it.
		/// </summary>
		static int n_GetID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The property is virtual, so a managed override of ID runs here, and its int goes
			// back to Java unchanged.
			return __this.ID;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getID' and count(parameter)=0]"
		public virtual unsafe int ID {
			// Ties this getter to Java getID with signature ()I, meaning no arguments and an int
			// result, and names GetGetIDHandler as its connector.
			[Register ("getID", "()I", "GetGetIDHandler")]
			get {
				// Cache key for the Java method ID: name, a dot, then the JNI signature. It must
				// match the Java method exactly, or the lookup fails at runtime.
				const string __id = "getID.()I";
				try {
					// Makes a virtual Java call, so a Java subclass's getID runs. The argument
					// pointer is null because the method takes no parameters.
					return JniPeerMembers.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getImage;
#pragma warning disable 0169
		static Delegate GetGetImageHandler ()
		{
			if (cb_getImage == null)
				cb_getImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImage);
			return cb_getImage;
		}

		static IntPtr n_GetImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a new local reference to the Bitmap behind the managed
			// value, or a null handle when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.Image);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getImage' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Bitmap Image {
			[Register ("getImage", "()Landroid/graphics/Bitmap;", "GetGetImageHandler")]
			get {
				const string __id = "getImage.()Landroid/graphics/Bitmap;";
				try {
					// TransferLocalRef lets GetObject take over the returned local reference,
					// reusing or creating the managed Bitmap peer, so no separate DeleteLocalRef
					// is needed. A null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getImageGraphics;
#pragma warning disable 0169
		static Delegate GetGetImageGraphicsHandler ()
		{
			if (cb_getImageGraphics == null)
				cb_getImageGraphics = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImageGraphics);
			return cb_getImageGraphics;
		}

		static IntPtr n_GetImageGraphics (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString copies the managed string into a new Java string and returns its local
			// reference; a null managed string becomes a null handle.
			return JNIEnv.NewString (__this.ImageGraphics);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getImageGraphics' and count(parameter)=0]"
		public virtual unsafe string ImageGraphics {
			[Register ("getImageGraphics", "()Ljava/lang/String;", "GetGetImageGraphicsHandler")]
			get {
				const string __id = "getImageGraphics.()Ljava/lang/String;";
				try {
					// GetString copies the Java string into a managed string and, because of
					// TransferLocalRef, releases the local reference afterwards. A null Java
					// string yields null.
					return JNIEnv.GetString (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getIsGS1;
#pragma warning disable 0169
		static Delegate GetGetIsGS1Handler ()
		{
			if (cb_getIsGS1 == null)
				cb_getIsGS1 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetIsGS1);
			return cb_getIsGS1;
		}

		static bool n_GetIsGS1 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's bool to Java as a JNI boolean.
			return __this.IsGS1;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getIsGS1' and count(parameter)=0]"
		public virtual unsafe bool IsGS1 {
			[Register ("getIsGS1", "()Z", "GetGetIsGS1Handler")]
			get {
				const string __id = "getIsGS1.()Z";
				try {
					// Signature ()Z means a boolean result, so the Boolean invoke variant is used.
					// With the wrong variant, the returned JNI value would be misread.
					return JniPeerMembers.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_isGoodRead;
#pragma warning disable 0169
		static Delegate GetIsGoodReadHandler ()
		{
			if (cb_isGoodRead == null)
				cb_isGoodRead = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGoodRead);
			return cb_isGoodRead;
		}

		static bool n_IsGoodRead (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same pattern as n_GetIsGS1, but for isGoodRead. Note that the Java name keeps its
			// "is" prefix without a "get".
			return __this.IsGoodRead;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='isGoodRead' and count(parameter)=0]"
		public virtual unsafe bool IsGoodRead {
			[Register ("isGoodRead", "()Z", "GetIsGoodReadHandler")]
			get {
				const string __id = "isGoodRead.()Z";
				try {
					// Key and signature must say isGoodRead, not getIsGoodRead, because the Java
					// method name has no get prefix even though the managed property looks like
					// the others.
					return JniPeerMembers.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getParsedJSON;
#pragma warning disable 0169
		static Delegate GetGetParsedJSONHandler ()
		{
			if (cb_getParsedJSON == null)
				cb_getParsedJSON = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParsedJSON);
			return cb_getParsedJSON;
		}

		static IntPtr n_GetParsedJSON (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Like the other string connectors, a new Java string is created for each call; Java
			// receives it as the method's return value.
			return JNIEnv.NewString (__this.ParsedJSON);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getParsedJSON' and count(parameter)=0]"
		public virtual unsafe string ParsedJSON {
			[Register ("getParsedJSON", "()Ljava/lang/String;", "GetGetParsedJSONHandler")]
			get {
				const string __id = "getParsedJSON.()Ljava/lang/String;";
				try {
					// Parsed JSON text comes back as a plain string; no JSON handling happens
					// here.
					return JNIEnv.GetString (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getParsedText;
#pragma warning disable 0169
		static Delegate GetGetParsedTextHandler ()
		{
			if (cb_getParsedText == null)
				cb_getParsedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParsedText);
			return cb_getParsedText;
		}

		static IntPtr n_GetParsedText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ParsedText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getParsedText' and count(parameter)=0]"
		public virtual unsafe string ParsedText {
			[Register ("getParsedText", "()Ljava/lang/String;", "GetGetParsedTextHandler")]
			get {
				const string __id = "getParsedText.()Ljava/lang/String;";
				try {
					// Same string marshalling as ImageGraphics: the value is copied and the local
					// reference freed in one step.
					return JNIEnv.GetString (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getReadString;
#pragma warning disable 0169
		static Delegate GetGetReadStringHandler ()
		{
			if (cb_getReadString == null)
				cb_getReadString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReadString);
			return cb_getReadString;
		}

		static IntPtr n_GetReadString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the override's string to a Java local reference for the return value.
			return JNIEnv.NewString (__this.ReadString);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getReadString' and count(parameter)=0]"
		public virtual unsafe string ReadString {
			[Register ("getReadString", "()Ljava/lang/String;", "GetGetReadStringHandler")]
			get {
				const string __id = "getReadString.()Ljava/lang/String;";
				try {
					// Copies the Java string result; an empty Java string stays an empty managed
					// string, and null stays null.
					return JNIEnv.GetString (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSymbology;
#pragma warning disable 0169
		static Delegate GetGetSymbologyHandler ()
		{
			if (cb_getSymbology == null)
				cb_getSymbology = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbology);
			return cb_getSymbology;
		}

		static IntPtr n_GetSymbology (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Symbology is a Java object type nested in ReaderDevice. Java gets a fresh local
			// reference to the peer's Java object.
			return JNIEnv.ToLocalJniHandle (__this.Symbology);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getSymbology' and count(parameter)=0]"
		public virtual unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Symbology {
			[Register ("getSymbology", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "GetGetSymbologyHandler")]
			get {
				const string __id = "getSymbology.()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;";
				try {
					// As with Image, GetObject takes ownership of the returned reference and
					// yields the managed Symbology peer, or null.
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getXml;
#pragma warning disable 0169
		static Delegate GetGetXmlHandler ()
		{
			if (cb_getXml == null)
				cb_getXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetXml);
			return cb_getXml;
		}

		static IntPtr n_GetXml (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's XML text as a new Java string.
			return JNIEnv.NewString (__this.Xml);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']/method[@name='getXml' and count(parameter)=0]"
		public virtual unsafe string Xml {
			[Register ("getXml", "()Ljava/lang/String;", "GetGetXmlHandler")]
			get {
				const string __id = "getXml.()Ljava/lang/String;";
				try {
					// The XML string is copied as is; nothing parses it here.
					return JNIEnv.GetString (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Hides the base class's class_ref so code in this type gets this Java class's jclass
		/// handle from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's table makes the invoke helpers resolve method IDs against this
		/// Java class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this type's Java class and managed type to the
		/// Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value decides whether the peer takes
		/// over, copies or only borrows the handle. The runtime calls this constructor when it
		/// creates peers for Java results such as those above.
		/// </summary>
		protected ReadResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

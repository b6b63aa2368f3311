/*
 * Wraps a Java result-collector class so .NET code can build one, forward calls to it over JNI,
 * and receive its listener callbacks as .NET events. A call made from .NET goes from a public
 * virtual member into the shared _members table, which finds the Java method by name and signature
 * and calls it on this object's Java handle. A call made from Java to a method that a managed
 * subclass overrides enters through a static n_ method, which looks up the managed instance and
 * calls the same virtual member. The two listener callbacks reach .NET through one implementor
 * object that both events register with SetResultCollectorListener. A nested invoker wraps
 * listener objects that exist only in Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector;

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector", DoNotGenerateAcw=true)]
	public class ResultCollector : global::Java.Lang.Object, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener {
		/// <summary>
		/// Shared per-type JNI lookup table, keyed to the Java class path, that every member below
		/// uses to resolve and cache method IDs. Because it is static, all instances share the
		/// resolved IDs, and the type argument ties the Java class to this managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector", typeof (ResultCollector));
		
		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared member table. It is internal so
		/// code in the same assembly can pass it to JNI calls that need the class rather than an
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime uses this table for virtual dispatch, so a subclass that does not override
		/// it resolves methods against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this gives the Java class that matches this managed type.
		/// The runtime compares it with the instance's real type to decide whether a call must skip
		/// a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type recorded in the member table. For a subclass instance, GetType()
		/// differs from this value, which marks the object as a derived peer.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle without creating a new Java instance. The transfer
		/// argument says whether this wrapper takes over the JNI reference or only borrows it.
		/// </summary>
		protected ResultCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/constructor[@name='ResultCollector' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.util.EnumSet'] and parameter[3][@type='java.util.concurrent.Executor']]"
		[Register (".ctor", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/util/EnumSet;Ljava/util/concurrent/Executor;)V", "")]
		public unsafe ResultCollector (global::Com.Cognex.Dataman.Sdk.DataManSystem system, global::Java.Util.EnumSet expectedResultTypes, global::Java.Util.Concurrent.IExecutor executor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, for example when the object
			// is being activated from Java. Creating a second Java instance here would leave the
			// wrapper bound to the wrong object.
			if (Handle != IntPtr.Zero)
				return;
		
			// JNI constructor signature: the system object, the EnumSet of expected result types
			// and the Executor, returning void.
			const string __id = "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/util/EnumSet;Ljava/util/concurrent/Executor;)V";
			try {
				// Each null argument is passed as IntPtr.Zero, so Java receives null for it. Any
				// check against null happens on the Java side.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (system == null ? IntPtr.Zero : ((global::Java.Lang.Object) system).Handle);
				__args [1] = new JniArgumentValue (expectedResultTypes == null ? IntPtr.Zero : ((global::Java.Lang.Object) expectedResultTypes).Handle);
				__args [2] = new JniArgumentValue (executor == null ? IntPtr.Zero : ((global::Java.Lang.Object) executor).Handle);
				// StartCreateInstance builds the Java object and passes this.GetType(). For a
				// managed subclass it therefore creates the matching Java subclass, so calls
				// coming back from Java reach the overrides.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				// The new local reference becomes this wrapper's handle. TransferLocalRef hands
				// ownership to the wrapper, which turns it into a lasting reference, so the local
				// reference is not freed separately here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes the two-step creation that StartCreateInstance began. Until this
				// returns, the Java constructor has not been run against the now-registered peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the three argument wrappers from being collected and finalized while their
				// raw handles are still in use by the JNI call above. The calls sit in finally so
				// they run even when creation throws.
				GC.KeepAlive (system);
				GC.KeepAlive (expectedResultTypes);
				GC.KeepAlive (executor);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getter callback. It stays null until
		/// GetGetResultCacheLengthHandler first runs.
		/// </summary>
		static Delegate? cb_getResultCacheLength;

#pragma warning disable 0169
		static Delegate GetGetResultCacheLengthHandler () 
		{
			if (cb_getResultCacheLength == null)
				cb_getResultCacheLength = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetResultCacheLength);

			return cb_getResultCacheLength;
		}
#pragma warning restore 0169

		/// <summary>
		/// Entry point from Java when a managed subclass overrides the getter. It looks up the
		/// managed wrapper for the Java this pointer without taking ownership of the handle and
		/// returns the virtual property, so the override's value goes back to Java.
		/// </summary>
		static int n_GetResultCacheLength (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ResultCacheLength;
		}

		static Delegate? cb_setResultCacheLength_I;

#pragma warning disable 0169
		static Delegate GetSetResultCacheLength_IHandler () 
		{
			if (cb_setResultCacheLength_I == null)
				cb_setResultCacheLength_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetResultCacheLength_I);

			return cb_setResultCacheLength_I;
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter callback from Java: it finds the managed instance and assigns through the virtual
		/// property, so a managed override of the setter sees values that Java code sets.
		/// </summary>
		static void n_SetResultCacheLength_I (IntPtr jnienv, IntPtr native__this, int resultCacheLength)
		{
			Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ResultCacheLength = resultCacheLength;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='getResultCacheLength' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='setResultCacheLength' and count(parameter)=1 and parameter[1][@type='int']]"
		public unsafe virtual int ResultCacheLength {
			// The third Register argument names the handler factory above. That link is how a
			// subclass override becomes reachable from Java.
			[Register ("getResultCacheLength", "()I", "GetGetResultCacheLengthHandler")]
			get {
				const string __id = "getResultCacheLength.()I";
			
				// The id string joins the Java method name and its JNI signature ("()I", returning
				// int). For a managed subclass, the invoke helper calls the Java implementation of
				// this class directly, so the base call does not loop back into the override.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}

			[Register ("setResultCacheLength", "(I)V", "GetSetResultCacheLength_IHandler")]
			set {
				const string __id = "setResultCacheLength.(I)V";
			
				// One int argument is put into a stack buffer. It lives only for this call, which
				// is enough because JNI copies primitive values.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the timeout getter callback. It follows the same lazy pattern as the
		/// cache-length delegates but uses the J (64-bit long) marshaling shape.
		/// </summary>
		static Delegate? cb_getResultTimeOut;
#pragma warning disable 0169
		static Delegate GetGetResultTimeOutHandler () 
		{
			if (cb_getResultTimeOut == null)
				cb_getResultTimeOut = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetResultTimeOut);

			return cb_getResultTimeOut;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the managed ResultTimeOut to Java as a long, matching the "()J" signature, so no
		/// narrowing takes place across the boundary.
		/// </summary>
		static long n_GetResultTimeOut (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ResultTimeOut;
		}

		static Delegate? cb_setResultTimeOut_J;
#pragma warning disable 0169
		static Delegate GetSetResultTimeOut_JHandler () 
		{
			if (cb_setResultTimeOut_J == null)
				cb_setResultTimeOut_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetResultTimeOut_J);

			return cb_setResultTimeOut_J;
		}
#pragma warning restore 0169

		/// <summary>
		/// Lets Java code assign the timeout through a managed override of the setter. The value
		/// arrives as a 64-bit long.
		/// </summary>
		static void n_SetResultTimeOut_J (IntPtr jnienv, IntPtr native__this, long resultTimeOut)
		{
			Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ResultTimeOut = resultTimeOut;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='getResultTimeOut' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='setResultTimeOut' and count(parameter)=1 and parameter[1][@type='long']]"
		public unsafe virtual long ResultTimeOut {
			[Register ("getResultTimeOut", "()J", "GetGetResultTimeOutHandler")]
			get {
				const string __id = "getResultTimeOut.()J";
			
				// Uses the Int64 invoke helper because the Java getter returns long. Using the
				// Int32 helper with this signature would not match the Java method.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}

			[Register ("setResultTimeOut", "(J)V", "GetSetResultTimeOut_JHandler")]
			set {
				const string __id = "setResultTimeOut.(J)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Passes the 64-bit value unchanged to the Java setter. Any range check or unit
				// handling is left to the Java implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate? cb_clearCachedResults;
#pragma warning disable 0169
		static Delegate GetClearCachedResultsHandler () 
		{
			if (cb_clearCachedResults == null)
				cb_clearCachedResults = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearCachedResults);

			return cb_clearCachedResults;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for ClearCachedResults, used only when a managed subclass overrides it.
		/// It borrows the handle and calls the virtual method.
		/// </summary>
		static void n_ClearCachedResults (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ClearCachedResults ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='clearCachedResults' and count(parameter)=0]"
		[Register ("clearCachedResults", "()V", "GetClearCachedResultsHandler")]
		public unsafe virtual void ClearCachedResults ()
		{
			const string __id = "clearCachedResults.()V";
		
			// Has no arguments, so it passes null for the argument buffer. Whatever the Java
			// method does to the cache happens entirely on the Java side.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_emptyResultQueue;
#pragma warning disable 0169
		static Delegate GetEmptyResultQueueHandler () 
		{
			if (cb_emptyResultQueue == null)
				cb_emptyResultQueue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EmptyResultQueue);

			return cb_emptyResultQueue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for EmptyResultQueue. It forwards to the virtual method in the same way
		/// as the other no-argument callbacks.
		/// </summary>
		static void n_EmptyResultQueue (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EmptyResultQueue ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='emptyResultQueue' and count(parameter)=0]"
		[Register ("emptyResultQueue", "()V", "GetEmptyResultQueueHandler")]
		public unsafe virtual void EmptyResultQueue ()
		{
			const string __id = "emptyResultQueue.()V";
		
			// Like ClearCachedResults, it is a no-argument void call forwarded as is. It is a
			// separate Java method, so overriding one does not affect the other.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_onCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler () 
		{
			if (cb_onCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
				cb_onCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);

			return cb_onCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Runs when Java delivers quality data to a managed override. It turns the JNI handles for
		/// the system object and the Java string into managed values, borrowing both, and then
		/// calls the virtual handler.
		/// </summary>
		static void n_OnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, IntPtr native_codeQualityData)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. DoNotTransfer leaves the caller's
			// local reference alone because JNI frees it when this native callback returns.
			string? codeQualityData = global::Android.Runtime.JNIEnv.GetString (native_codeQualityData, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operators only silence nullable warnings. A null from Java still
			// reaches the override as null, so overrides should check their arguments.
			__this.OnCodeQualityDataArrived (dataManSystem!, codeQualityData!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onCodeQualityDataArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
		[Register ("onCodeQualityDataArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler")]
		public unsafe virtual void OnCodeQualityDataArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, string codeQualityData)
		{
			const string __id = "onCodeQualityDataArrived.(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V";
		
			// Creates a JNI local reference holding a copy of the managed string. It must be freed
			// below, or repeated calls on a long-lived thread would fill the local reference
			// table.
			IntPtr native_codeQualityData = JNIEnv.NewString (codeQualityData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (native_codeQualityData);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the string's local reference even when the Java call throws. The string
				// was created only for this call, so nothing else refers to it.
				JNIEnv.DeleteLocalRef (native_codeQualityData);
				// Keeps the system wrapper alive until after the JNI call, so its handle cannot be
				// finalized while Java is still using it.
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
#pragma warning disable 0169
		static Delegate GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler () 
		{
			if (cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ == null)
				cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_);

			return cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Image callback entry from Java. It carries an int result id alongside the system object
		/// and a Bitmap, and the PPLIL marshaling shape matches that object–int–object order.
		/// </summary>
		static void n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, int resultId, IntPtr native_image)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			// The bitmap is looked up as a borrowed reference. If Java passes null, the override
			// receives null even though the parameter is passed with the null-forgiving operator.
			global::Android.Graphics.Bitmap? image = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_image, JniHandleOwnership.DoNotTransfer);
			__this.OnImageArrived (dataManSystem!, resultId, image!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onImageArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Bitmap']]"
		[Register ("onImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V", "GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler")]
		public unsafe virtual void OnImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, int resultId, global::Android.Graphics.Bitmap? image)
		{
			const string __id = "onImageArrived.(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V";
		
			// No string is converted here, so there is no local reference to free and no
			// try/finally. Both object arguments are ordinary wrappers whose handles are passed as
			// they are.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
			// The result id is passed as a primitive int, unchanged, so Java can match this image
			// to other data reported with the same id.
			__args [1] = new JniArgumentValue (resultId);
			__args [2] = new JniArgumentValue (image == null ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps both wrappers alive through the JNI call just above. These calls come after
			// the call rather than in a finally block.
			GC.KeepAlive (dataManSystem);
			GC.KeepAlive (image);
		}

		static Delegate? cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler () 
		{
			if (cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
				cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);

			return cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Graphics callback entry from Java. It has the same object–int–string shape as the
		/// read-string and XML-result callbacks, so it shares their marshaling delegate type but
		/// not their handler.
		/// </summary>
		static void n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, int resultId, IntPtr native_imageGraphics)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			string? imageGraphics = global::Android.Runtime.JNIEnv.GetString (native_imageGraphics, JniHandleOwnership.DoNotTransfer);
			__this.OnImageGraphicsArrived (dataManSystem!, resultId, imageGraphics!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onImageGraphicsArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onImageGraphicsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler")]
		public unsafe virtual void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, int resultId, string imageGraphics)
		{
			const string __id = "onImageGraphicsArrived.(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V";
		
			// The graphics payload arrives as a managed string and must become a Java string
			// first. That local reference is freed in the finally block.
			IntPtr native_imageGraphics = JNIEnv.NewString (imageGraphics);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (resultId);
				__args [2] = new JniArgumentValue (native_imageGraphics);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_imageGraphics);
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler () 
		{
			if (cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
				cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);

			return cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-string callback entry from Java. It hands the decoded string and its result id to
		/// the virtual handler so a managed subclass can act on them.
		/// </summary>
		static void n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, int resultId, IntPtr native_readString)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			string? readString = global::Android.Runtime.JNIEnv.GetString (native_readString, JniHandleOwnership.DoNotTransfer);
			__this.OnReadStringArrived (dataManSystem!, resultId, readString!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onReadStringArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onReadStringArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler")]
		public unsafe virtual void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, int resultId, string readString)
		{
			const string __id = "onReadStringArrived.(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V";
		
			// Converts the read string to a Java string for the base implementation. The result id
			// goes alongside it, letting the Java side link this string with other data reported
			// under the same id.
			IntPtr native_readString = JNIEnv.NewString (readString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (resultId);
				__args [2] = new JniArgumentValue (native_readString);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_readString);
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler () 
		{
			if (cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
				cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);

			return cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Training-result callback entry. Unlike the read-string and XML-result callbacks, it
		/// carries no result id, only the system object and a string.
		/// </summary>
		static void n_OnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, IntPtr native_trainingResult)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			string? trainingResult = global::Android.Runtime.JNIEnv.GetString (native_trainingResult, JniHandleOwnership.DoNotTransfer);
			__this.OnTrainingResultArrived (dataManSystem!, trainingResult!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onTrainingResultArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
		[Register ("onTrainingResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler")]
		public unsafe virtual void OnTrainingResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, string trainingResult)
		{
			const string __id = "onTrainingResultArrived.(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V";
		
			// Two-argument form: the system handle and the new Java string. The local string
			// reference is freed in finally whatever the outcome of the call.
			IntPtr native_trainingResult = JNIEnv.NewString (trainingResult);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (native_trainingResult);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_trainingResult);
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler () 
		{
			if (cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
				cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);

			return cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// XML-result callback entry from Java. The XML arrives as a plain string, and this layer
		/// does no parsing.
		/// </summary>
		static void n_OnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, int resultId, IntPtr native_xmlResult)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			string? xmlResult = global::Android.Runtime.JNIEnv.GetString (native_xmlResult, JniHandleOwnership.DoNotTransfer);
			__this.OnXmlResultArrived (dataManSystem!, resultId, xmlResult!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onXmlResultArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("onXmlResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler")]
		public unsafe virtual void OnXmlResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, int resultId, string xmlResult)
		{
			const string __id = "onXmlResultArrived.(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V";
		
			// Forwards the XML string and result id to the Java implementation, with the same
			// local-reference cleanup as the other string callbacks.
			IntPtr native_xmlResult = JNIEnv.NewString (xmlResult);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (resultId);
				__args [2] = new JniArgumentValue (native_xmlResult);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_xmlResult);
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler () 
		{
			if (cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
				cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);

			return cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Statistics callback entry. It carries only the system object and a string, and has no
		/// result id.
		/// </summary>
		static void n_OnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataManSystem, IntPtr native_xmlStatistics)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.DataManSystem? dataManSystem = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_dataManSystem, JniHandleOwnership.DoNotTransfer);
			string? xmlStatistics = global::Android.Runtime.JNIEnv.GetString (native_xmlStatistics, JniHandleOwnership.DoNotTransfer);
			__this.OnXmlStatisticsArrived (dataManSystem!, xmlStatistics!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='onXmlStatisticsArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
		[Register ("onXmlStatisticsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler")]
		public unsafe virtual void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem dataManSystem, string xmlStatistics)
		{
			const string __id = "onXmlStatisticsArrived.(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V";
		
			// Passes the statistics string to the Java base method. It is the last of the
			// string-carrying listener methods and uses the same create–call–free pattern.
			IntPtr native_xmlStatistics = JNIEnv.NewString (xmlStatistics);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (dataManSystem == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataManSystem).Handle);
				__args [1] = new JniArgumentValue (native_xmlStatistics);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_xmlStatistics);
				global::System.GC.KeepAlive (dataManSystem);
			}
		}

		static Delegate? cb_parseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetParseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_Handler () 
		{
			if (cb_parseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_ == null)
				cb_parseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_ParseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_);

			return cb_parseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for ParseAndStoreResponse. It takes a result-type object, an int
		/// response id and an untyped Java object.
		/// </summary>
		static void n_ParseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dataType, int responseId, IntPtr native_data)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Dataman.Sdk.ResultType? dataType = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ResultType> (native_dataType, JniHandleOwnership.DoNotTransfer);
			// The payload is wrapped as a plain Java.Lang.Object. A managed override must cast or
			// convert it according to dataType, because this layer does not check its runtime
			// type.
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer);
			__this.ParseAndStoreResponse (dataType!, responseId, data!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='parseAndStoreResponse' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.ResultType'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Object']]"
		[Register ("parseAndStoreResponse", "(Lcom/cognex/dataman/sdk/ResultType;ILjava/lang/Object;)V", "GetParseAndStoreResponse_Lcom_cognex_dataman_sdk_ResultType_ILjava_lang_Object_Handler")]
		public unsafe virtual void ParseAndStoreResponse (global::Com.Cognex.Dataman.Sdk.ResultType dataType, int responseId, global::Java.Lang.Object? data)
		{
			const string __id = "parseAndStoreResponse.(Lcom/cognex/dataman/sdk/ResultType;ILjava/lang/Object;)V";
		
			// All three arguments pass through as handles or primitives. A null dataType or data
			// becomes a Java null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (dataType == null ? IntPtr.Zero : ((global::Java.Lang.Object) dataType).Handle);
			__args [1] = new JniArgumentValue (responseId);
			__args [2] = new JniArgumentValue (data == null ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the type and payload wrappers alive across the call. As with OnImageArrived,
			// nothing needs freeing because no temporary Java string is made.
			GC.KeepAlive (dataType);
			GC.KeepAlive (data);
		}

		static Delegate? cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler () 
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);

			return cb_release;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for Release when a managed subclass overrides it. Overrides that also
		/// need the Java behavior must call base.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler")]
		public unsafe virtual void Release ()
		{
			const string __id = "release.()V";
		
			// Forwards to the Java release method only. It does not dispose this managed wrapper,
			// so the wrapper and its handle stay valid until disposed separately.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_setResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_;
#pragma warning disable 0169
		static Delegate GetSetResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_Handler () 
		{
			if (cb_setResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_ == null)
				cb_setResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_);

			return cb_setResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Lets Java set the listener through a managed override. The listener handle is turned
		/// into a managed listener, which may be an invoker when the object exists only in Java.
		/// </summary>
		static void n_SetResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetResultCollectorListener (listener!);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']/method[@name='setResultCollectorListener' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.resultcollector.ResultCollector.ResultCollectorListener']]"
		[Register ("setResultCollectorListener", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener;)V", "GetSetResultCollectorListener_Lcom_cognex_mobile_barcode_sdk_resultcollector_ResultCollector_ResultCollectorListener_Handler")]
		public unsafe virtual void SetResultCollectorListener (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener listener)
		{
			const string __id = "setResultCollectorListener.(Lcom/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener;)V";
		
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null listener becomes a Java null. The remove accessors of the events use this to
			// take the listener off the Java object.
			__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the listener wrapper alive only for the duration of the call. Holding the Java
			// listener after that is the Java object's job.
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// Presents a listener object that lives only in Java as a managed
		/// IResultCollectorListener. The runtime uses it when a Java listener has no managed peer,
		/// and each interface method is forwarded straight to the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener", DoNotGenerateAcw=true)]
		internal class IResultCollectorListenerInvoker : global::Java.Lang.Object, IDisposable, global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener {
		
			/// <summary>
			/// Global reference to the wrapped object's own Java class, used to look up method IDs.
			/// It is per instance because different Java classes may implement the interface.
			/// </summary>
			IntPtr class_ref;
		
			/// <summary>
			/// Returns the managed view of a listener handle, reusing an existing peer when one is
			/// registered and otherwise creating an invoker.
			/// </summary>
			public static global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor binds the handle. If the Java object does not
			/// implement the listener interface, it throws InvalidCastException naming the object's
			/// actual class, so a wrong handle fails at wrap time and not at the first call.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.resultcollector.ResultCollector.ResultCollectorListener"));
				return handle;
			}
		
			/// <summary>
			/// Deletes the global class reference once and sets it to zero, so a second Dispose
			/// does not free it again. It then lets the base class release the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Checks the handle, binds it, then gets the object's class. The class comes as a
			/// local reference, which is promoted to a global one and then freed, since the class
			/// must outlive the current JNI frame.
			/// </summary>
			public IResultCollectorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Member table for the interface type itself. Validate uses it for the instance-of
			/// check, not for method lookup.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener", typeof (IResultCollectorListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete Java class of the wrapped object, not the interface. This
			/// matches the per-instance method lookup below.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static Delegate? cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_;
#pragma warning disable 0169
			/// <summary>
			/// Handler factory named in the interface's Register attribute. Java reaches a managed
			/// implementation of onComplexResultArrived through the delegate it creates once and
			/// caches.
			/// </summary>
			static Delegate GetOnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_Handler ()
			{
				if (cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ == null) {
					cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_);
				}
		
				return cb_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_;
			}
		
			/// <summary>
			/// Called from Java on a managed listener. It finds the managed implementation, turns
			/// the result handle into a managed object, and calls the interface method.
			/// </summary>
			static void n_OnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ResultCollector.IResultCollectorListener __this = global::Java.Lang.Object.GetObject<ResultCollector.IResultCollectorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnComplexResultArrived (p0!);
			}
#pragma warning restore 0169
		
			/// <summary>
			/// Per-instance cache of the JNI method ID. It starts at zero and is filled on the
			/// first call, because the ID depends on this object's class.
			/// </summary>
			IntPtr id_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']/method[@name='onComplexResultArrived' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.resultcollector.ComplexResult']]"
			[Register ("onComplexResultArrived", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/ComplexResult;)V", "GetOnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_Handler:Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker, XamarinDataManLibrary")]
			public unsafe void OnComplexResultArrived (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult p0)
			{
				// Looks up the method on the object's own class using the exact JNI signature, and
				// only once per invoker. A mismatch between name and signature would make
				// GetMethodID fail.
				if (id_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ == IntPtr.Zero)
					id_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_ = JNIEnv.GetMethodID (class_ref, "onComplexResultArrived", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/ComplexResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Uses the older JValue and CallVoidMethod path and calls the Java method directly
				// on the wrapped handle. A null result argument becomes a Java null.
				global::Android.Runtime.JNIEnv.CallVoidMethod  (Handle, id_onComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_, __args);
			}
		
			static Delegate? cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_;
#pragma warning disable 0169
			static Delegate GetOnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_Handler ()
			{
				if (cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ == null) {
					cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_);
				}
		
				return cb_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_;
			}
		
			/// <summary>
			/// Java-to-managed entry for the dropped-result callback. It works like the
			/// complex-result entry but wraps a simple result.
			/// </summary>
			static void n_OnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ResultCollector.IResultCollectorListener __this = global::Java.Lang.Object.GetObject<ResultCollector.IResultCollectorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult? p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSimpleResultDropped (p0!);
			}
#pragma warning restore 0169
		
			IntPtr id_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']/method[@name='onSimpleResultDropped' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.resultcollector.SimpleResult']]"
			[Register ("onSimpleResultDropped", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResult;)V", "GetOnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_Handler:Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker, XamarinDataManLibrary")]
			public unsafe void OnSimpleResultDropped (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult p0)
			{
				// Same lazy, per-instance method ID lookup as for the complex-result callback. It
				// is resolved against class_ref on the first call.
				if (id_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ == IntPtr.Zero)
					id_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_ = JNIEnv.GetMethodID (class_ref, "onSimpleResultDropped", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResult;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Android.Runtime.JNIEnv.CallVoidMethod  (Handle, id_onSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_, __args);
			}
		
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']"
		[Register ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener", "", "Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker")]		public interface IResultCollectorListener : IJavaObject, IDisposable
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']/method[@name='onComplexResultArrived' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.resultcollector.ComplexResult']]"
			[Register ("onComplexResultArrived", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/ComplexResult;)V", "GetOnComplexResultArrived_Lcom_cognex_mobile_barcode_sdk_resultcollector_ComplexResult_Handler:Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker, XamarinDataManLibrary")]
			void OnComplexResultArrived (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']/method[@name='onSimpleResultDropped' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.resultcollector.SimpleResult']]"
			[Register ("onSimpleResultDropped", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResult;)V", "GetOnSimpleResultDropped_Lcom_cognex_mobile_barcode_sdk_resultcollector_SimpleResult_Handler:Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker, XamarinDataManLibrary")]
			void OnSimpleResultDropped (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult p0);
		}

		/// <summary>
		/// Adding a handler makes sure a shared implementor exists and is registered with the Java
		/// object, then adds the handler to it. Both events use the same implementor and the same
		/// weak reference, so one Java listener serves both.
		/// </summary>
		public event EventHandler<ComplexResultArrivedEventArgs> ComplexResultArrived {
			add {
				// EventHelper reuses the implementor held by the weak reference if it is still
				// alive. Otherwise it calls the factory, registers the new object through
				// SetResultCollectorListener, and stores it.
				global::Java.Interop.EventHelper.AddEventHandler<ResultCollector.IResultCollectorListener, ResultCollector.IResultCollectorListenerImplementor>(
						ref weak_implementor_SetResultCollectorListener,
						__CreateIResultCollectorListenerImplementor,
						SetResultCollectorListener,
						__h => __h.OnComplexResultArrivedHandler += value);
			}
			remove {
				// After removing the handler, __IsEmpty is checked. Only when neither event has
				// handlers left is SetResultCollectorListener(null) called, so removing one
				// event's handler leaves the other event working.
				global::Java.Interop.EventHelper.RemoveEventHandler<ResultCollector.IResultCollectorListener, ResultCollector.IResultCollectorListenerImplementor>(
						ref weak_implementor_SetResultCollectorListener,
						ResultCollector.IResultCollectorListenerImplementor.__IsEmpty,
						__v => SetResultCollectorListener (null),
						__h => __h.OnComplexResultArrivedHandler -= value);
			}
		}

		/// <summary>
		/// Mirrors ComplexResultArrived but fills the dropped-result slot of the same implementor.
		/// Adding this event alone still registers the full listener with Java.
		/// </summary>
		public event EventHandler<SimpleResultDroppedEventArgs> SimpleResultDropped {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<ResultCollector.IResultCollectorListener, ResultCollector.IResultCollectorListenerImplementor>(
						ref weak_implementor_SetResultCollectorListener,
						__CreateIResultCollectorListenerImplementor,
						SetResultCollectorListener,
						__h => __h.OnSimpleResultDroppedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<ResultCollector.IResultCollectorListener, ResultCollector.IResultCollectorListenerImplementor>(
						ref weak_implementor_SetResultCollectorListener,
						ResultCollector.IResultCollectorListenerImplementor.__IsEmpty,
						__v => SetResultCollectorListener (null),
						__h => __h.OnSimpleResultDroppedHandler -= value);
			}
		}

		/// <summary>
		/// Factory given to EventHelper. It passes this collector as the sender, so event handlers
		/// receive the collector and not the implementor.
		/// </summary>
		private IResultCollectorListenerImplementor __CreateIResultCollectorListenerImplementor ()
		{
			return new IResultCollectorListenerImplementor (this);
		}

		/// <summary>
		/// Carries the dropped result to .NET handlers. The value is stored once in the constructor
		/// and exposed read-only.
		/// </summary>
		public class SimpleResultDroppedEventArgs : EventArgs {
			public SimpleResultDroppedEventArgs (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult p0)
			{
				this.p0 = p0;
			}
			public global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult P0 { get { return p0; } }
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult p0;
		}
		
		WeakReference? weak_implementor_SetResultCollectorListener; // Java.Interop.EventHelper.AddEventHandler/RemoveEventHandler require the instance, passed to SetResultCollectorListener, to exist across multiple invocations.
		
		/// <summary>
		/// Carries the complex result passed by the Java listener callback to .NET handlers. It
		/// holds the reference as received and may be null.
		/// </summary>
		public class ComplexResultArrivedEventArgs : EventArgs {
			public ComplexResultArrivedEventArgs (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult p0)
			{
				this.p0 = p0;
			}
			public global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult P0 { get { return p0; } }
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult p0;
		}
		
		/// <summary>
		/// Java-visible class that forwards listener callbacks to managed event handlers. The
		/// runtime creates its Java counterpart under the registered path, and only the events
		/// above instantiate it.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector_ResultCollectorListenerImplementor")]
		internal sealed class IResultCollectorListenerImplementor : global::Java.Lang.Object, IResultCollectorListener {
		
			/// <summary>
			/// The object that appears as sender in every raised event, set once at construction.
			/// </summary>
			object sender;
		
			/// <summary>
			/// Creates the Java peer in two steps: StartCreateInstance allocates it and hands its
			/// local reference to the base class, then FinishCreateInstance runs the Java
			/// constructor, and only after that is the sender stored.
			/// </summary>
			public IResultCollectorListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector_ResultCollectorListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
		
			/// <summary>
			/// Combined delegate for complex-result handlers. The events add to it and remove from
			/// it, and it is null when no handler is attached.
			/// </summary>
			public EventHandler<ResultCollector.ComplexResultArrivedEventArgs>? OnComplexResultArrivedHandler;
			
			public void OnComplexResultArrived (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult p0)
			{
				// Copies the delegate into a local before checking it, so a handler removed on
				// another thread between the check and the call cannot cause a null call.
				var __h = OnComplexResultArrivedHandler;
				if (__h != null)
					__h (sender, new ResultCollector.ComplexResultArrivedEventArgs (p0));
			}
			
			public EventHandler<ResultCollector.SimpleResultDroppedEventArgs>? OnSimpleResultDroppedHandler;
			
			/// <summary>
			/// Raises SimpleResultDropped with the stored sender. If no handler is attached, the
			/// callback from Java is ignored.
			/// </summary>
			public void OnSimpleResultDropped (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult p0)
			{
				var __h = OnSimpleResultDroppedHandler;
				if (__h != null)
					__h (sender, new ResultCollector.SimpleResultDroppedEventArgs (p0));
			}

			/// <summary>
			/// Used by both remove accessors to decide when the Java listener can be unregistered.
			/// It reports empty only when both handler fields are null, so one active event keeps
			/// the listener in place.
			/// </summary>
			internal static bool __IsEmpty (ResultCollector.IResultCollectorListenerImplementor value)
			{
				return value.OnComplexResultArrivedHandler == null && value.OnSimpleResultDroppedHandler == null;
			}
		}
	}

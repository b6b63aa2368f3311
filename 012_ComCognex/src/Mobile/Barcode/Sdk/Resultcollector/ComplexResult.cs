/*
 * Wraps a Java object that holds a list of SimpleResult items and exposes that list as a
 * read-write IList. The getter wraps the Java list returned by getSimpleResults. The setter
 * converts the managed list into a Java list reference, passes it as the single JNI argument to
 * setSimpleResults, and then frees that reference. Two connector pairs, one for the getter and one
 * for the setter, let Java calls reach managed overrides of either accessor.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ComplexResult']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/ComplexResult", DoNotGenerateAcw=true)]
	public class ComplexResult : global::Java.Lang.Object {

		/// <summary>
		/// Keys method lookups for this Java class; every accessor resolves its Java method ID
		/// through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/resultcollector/ComplexResult", typeof (ComplexResult));

		static Delegate cb_getSimpleResults;
#pragma warning disable 0169
		static Delegate GetGetSimpleResultsHandler ()
		{
			if (cb_getSimpleResults == null)
				cb_getSimpleResults = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSimpleResults);
			return cb_getSimpleResults;
		}

		static IntPtr n_GetSimpleResults (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the override's list into a Java list local reference for Java to receive; a
			// null list becomes a null handle.
			return JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.ToLocalJniHandle (__this.SimpleResults);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the connector delegate for the setter; it is built only when the runtime first
		/// asks for it.
		/// </summary>
		static Delegate cb_setSimpleResults_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetSimpleResults_Ljava_util_List_Handler ()
		{
			if (cb_setSimpleResults_Ljava_util_List_ == null)
				cb_setSimpleResults_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSimpleResults_Ljava_util_List_);
			return cb_setSimpleResults_Ljava_util_List_;
		}

		static void n_SetSimpleResults_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_simpleResults)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java list argument without taking ownership, because the Java caller keeps
			// that reference alive for the call.
			global::System.Collections.Generic.IList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> p0 = JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.FromJniHandle (native_simpleResults, JniHandleOwnership.DoNotTransfer);
			__this.SimpleResults = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ComplexResult']/method[@name='getSimpleResults' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> SimpleResults {
			[Register ("getSimpleResults", "()Ljava/util/List;", "GetGetSimpleResultsHandler")]
			get {
				const string __id = "getSimpleResults.()Ljava/util/List;";
				try {
					// TransferLocalRef hands the returned local reference to the JavaList wrapper;
					// a null Java list gives null.
					return global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.FromJniHandle (JniPeerMembers.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSimpleResults", "(Ljava/util/List;)V", "GetSetSimpleResults_Ljava_util_List_Handler")]
			set {
				const string __id = "setSimpleResults.(Ljava/util/List;)V";
				// Builds a local reference to a Java list for value before the call; a null value
				// becomes a null handle.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.ToLocalJniHandle (value);
				try {
					// A single stack-allocated argument slot holds the list handle. This pointer
					// use is why the property is unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value reachable until the Java call has returned. The next line frees
					// the local reference even if the call throws, so repeated sets do not pile up
					// local references.
					global::System.GC.KeepAlive (value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				// Raw jclass handle for this Java class, taken from _members; `new` hides the base
				// class's version.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes the inherited invoke helpers resolve methods against this Java class.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a managed peer must be created for an existing Java object. The transfer mode
		/// tells the base class how to treat the handle.
		/// </summary>
		protected ComplexResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}

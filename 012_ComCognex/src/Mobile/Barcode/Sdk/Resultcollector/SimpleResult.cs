/*
 * Exposes a Java result class to managed code through JNI, in both directions. Managed calls to
 * the constructors, properties and SetData are forwarded to the Java object through the shared
 * _members table, using the JNI signature strings in each body. When a managed subclass overrides
 * a member, Java calls back through the static n_ functions, which each Get...Handler method hands
 * out as a cached delegate. Those callbacks find the managed peer for the Java handle and run the
 * virtual member, so an override is reached from either side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector {
	/// <summary>
	/// <para>An implementation of <c> SimpleResult </c> that provides a method to access the value of the result in a human-readable form.</para>
	/// </summary>
	/// <remarks>
	/// <para>An implementation of <c> SimpleResult </c> that provides a method to access the value of the result in a human-readable form.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/SimpleResult", DoNotGenerateAcw=true)]
	public class SimpleResult : global::Java.Lang.Object {

		/// <summary>
		/// Lazily filled cache for the getArrivedAtUtc callback delegate; it stays null until the
		/// binding runtime first asks for the handler named in the property's Register attribute.
		/// </summary>
		static Delegate? cb_getArrivedAtUtc;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate at most once per cache field, apart from possible races between
		/// threads, and returns the same instance after that. The cast picks the JNI shape: two
		/// pointer arguments (environment and this) and an object-reference result.
		/// </summary>
		static Delegate GetGetArrivedAtUtcHandler ()
		{
			if (cb_getArrivedAtUtc == null)
				cb_getArrivedAtUtc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetArrivedAtUtc);
			return cb_getArrivedAtUtc;
		}

		/// <summary>
		/// Runs when Java calls getArrivedAtUtc on an object whose managed type overrides
		/// ArrivedAtUtc. It dispatches to the managed property and converts its result back into a
		/// JNI reference.
		/// </summary>
		static IntPtr n_GetArrivedAtUtc (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the caller still owns native__this. The lookup only
			// finds or wraps the managed peer and must not release the Java reference.
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference that the Java caller then owns. A null Date becomes a
			// zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.ArrivedAtUtc);
		}
#pragma warning restore 0169

		static Delegate? cb_getData;
#pragma warning disable 0169
		static Delegate GetGetDataHandler ()
		{
			if (cb_getData == null)
				cb_getData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetData);
			return cb_getData;
		}

		/// <summary>
		/// Same callback pattern as n_GetArrivedAtUtc, here for getData; the managed Data value is
		/// handed back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Data);
		}
#pragma warning restore 0169

		static Delegate? cb_getDataAsString;
#pragma warning disable 0169
		static Delegate GetGetDataAsStringHandler ()
		{
			if (cb_getDataAsString == null)
				cb_getDataAsString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDataAsString);
			return cb_getDataAsString;
		}

		/// <summary>
		/// Unlike the other object getters, the managed result here is a System.String. NewString
		/// therefore builds a fresh java.lang.String instead of reusing an existing peer handle.
		/// </summary>
		static IntPtr n_GetDataAsString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DataAsString);
		}
#pragma warning restore 0169

		static Delegate? cb_isArrived;
#pragma warning disable 0169
		static Delegate GetIsArrivedHandler ()
		{
			if (cb_isArrived == null)
				cb_isArrived = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsArrived);
			return cb_isArrived;
		}

		/// <summary>
		/// A boolean result needs no reference conversion, so the managed value is returned as is.
		/// The _JniMarshal_PP_Z cast in GetIsArrivedHandler matches this signature.
		/// </summary>
		static bool n_IsArrived (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsArrived;
		}
#pragma warning restore 0169

		static Delegate? cb_getResultId;
#pragma warning disable 0169
		static Delegate GetGetResultIdHandler ()
		{
			if (cb_getResultId == null)
				cb_getResultId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResultId);
			return cb_getResultId;
		}

		static IntPtr n_GetResultId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ResultId);
		}
#pragma warning restore 0169

		/// <summary>
		/// The field name encodes the Java parameter types (Object, Date), so this callback is tied
		/// to the two-argument setData overload.
		/// </summary>
		static Delegate? cb_setData_Ljava_lang_Object_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetSetData_Ljava_lang_Object_Ljava_util_Date_Handler ()
		{
			if (cb_setData_Ljava_lang_Object_Ljava_util_Date_ == null)
				cb_setData_Ljava_lang_Object_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetData_Ljava_lang_Object_Ljava_util_Date_);
			return cb_setData_Ljava_lang_Object_Ljava_util_Date_;
		}

		/// <summary>
		/// Both arguments arrive as raw handles owned by the Java caller. Each is wrapped without
		/// taking ownership before the managed override is called.
		/// </summary>
		static void n_SetData_Ljava_lang_Object_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_arrivedAtUtc)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_data handle yields a null wrapper, so SetData can receive null data
			// and a null timestamp.
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.Date? arrivedAtUtc = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_arrivedAtUtc, JniHandleOwnership.DoNotTransfer)!;
			__this.SetData (data, arrivedAtUtc);
		}
#pragma warning restore 0169
		/// <summary>
		/// One table per Java class holds the class reference and cached method IDs. Every
		/// constructor and member call below looks up its JNI signature string in it, so each
		/// string must match the Java declaration exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/resultcollector/SimpleResult", typeof (SimpleResult));

		
		/// <summary>
		/// Wraps an existing Java reference and does not create a Java object. transfer decides
		/// whether this wrapper takes over the incoming reference.
		/// </summary>
		protected SimpleResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Points the base class at the shared table, so inherited plumbing resolves members
		/// against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the invocation helpers tell a plain instance from
		/// a managed subclass. A subclass is then routed to this class's Java implementation
		/// instead of back into its own override, which would loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Exposes the Java class handle to other code in the assembly. The handle belongs to
		/// _members, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// <para>Create a SimpleResult from the specified ResultType and id. Generally, this should not be called directly, but from a factory method</para>
		/// </summary>
		/// <remarks>
		/// Create a SimpleResult from the specified ResultType and id. Generally, this should not be called directly, but from a factory method
		/// </remarks>
		[global::Android.Runtime.Register (".ctor", "(Lcom/cognex/dataman/sdk/ResultType;I)V", "")]
		public unsafe SimpleResult (global::Com.Cognex.Dataman.Sdk.ResultType? type, int id) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, construction stops here. This keeps an existing
			// Java object from being replaced by a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Lookup key for the Java constructor taking (ResultType, int); changing it without
			// changing the Java side breaks the constructor lookup.
			const string __id = "(Lcom/cognex/dataman/sdk/ResultType;I)V";
			// The argument block lives on the stack for this call only, so it needs no cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null type is passed to Java as a zero handle, that is, as Java null.
			__args [0] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [1] = new JniArgumentValue (id);
			// Allocates the Java object for the runtime type of this. A managed subclass therefore
			// gets an instance of its own Java class, not of the base.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes over the new local reference. The handle is set before the Java constructor
			// runs, so virtual callbacks made during construction can already find this managed
			// peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Only now does the Java constructor run on the allocated object, with the same
			// arguments.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the argument wrapper reachable until the JNI call has returned, so its handle
			// cannot be collected while Java still reads it.
			GC.KeepAlive (type);
		}

		/// <summary>
		/// <para>Create a SimpleResult from the specified SimpleResult ID. Generally, this should not be called directly, but from a factory method</para>
		/// </summary>
		/// <remarks>
		/// Create a SimpleResult from the specified SimpleResult ID. Generally, this should not be called directly, but from a factory method
		/// </remarks>
		[global::Android.Runtime.Register (".ctor", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;)V", "")]
		public unsafe SimpleResult (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResultId? resultId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only the handle is passed, so the Java object sees the same SimpleResultId instance
			// and not a copy.
			__args [0] = new JniArgumentValue (resultId == null ? IntPtr.Zero : resultId.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			GC.KeepAlive (resultId);
		}

		/// <summary>
		/// <para>Create a SimpleResult from the specified result ID, data, and timestamp</para>
		/// </summary>
		/// <remarks>
		/// Create a SimpleResult from the specified result ID, data, and timestamp
		/// </remarks>
		[global::Android.Runtime.Register (".ctor", "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;Ljava/lang/Object;Ljava/util/Date;)V", "")]
		public unsafe SimpleResult (global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResultId? id, global::Java.Lang.Object? data, global::Java.Util.Date? arrivedAtUtc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;Ljava/lang/Object;Ljava/util/Date;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (id == null ? IntPtr.Zero : id.Handle);
			__args [1] = new JniArgumentValue (data == null ? IntPtr.Zero : data.Handle);
			// Date is cast to Java.Lang.Object before reading Handle, which reads the handle
			// through Java.Lang.Object.
			__args [2] = new JniArgumentValue (arrivedAtUtc == null ? IntPtr.Zero : ((global::Java.Lang.Object) arrivedAtUtc).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Each of the three wrappers is kept alive separately, since any one of them could
			// otherwise be collected after its handle was copied into the argument block.
			GC.KeepAlive (id);
			GC.KeepAlive (data);
			GC.KeepAlive (arrivedAtUtc);
		}

		/// <java-name>
		/// getArrivedAtUtc
		/// </java-name>
		[global::Android.Runtime.Register ("getArrivedAtUtc", "()Ljava/util/Date;", "GetGetArrivedAtUtcHandler")]
		public virtual unsafe global::Java.Util.Date? ArrivedAtUtc {
			get {
				// The key combines the method name and signature. It must match the Register
				// attribute so that calls and overrides meet the same Java method.
				const string __id = "getArrivedAtUtc.()Ljava/util/Date;";

				// Calls through the Java virtual table for plain instances. For subclasses the
				// threshold check in the base class decides between a virtual and a non-virtual
				// call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the wrapper own the returned reference and frees the
				// local one. A zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getData
		/// </java-name>
		[global::Android.Runtime.Register ("getData", "()Ljava/lang/Object;", "GetGetDataHandler")]
		public virtual unsafe global::Java.Lang.Object? Data {
			get {
				const string __id = "getData.()Ljava/lang/Object;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getDataAsString
		/// </java-name>
		[global::Android.Runtime.Register ("getDataAsString", "()Ljava/lang/String;", "GetGetDataAsStringHandler")]
		public virtual unsafe string? DataAsString {
			get {
				const string __id = "getDataAsString.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and releases the local reference; a
				// null Java string yields null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// isArrived
		/// </java-name>
		[global::Android.Runtime.Register ("isArrived", "()Z", "GetIsArrivedHandler")]
		public virtual unsafe bool IsArrived {
			get {
				const string __id = "isArrived.()Z";

				// The boolean comes back directly, so no reference has to be freed.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <java-name>
		/// getResultId
		/// </java-name>
		[global::Android.Runtime.Register ("getResultId", "()Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;", "GetGetResultIdHandler")]
		public virtual unsafe global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResultId? ResultId {
			get {
				const string __id = "getResultId.()Lcom/cognex/mobile/barcode/sdk/resultcollector/SimpleResultId;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The same ownership rule applies to the returned id wrapper: the local reference
				// is taken over, so callers need not delete anything.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResultId> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Set the data and the timestamp of the the result. This method is used to create results from the factory.</para>
		/// </summary>
		/// <remarks>
		/// <para>Set the data and the timestamp of the the result. This method is used to create results from the factory.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("setData", "(Ljava/lang/Object;Ljava/util/Date;)V", "GetSetData_Ljava_lang_Object_Ljava_util_Date_Handler")]
		public virtual unsafe void SetData (global::Java.Lang.Object? data, global::Java.Util.Date? arrivedAtUtc)
		{
			// Void call: nothing is returned, and any Java exception thrown by setData is surfaced
			// by the invocation helper.
			const string __id = "setData.(Ljava/lang/Object;Ljava/util/Date;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (data == null ? IntPtr.Zero : data.Handle);
			__args [1] = new JniArgumentValue (arrivedAtUtc == null ? IntPtr.Zero : ((global::Java.Lang.Object) arrivedAtUtc).Handle);
			// Uses the same virtual or non-virtual routing as the getters. A managed override of
			// SetData that calls base therefore reaches the Java implementation and does not call
			// itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Both wrappers are kept alive until after the JNI call, matching the constructors'
			// handling of their arguments.
			GC.KeepAlive (data);
			GC.KeepAlive (arrivedAtUtc);
		}

	}
}

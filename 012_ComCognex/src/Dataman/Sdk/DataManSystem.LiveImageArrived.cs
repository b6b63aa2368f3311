/*
 * Bridges the Java listener interfaces of DataManSystem to .NET in both directions. Each Invoker
 * wraps a Java object that implements one listener interface: managed calls look up the Java
 * method ID once per instance, pack the arguments into JValues and call into Java. Its static n_
 * method does the reverse, turning raw JNI handles into managed objects and forwarding the call to
 * the managed listener. Each Implementor is a managed object with a registered Java peer: when
 * Java calls its listener method, it raises its Handler with a fresh EventArgs that holds the
 * callback's arguments. The shared state is per-type cached delegates and per-instance class and
 * method references.
 */
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnLiveImageArrivedListener']"
		internal partial class IOnLiveImageArrivedListenerInvoker : global::Java.Lang.Object, IOnLiveImageArrivedListener {
			/// <summary>
			/// Pairs the Java interface name with this managed type, so JNI peer lookups for this
			/// invoker resolve to that interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener", typeof (IOnLiveImageArrivedListenerInvoker));
		}

		#region Event args

		/// <summary>
		/// Carries the two values of a live-image callback, the reporting DataManSystem and the
		/// Bitmap. Both are fixed at construction and exposed only through read-only properties.
		/// </summary>
		public class LiveImageArrivedEventArgs
			: global::System.EventArgs
		{
			public LiveImageArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)

			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 => p0;

			global::Android.Graphics.Bitmap p1;
			public global::Android.Graphics.Bitmap P1 => p1;
		}

		#endregion


		#region Internal class

		/// <summary>
		/// Names the Java class the Android runtime binds to this type. The constructor passes the
		/// same name to StartCreateInstance, so the Java peer and the managed object belong
		/// together.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnLiveImageArrivedListenerImplementor")]
		internal sealed class IOnLiveImageArrivedListenerImplementor
			: global::Java.Lang.Object, IOnLiveImageArrivedListener {

			/// <summary>
			/// Reported as the sender of every event this implementor raises. It is set once in the
			/// constructor and never changed.
			/// </summary>
			object sender;

			/// <summary>
			/// Public delegate field that may hold several combined handlers. While it is null,
			/// incoming callbacks are dropped.
			/// </summary>
			public EventHandler<LiveImageArrivedEventArgs> Handler;

			/// <summary>
			/// StartCreateInstance builds the Java peer with its no-argument constructor signature
			/// "()V". TransferLocalRef gives the returned local reference to the base object.
			/// FinishCreateInstance must come after the base constructor because it needs Handle,
			/// which exists only once the base has run.
			/// </summary>
			public IOnLiveImageArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnLiveImageArrivedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Java calls this when a live image arrives. Handler is copied to a local first, so an
			/// unsubscribe between the null check and the call cannot cause a null invocation.
			/// Every call builds a new EventArgs, and the Bitmap is passed on as received.
			/// </summary>
			public void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new LiveImageArrivedEventArgs (p0, p1));
			}

			/// <summary>
			/// True when no handler is subscribed. A null argument throws NullReferenceException,
			/// because value is dereferenced without a check.
			/// </summary>
			internal static bool __IsEmpty (IOnLiveImageArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		#endregion

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnOffProtocolByteReceivedListener']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener", DoNotGenerateAcw=true)]
		internal class IOnOffProtocolByteReceivedListenerInvoker : global::Java.Lang.Object, IOnOffProtocolByteReceivedListener {
			/// <summary>
			/// Pairs the Java interface name with this invoker type. The static java_class_ref
			/// handle used by Validate is derived from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener", typeof (IOnOffProtocolByteReceivedListenerInvoker));

			/// <summary>
			/// Hands the base Java.Lang.Object this interface's peer metadata instead of the
			/// generic one.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			/// <summary>
			/// JNI handle of the listener interface class itself, used for the instance-of check in
			/// Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped Java object (class_ref), not the interface
			/// class. ThresholdType below gives the managed peer type from _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Global reference to the wrapped object's runtime class. The constructor creates it,
			/// Dispose releases it, and the method-ID lookup reads it.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Maps a JNI handle to the managed IOnOffProtocolByteReceivedListener for it. transfer
			/// says whether ownership of the handle passes to the managed side.
			/// </summary>
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base-constructor argument, so a handle whose object does not implement
			/// the interface is rejected before any wrapper exists. The InvalidCastException names
			/// the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnOffProtocolByteReceivedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only if one is held, then zeroes it, so a second
			/// Dispose does not delete it again. Base disposal runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}


			/// <summary>
			/// GetObjectClass returns a local reference that is valid only in the current JNI
			/// frame. It is promoted to a global reference that lives as long as this invoker, then
			/// the local one is deleted so it does not use up the local reference table.
			/// </summary>
			public IOnOffProtocolByteReceivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate for the Java-to-managed entry point. It is created on the first request and
			/// shared by all instances.
			/// </summary>
			static Delegate cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
#pragma warning disable 0169
			/// <summary>
			/// The cast to _JniMarshal_PPLB_V fixes the native shape to env pointer, this pointer,
			/// object reference and byte, with a void return. That matches the parameters of the n_
			/// method below.
			/// </summary>
			static Delegate GetOnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_BHandler ()
			{
				if (cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B == null)
					cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLB_V) n_OnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B);
				return cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
			}

			/// <summary>
			/// Entry point with raw JNI arguments. The receiver and the DataManSystem argument are
			/// resolved with DoNotTransfer because the caller keeps those references. The Java byte
			/// comes through as sbyte unchanged, so -128 through 127 pass as is.
			/// </summary>
			static void n_OnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, sbyte p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOffProtocolByteReceived (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached per instance. It stays zero until the first call looks it up on class_ref.
			/// </summary>
			IntPtr id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
			/// <summary>
			/// The descriptor "(Lcom/cognex/dataman/sdk/DataManSystem;B)V" must match the Java
			/// method exactly, or GetMethodID fails. A null p0 is sent as a zero handle, which Java
			/// sees as null. No new local references are made here, so there is nothing to release
			/// after the call.
			/// </summary>
			public unsafe void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)
			{
				if (id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B == IntPtr.Zero)
					id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B = JNIEnv.GetMethodID (class_ref, "onOffProtocolByteReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;B)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B, __args);
			}

		}

		#region Event args

		/// <summary>
		/// Holds the DataManSystem and the signed byte from an off-protocol callback, read-only
		/// after construction.
		/// </summary>
		public class OffProtocolByteReceivedEventArgs
			: global::System.EventArgs
		{
			public OffProtocolByteReceivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)

			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 => p0;

			sbyte p1;
			public sbyte P1 => p1;
		}

		#endregion


		#region Internal class

		/// <summary>
		/// Registered Java peer for the off-protocol listener. Java calls into this object, and it
		/// raises Handler with sender and a new OffProtocolByteReceivedEventArgs.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnOffProtocolByteReceivedListenerImplementor")]
		internal sealed class IOnOffProtocolByteReceivedListenerImplementor
			: global::Java.Lang.Object, IOnOffProtocolByteReceivedListener {

			object sender;

			public EventHandler<OffProtocolByteReceivedEventArgs> Handler;

			public IOnOffProtocolByteReceivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnOffProtocolByteReceivedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Copying Handler first keeps the check and the call on the same delegate even if
			/// subscribers change meanwhile. With no subscribers the byte is dropped.
			/// </summary>
			public void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new OffProtocolByteReceivedEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (IOnOffProtocolByteReceivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		#endregion

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnReadStringArrivedListener']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnReadStringArrivedListenerInvoker : global::Java.Lang.Object, IOnReadStringArrivedListener {
			/// <summary>
			/// Peer metadata for the read-string listener interface. The wrapping pattern matches
			/// the off-protocol invoker, with one extra string argument to marshal.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener", typeof (IOnReadStringArrivedListenerInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Global reference to the runtime class of the wrapped object, freed in Dispose and
			/// used for the method-ID lookup.
			/// </summary>
			IntPtr class_ref;
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose object does not implement OnReadStringArrivedListener, naming
			/// the real class in the exception.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnReadStringArrivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}


			/// <summary>
			/// Promotes the object's class to a global reference and frees the temporary local one
			/// right away.
			/// </summary>
			public IOnReadStringArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPLIL_V describes env, this, object, int and object arguments with a
			/// void return, matching the three-argument n_ method.
			/// </summary>
			static Delegate GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler ()
			{
				if (cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
					cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);
				return cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			}

			/// <summary>
			/// The int arrives as is, and the Java string is copied into a managed string by
			/// GetString. The source references stay owned by the caller because of DoNotTransfer.
			/// </summary>
			static void n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnReadStringArrived (p0, p1, p2);
			}
#pragma warning restore 0169

			IntPtr id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			/// <summary>
			/// NewString makes a Java copy of p2 as a new local reference. It is deleted after
			/// CallVoidMethod, so repeated calls do not pile up local references in the JNI frame.
			/// </summary>
			public unsafe void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				if (id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == IntPtr.Zero)
					id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReadStringArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V");
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// Three slots in the order of the descriptor: object handle, int, string handle.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod  (Handle, id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p2);
			}

		}

		#region Event args

		/// <summary>
		/// Holds the DataManSystem, the int and the string from a read-string callback, all fixed
		/// when built.
		/// </summary>
		public class ReadStringArrivedEventArgs
			: global::System.EventArgs
		{
			public ReadStringArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)

			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 => p0;

			int p1;
			public int P1 => p1;

			string p2;
			public string P2 => p2;
		}

		#endregion


		#region Internal class

		/// <summary>
		/// Registered Java peer for the read-string listener. Each call from Java becomes one
		/// Handler invocation with sender and a new ReadStringArrivedEventArgs.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnReadStringArrivedListenerImplementor")]
		internal sealed class IOnReadStringArrivedListenerImplementor
			: global::Java.Lang.Object, IOnReadStringArrivedListener {

			object sender;

			public EventHandler<ReadStringArrivedEventArgs> Handler;

			public IOnReadStringArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnReadStringArrivedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The int and the string pass through unchanged. Nothing is raised while Handler is
			/// null.
			/// </summary>
			public void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new ReadStringArrivedEventArgs (p0, p1, p2));
			}

			internal static bool __IsEmpty (IOnReadStringArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		#endregion

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnResponseReceivedListener']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener", DoNotGenerateAcw=true)]
		internal class IOnResponseReceivedListenerInvoker : global::Java.Lang.Object, IOnResponseReceivedListener {
			/// <summary>
			/// Peer metadata for the response listener, whose callback takes two Java objects and
			/// no primitives.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener", typeof (IOnResponseReceivedListenerInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Runtime class of the wrapped object as a global reference, released in Dispose.
			/// </summary>
			IntPtr class_ref;
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (handle, transfer);
			}

			/// <summary>
			/// Confirms the wrapped object implements OnResponseReceivedListener, or throws
			/// InvalidCastException before construction goes on.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnResponseReceivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}


			/// <summary>
			/// Same class-reference setup as the other invokers: a local class reference becomes
			/// global, then the local one is deleted.
			/// </summary>
			public IOnResponseReceivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPLL_V means two object arguments after env and this. The status
			/// listener uses the same shape, because a string is also passed as an object
			/// reference.
			/// </summary>
			static Delegate GetOnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_Handler ()
			{
				if (cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ == null)
					cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_);
				return cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
			}

			/// <summary>
			/// Both arguments are existing Java objects, resolved to managed wrappers without
			/// taking ownership. A zero handle in either position reaches the listener as null.
			/// </summary>
			static void n_OnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DmccResponse p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnResponseReceived (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
			/// <summary>
			/// Both arguments are already Java peers, so their handles are passed directly, and a
			/// null becomes a zero handle. With no new local references, no cleanup follows the
			/// call.
			/// </summary>
			public unsafe void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.DmccResponse p1)
			{
				if (id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ == IntPtr.Zero)
					id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ = JNIEnv.GetMethodID (class_ref, "onResponseReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/DmccResponse;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_, __args);
			}

		}

		#region Event args

		/// <summary>
		/// Holds the DataManSystem and the DmccResponse from a response callback, read-only once
		/// built.
		/// </summary>
		public class ResponseReceivedEventArgs
			: global::System.EventArgs
		{
			public ResponseReceivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.DmccResponse p1)

			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 => p0;

			global::Com.Cognex.Dataman.Sdk.DmccResponse p1;
			public global::Com.Cognex.Dataman.Sdk.DmccResponse P1 => p1;
		}

		#endregion


		#region Internal class

		/// <summary>
		/// Registered Java peer for the response listener. It turns each Java callback into a
		/// Handler call with a new ResponseReceivedEventArgs.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnResponseReceivedListenerImplementor")]
		internal sealed class IOnResponseReceivedListenerImplementor
			: global::Java.Lang.Object, IOnResponseReceivedListener {

			object sender;

			public EventHandler<ResponseReceivedEventArgs> Handler;

			public IOnResponseReceivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnResponseReceivedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The DmccResponse is handed to subscribers as received. No handler means the response
			/// is not passed anywhere.
			/// </summary>
			public void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.DmccResponse p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new ResponseReceivedEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (IOnResponseReceivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		#endregion

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnStatusEventArrivedListener']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnStatusEventArrivedListenerInvoker : global::Java.Lang.Object, IOnStatusEventArrivedListener {
			/// <summary>
			/// Peer metadata for the status-event listener, whose callback carries a DataManSystem
			/// and a string.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener", typeof (IOnStatusEventArrivedListenerInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Global reference to the wrapped object's runtime class, set in the constructor and
			/// cleared in Dispose.
			/// </summary>
			IntPtr class_ref;
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects objects that do not implement OnStatusEventArrivedListener before any
			/// wrapper state is created.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnStatusEventArrivedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}


			/// <summary>
			/// Promotes the runtime class of the wrapped object to a global reference, so the later
			/// method-ID lookup can use it after this JNI frame ends.
			/// </summary>
			public IOnStatusEventArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler ()
			{
				if (cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
					cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);
				return cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			}

			/// <summary>
			/// Copies the Java status string into a managed string and resolves the DataManSystem
			/// wrapper, leaving both source references with the caller.
			/// </summary>
			static void n_OnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnStatusEventArrived (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			/// <summary>
			/// The string is copied into a new Java local reference for the call and deleted right
			/// after, while p0 is sent as its existing handle or zero when null.
			/// </summary>
			public unsafe void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				if (id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == IntPtr.Zero)
					id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onStatusEventArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

		}

		#region Event args

		/// <summary>
		/// Holds the DataManSystem and the status string from a status-event callback, both fixed
		/// at construction.
		/// </summary>
		public class StatusEventArrivedEventArgs
			: global::System.EventArgs
		{
			public StatusEventArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)

			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 => p0;

			string p1;
			public string P1 => p1;
		}

		#endregion


		#region Internal class

		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnStatusEventArrivedListenerImplementor")]
		internal sealed partial class IOnStatusEventArrivedListenerImplementor
			: global::Java.Lang.Object, IOnStatusEventArrivedListener {

			/// <summary>
			/// Sender reported with each status event, fixed by the constructor.
			/// </summary>
			object sender;

			public EventHandler<StatusEventArrivedEventArgs> Handler;

			/// <summary>
			/// Creates the Java peer with its no-argument constructor. FinishCreateInstance then
			/// completes it once Handle has been set by the base constructor.
			/// </summary>
			public IOnStatusEventArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnStatusEventArrivedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Raises Handler with sender and a new StatusEventArrivedEventArgs. With no
			/// subscriber, the status string is dropped.
			/// </summary>
			public void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new StatusEventArrivedEventArgs (p0, p1));
			}
		}

		#endregion
	}
}

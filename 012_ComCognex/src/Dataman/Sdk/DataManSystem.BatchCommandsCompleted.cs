/*
 * Exposes the Java listener callbacks of DataManSystem as ordinary .NET events, and lets managed
 * code call Java-side batch-completion listeners through JNI.
 * IOnBatchCommandsCompletedListenerInvoker wraps a Java object that implements the listener
 * interface. Calls go outward through a cached method ID, and its static n_ method carries Java
 * calls back into a managed listener. IOnBatchCommandsCompletedListenerImplementor goes the other
 * way: it is a Java-visible object whose callback raises its Handler delegate with a stored
 * sender. Each event accessor hands EventHelper its own implementor field, a factory method and
 * the matching Set…Listener. The Java listener is registered when the first handler is added and
 * cleared with null once the last handler is removed.
 */
using System;
using Android.Runtime;
using Com.Cognex.Dataman.Sdk;
using Java.Interop;
using Java.Lang;
using Android.Graphics;
using Java.IO;
using Android.Util;


namespace Com.Cognex.Dataman.Sdk
{
    [global::Android.Runtime.Register("com/cognex/dataman/sdk/DataManSystem", DoNotGenerateAcw=true)]
    public partial class DataManSystem : global::Java.Lang.Object
    {

		/// <summary>
		/// Managed proxy for any Java object that implements OnBatchCommandsCompletedListener, used
		/// when Java hands such an object to managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener", DoNotGenerateAcw=true)]
		internal class IOnBatchCommandsCompletedListenerInvoker : global::Java.Lang.Object, DataManSystem.IOnBatchCommandsCompletedListener {

			/// <summary>
			/// Peer metadata for the listener interface itself; java_class_ref below resolves
			/// through it and is what IsValid checks instances against.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener", typeof (IOnBatchCommandsCompletedListenerInvoker));

			/// <summary>
			/// Handle of the interface class, owned by _members, so it is never released here.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Uses the runtime class of the wrapped instance (class_ref) rather than the interface
			/// class, so method lookups resolve against the concrete Java type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Managed type recorded in _members for this peer.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// True when the handle's Java object implements the listener interface, per
			/// JNIEnv.IsInstanceOf.
			/// </summary>
			internal static bool IsValid (IntPtr value)
			{
				return JNIEnv.IsInstanceOf (value, java_class_ref);
			}

			/// <summary>
			/// Returns the existing managed peer for the handle, or a new wrapper if none exists,
			/// typed as the listener interface; transfer decides who owns the JNI reference
			/// afterwards.
			/// </summary>
			public static new IOnBatchCommandsCompletedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnBatchCommandsCompletedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base-constructor argument, so a handle of the wrong type throws
			/// InvalidCastException before any peer state is set up; it reports the Java class name
			/// of the object that failed.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!IsValid (handle))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnBatchCommandsCompletedListener"));
				return handle;
			}

			/// <summary>
			/// Drops the global class reference before base disposal releases the instance handle.
			/// Zeroing the field makes a second Dispose skip the DeleteGlobalRef call.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Global JNI reference to the wrapped object's class, created in the constructor and
			/// freed in Dispose.
			/// </summary>
			nint class_ref;

			/// <summary>
			/// Validate runs first, then the base takes the handle according to transfer.
			/// </summary>
			public IOnBatchCommandsCompletedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference, valid only in the current JNI frame. It
				// is promoted to a global reference so later calls and ThresholdClass can use it,
				// and the local is deleted right away so local references do not pile up.
				var lref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (lref);
				JNIEnv.DeleteLocalRef (lref);
			}

			/// <summary>
			/// Cached delegate that lets Java invoke n_OnBatchCommandsCompleted…; null until the
			/// first lookup.
			/// </summary>
			static Delegate? cb_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate on first request and returns the same instance afterwards.
			/// JNINativeWrapper.CreateDelegate wraps the static method so managed exceptions are
			/// handled at the native boundary.
			/// </summary>
			static Delegate GetOnBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				if (cb_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			/// <summary>
			/// Entry point for Java calling onBatchCommandsCompleted on a managed listener. Both
			/// handles use DoNotTransfer because the caller still owns them. __this is assumed
			/// non-null, while p0 can map to null when Java passes null.
			/// </summary>
			static void n_OnBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Cognex.Dataman.Sdk.DataManSystem? p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnBatchCommandsCompleted (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onBatchCommandsCompleted, resolved lazily per instance against
			/// class_ref and then reused for every call.
			/// </summary>
			IntPtr id_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_;
			/// <summary>
			/// Forwards the call to the wrapped Java object. The first call looks up the method ID
			/// by name and the signature "(Lcom/cognex/dataman/sdk/DataManSystem;)V". Each call
			/// then packs p0 into a one-element argument array and invokes the void method on
			/// Handle.
			/// </summary>
			public unsafe void OnBatchCommandsCompleted (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0)
			{
				if (id_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
					id_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onBatchCommandsCompleted", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
				// One stack-allocated JValue matches the single object parameter in the signature;
				// a null p0 becomes a null Java reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			}
		}

		/// <summary>
		/// Registers a Java class name under the mono/ prefix. Java code therefore sees a real
		/// listener object whose callbacks land in the managed OnBatchCommandsCompleted below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnBatchCommandsCompletedListenerImplementor")]
		internal sealed class IOnBatchCommandsCompletedListenerImplementor : global::Java.Lang.Object, IOnBatchCommandsCompletedListener {
			/// <summary>
			/// Object passed as sender to every handler, supplied at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Multicast delegate that collects every subscriber; the event accessors combine and
			/// remove handlers on it directly.
			/// </summary>
			public EventHandler<BatchCommandsCompletedEventArgs>? Handler;

			/// <summary>
			/// StartCreateInstance allocates the Java object for the no-argument constructor.
			/// TransferLocalRef hands that local reference to the base so it takes ownership.
			/// FinishCreateInstance then runs the Java constructor once the managed peer exists.
			/// </summary>
			public IOnBatchCommandsCompletedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnBatchCommandsCompletedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Called from Java when a batch finishes; it wraps p0 in event args and raises Handler
			/// with the stored sender.
			/// </summary>
			public void OnBatchCommandsCompleted (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0)
			{
				// Copying Handler to a local means a removal that happens between the null check
				// and the invocation cannot turn the field null mid-call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new BatchCommandsCompletedEventArgs (p0));
			}

			/// <summary>
			/// Passed to EventHelper.RemoveEventHandler as the test for when the Java listener can
			/// be unregistered: true once no handlers remain.
			/// </summary>
			internal static bool __IsEmpty (IOnBatchCommandsCompletedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Event data for the batch-completed callback; it carries the DataManSystem argument as
		/// Java passed it.
		/// </summary>
		public class BatchCommandsCompletedEventArgs : global::System.EventArgs
		{

			public BatchCommandsCompletedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Backing field for P0; set only in the constructor and may be null.
			/// </summary>
			global::Com.Cognex.Dataman.Sdk.DataManSystem? p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem? P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Peer metadata binding this managed class to the Java class
		/// com/cognex/dataman/sdk/DataManSystem.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem", typeof (DataManSystem));


		/// <summary>
		/// With two handlers A and B: adding A finds no implementor, so it creates one and calls
		/// SetOnConnectionErrorListener with it, then combines A into Handler. Adding B reuses that
		/// implementor and only combines B. Removing A leaves B, so nothing changes on the Java
		/// side. Removing B empties Handler, __IsEmpty returns true, and
		/// SetOnConnectionErrorListener(null) detaches it.
		/// </summary>
		public event EventHandler<ConnectionErrorEventArgs> ConnectionError {
			add {
				EventHelper.AddEventHandler<IOnConnectionErrorListener, IOnConnectionErrorListenerImplementor> (
						ref weak_implementor_SetOnConnectionErrorListener,
						__CreateIOnConnectionErrorListenerImplementor,
						SetOnConnectionErrorListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IOnConnectionErrorListener, IOnConnectionErrorListenerImplementor> (
						ref weak_implementor_SetOnConnectionErrorListener,
						IOnConnectionErrorListenerImplementor.__IsEmpty,
						__v => SetOnConnectionErrorListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory EventHelper calls when no implementor exists; passing this makes DataManSystem
		/// the sender of every ConnectionError handler.
		/// </summary>
		IOnConnectionErrorListenerImplementor __CreateIOnConnectionErrorListenerImplementor ()
		{
			return new IOnConnectionErrorListenerImplementor (this);
		}

		/// <summary>
		/// Same register-on-first, clear-on-last pattern as ConnectionError, tied to
		/// SetOnDisconnectedListener and its own implementor field.
		/// </summary>
		public event EventHandler<DataManSystem.DisconnectedEventArgs> Disconnected {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnDisconnectedListener, DataManSystem.IOnDisconnectedListenerImplementor> (
						ref weak_implementor_SetOnDisconnectedListener,
						__CreateIOnDisconnectedListenerImplementor,
						SetOnDisconnectedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnDisconnectedListener, DataManSystem.IOnDisconnectedListenerImplementor> (
						ref weak_implementor_SetOnDisconnectedListener,
						DataManSystem.IOnDisconnectedListenerImplementor.__IsEmpty,
						__v => SetOnDisconnectedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for Disconnected handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnDisconnectedListenerImplementor __CreateIOnDisconnectedListenerImplementor ()
		{
			return new DataManSystem.IOnDisconnectedListenerImplementor (this);
		}

		/// <summary>
		/// Heartbeat-miss callbacks reach handlers only while at least one is attached, because the
		/// Java listener is set to null when the last one is removed.
		/// </summary>
		public event EventHandler<DataManSystem.HeartbeatResponseMissedEventArgs> HeartbeatResponseMissed {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnHeartbeatResponseMissedListener, DataManSystem.IOnHeartbeatResponseMissedListenerImplementor> (
						ref weak_implementor_SetOnHeartbeatResponseMissedListener,
						__CreateIOnHeartbeatResponseMissedListenerImplementor,
						SetOnHeartbeatResponseMissedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnHeartbeatResponseMissedListener, DataManSystem.IOnHeartbeatResponseMissedListenerImplementor> (
						ref weak_implementor_SetOnHeartbeatResponseMissedListener,
						DataManSystem.IOnHeartbeatResponseMissedListenerImplementor.__IsEmpty,
						__v => SetOnHeartbeatResponseMissedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Creates the implementor lazily on the first HeartbeatResponseMissed subscription.
		/// </summary>
		DataManSystem.IOnHeartbeatResponseMissedListenerImplementor __CreateIOnHeartbeatResponseMissedListenerImplementor ()
		{
			return new DataManSystem.IOnHeartbeatResponseMissedListenerImplementor (this);
		}

		/// <summary>
		/// Each event keeps its own implementor field, so subscribing here does not affect any
		/// other listener slot on the Java object.
		/// </summary>
		public event EventHandler<DataManSystem.ImageArrivedEventArgs> ImageArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnImageArrivedListener, DataManSystem.IOnImageArrivedListenerImplementor> (
						ref weak_implementor_SetOnImageArrivedListener,
						__CreateIOnImageArrivedListenerImplementor,
						SetOnImageArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnImageArrivedListener, DataManSystem.IOnImageArrivedListenerImplementor> (
						ref weak_implementor_SetOnImageArrivedListener,
						DataManSystem.IOnImageArrivedListenerImplementor.__IsEmpty,
						__v => SetOnImageArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for ImageArrived handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnImageArrivedListenerImplementor __CreateIOnImageArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnImageArrivedListenerImplementor (this);
		}

		/// <summary>
		/// Separate from ImageArrived: it uses its own Set…Listener and implementor, so handlers on
		/// one never receive the other's callbacks.
		/// </summary>
		public event EventHandler<DataManSystem.ImageGraphicsArrivedEventArgs> ImageGraphicsArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnImageGraphicsArrivedListener, DataManSystem.IOnImageGraphicsArrivedListenerImplementor> (
						ref weak_implementor_SetOnImageGraphicsArrivedListener,
						__CreateIOnImageGraphicsArrivedListenerImplementor,
						SetOnImageGraphicsArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnImageGraphicsArrivedListener, DataManSystem.IOnImageGraphicsArrivedListenerImplementor> (
						ref weak_implementor_SetOnImageGraphicsArrivedListener,
						DataManSystem.IOnImageGraphicsArrivedListenerImplementor.__IsEmpty,
						__v => SetOnImageGraphicsArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the ImageGraphicsArrived implementor, invoked only when none is currently
		/// held.
		/// </summary>
		DataManSystem.IOnImageGraphicsArrivedListenerImplementor __CreateIOnImageGraphicsArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnImageGraphicsArrivedListenerImplementor (this);
		}

		/// <summary>
		/// Removing a handler that was never added leaves Handler unchanged. The Java listener is
		/// only cleared once __IsEmpty reports no handlers left.
		/// </summary>
		public event EventHandler<DataManSystem.OffProtocolByteReceivedEventArgs> OffProtocolByteReceived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnOffProtocolByteReceivedListener, DataManSystem.IOnOffProtocolByteReceivedListenerImplementor> (
						ref weak_implementor_SetOnOffProtocolByteReceivedListener,
						__CreateIOnOffProtocolByteReceivedListenerImplementor,
						SetOnOffProtocolByteReceivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnOffProtocolByteReceivedListener, DataManSystem.IOnOffProtocolByteReceivedListenerImplementor> (
						ref weak_implementor_SetOnOffProtocolByteReceivedListener,
						DataManSystem.IOnOffProtocolByteReceivedListenerImplementor.__IsEmpty,
						__v => SetOnOffProtocolByteReceivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for OffProtocolByteReceived handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnOffProtocolByteReceivedListenerImplementor __CreateIOnOffProtocolByteReceivedListenerImplementor ()
		{
			return new DataManSystem.IOnOffProtocolByteReceivedListenerImplementor (this);
		}

		/// <summary>
		/// The remove path passes a lambda that ignores its argument and always calls
		/// SetOnReadStringArrivedListener(null).
		/// </summary>
		public event EventHandler<DataManSystem.ReadStringArrivedEventArgs> ReadStringArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnReadStringArrivedListener, DataManSystem.IOnReadStringArrivedListenerImplementor> (
						ref weak_implementor_SetOnReadStringArrivedListener,
						__CreateIOnReadStringArrivedListenerImplementor,
						SetOnReadStringArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnReadStringArrivedListener, DataManSystem.IOnReadStringArrivedListenerImplementor> (
						ref weak_implementor_SetOnReadStringArrivedListener,
						DataManSystem.IOnReadStringArrivedListenerImplementor.__IsEmpty,
						__v => SetOnReadStringArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the ReadStringArrived implementor.
		/// </summary>
		DataManSystem.IOnReadStringArrivedListenerImplementor __CreateIOnReadStringArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnReadStringArrivedListenerImplementor (this);
		}

		/// <summary>
		/// Follows the shared pattern through SetOnStatusEventArrivedListener and its implementor
		/// field.
		/// </summary>
		public event EventHandler<DataManSystem.StatusEventArrivedEventArgs> StatusEventArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnStatusEventArrivedListener, DataManSystem.IOnStatusEventArrivedListenerImplementor> (
						ref weak_implementor_SetOnStatusEventArrivedListener,
						__CreateIOnStatusEventArrivedListenerImplementor,
						SetOnStatusEventArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnStatusEventArrivedListener, DataManSystem.IOnStatusEventArrivedListenerImplementor> (
						ref weak_implementor_SetOnStatusEventArrivedListener,
						DataManSystem.IOnStatusEventArrivedListenerImplementor.__IsEmpty,
						__v => SetOnStatusEventArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for StatusEventArrived handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnStatusEventArrivedListenerImplementor __CreateIOnStatusEventArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnStatusEventArrivedListenerImplementor (this);
		}

		/// <summary>
		/// Offline and online notifications use separate listeners, so a subscriber needing both
		/// must attach to each event.
		/// </summary>
		public event EventHandler<DataManSystem.SystemWentOfflineEventArgs> SystemWentOffline {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnSystemWentOfflineListener, DataManSystem.IOnSystemWentOfflineListenerImplementor> (
						ref weak_implementor_SetOnSystemWentOfflineListener,
						__CreateIOnSystemWentOfflineListenerImplementor,
						SetOnSystemWentOfflineListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnSystemWentOfflineListener, DataManSystem.IOnSystemWentOfflineListenerImplementor> (
						ref weak_implementor_SetOnSystemWentOfflineListener,
						DataManSystem.IOnSystemWentOfflineListenerImplementor.__IsEmpty,
						__v => SetOnSystemWentOfflineListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the SystemWentOffline implementor.
		/// </summary>
		DataManSystem.IOnSystemWentOfflineListenerImplementor __CreateIOnSystemWentOfflineListenerImplementor ()
		{
			return new DataManSystem.IOnSystemWentOfflineListenerImplementor (this);
		}

		/// <summary>
		/// Registers through SetOnSystemWentOnlineListener on first add and passes null to it once
		/// the last handler is gone.
		/// </summary>
		public event EventHandler<DataManSystem.SystemWentOnlineEventArgs> SystemWentOnline {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnSystemWentOnlineListener, DataManSystem.IOnSystemWentOnlineListenerImplementor> (
						ref weak_implementor_SetOnSystemWentOnlineListener,
						__CreateIOnSystemWentOnlineListenerImplementor,
						SetOnSystemWentOnlineListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnSystemWentOnlineListener, DataManSystem.IOnSystemWentOnlineListenerImplementor> (
						ref weak_implementor_SetOnSystemWentOnlineListener,
						DataManSystem.IOnSystemWentOnlineListenerImplementor.__IsEmpty,
						__v => SetOnSystemWentOnlineListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for SystemWentOnline handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnSystemWentOnlineListenerImplementor __CreateIOnSystemWentOnlineListenerImplementor ()
		{
			return new DataManSystem.IOnSystemWentOnlineListenerImplementor (this);
		}

		/// <summary>
		/// Follows the shared pattern through SetOnTrainingResultArrivedListener.
		/// </summary>
		public event EventHandler<DataManSystem.TrainingResultArrivedEventArgs> TrainingResultArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnTrainingResultArrivedListener, DataManSystem.IOnTrainingResultArrivedListenerImplementor> (
						ref weak_implementor_SetOnTrainingResultArrivedListener,
						__CreateIOnTrainingResultArrivedListenerImplementor,
						SetOnTrainingResultArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnTrainingResultArrivedListener, DataManSystem.IOnTrainingResultArrivedListenerImplementor> (
						ref weak_implementor_SetOnTrainingResultArrivedListener,
						DataManSystem.IOnTrainingResultArrivedListenerImplementor.__IsEmpty,
						__v => SetOnTrainingResultArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the TrainingResultArrived implementor.
		/// </summary>
		DataManSystem.IOnTrainingResultArrivedListenerImplementor __CreateIOnTrainingResultArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnTrainingResultArrivedListenerImplementor (this);
		}

		/// <summary>
		/// XML result callbacks use their own implementor, separate from XmlStatisticsArrived.
		/// </summary>
		public event EventHandler<DataManSystem.XmlResultArrivedEventArgs> XmlResultArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnXmlResultArrivedListener, DataManSystem.IOnXmlResultArrivedListenerImplementor> (
						ref weak_implementor_SetOnXmlResultArrivedListener,
						__CreateIOnXmlResultArrivedListenerImplementor,
						SetOnXmlResultArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnXmlResultArrivedListener, DataManSystem.IOnXmlResultArrivedListenerImplementor> (
						ref weak_implementor_SetOnXmlResultArrivedListener,
						DataManSystem.IOnXmlResultArrivedListenerImplementor.__IsEmpty,
						__v => SetOnXmlResultArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Sender for XmlResultArrived handlers is this DataManSystem.
		/// </summary>
		DataManSystem.IOnXmlResultArrivedListenerImplementor __CreateIOnXmlResultArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnXmlResultArrivedListenerImplementor (this);
		}

		/// <summary>
		/// Last event in the set; same add and remove lifecycle, bound to
		/// SetOnXmlStatisticsArrivedListener.
		/// </summary>
		public event EventHandler<DataManSystem.XmlStatisticsArrivedEventArgs> XmlStatisticsArrived {
			add {
				EventHelper.AddEventHandler<DataManSystem.IOnXmlStatisticsArrivedListener, DataManSystem.IOnXmlStatisticsArrivedListenerImplementor> (
						ref weak_implementor_SetOnXmlStatisticsArrivedListener,
						__CreateIOnXmlStatisticsArrivedListenerImplementor,
						SetOnXmlStatisticsArrivedListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<DataManSystem.IOnXmlStatisticsArrivedListener, DataManSystem.IOnXmlStatisticsArrivedListenerImplementor> (
						ref weak_implementor_SetOnXmlStatisticsArrivedListener,
						DataManSystem.IOnXmlStatisticsArrivedListenerImplementor.__IsEmpty,
						__v => SetOnXmlStatisticsArrivedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the XmlStatisticsArrived implementor; like the other factories, it passes
		/// this as sender.
		/// </summary>
		DataManSystem.IOnXmlStatisticsArrivedListenerImplementor __CreateIOnXmlStatisticsArrivedListenerImplementor ()
		{
			return new DataManSystem.IOnXmlStatisticsArrivedListenerImplementor (this);
		}
    }
}

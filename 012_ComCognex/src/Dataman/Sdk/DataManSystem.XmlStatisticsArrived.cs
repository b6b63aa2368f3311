/*
 * Connects a Java listener interface, whose callback receives a DataManSystem and a string of XML
 * statistics, to managed C# in both directions. Java calls into managed code through the static n_
 * method on the invoker, which wraps the raw handles and forwards to the managed implementation.
 * Managed callers on a Java object go the other way through the invoker's instance method, which
 * marshals arguments and makes a JNI call. The implementor is a registered Java class that turns
 * each callback into an EventHandler call carrying XmlStatisticsArrivedEventArgs. The remaining
 * nested interfaces declare the other listener callbacks, each tied by its Register attribute to a
 * Java interface and a JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem : global::Java.Lang.Object {
		internal partial class IOnXmlStatisticsArrivedListenerInvoker : global::Java.Lang.Object, IOnXmlStatisticsArrivedListener {

			/// <summary>
			/// Entry point that Java reaches through JNI. The handles are borrowed from the Java
			/// frame, so each wrapper below uses DoNotTransfer and this method releases none of
			/// them.
			/// </summary>
			private static void n_OnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Resolves the managed object behind the Java receiver. The null-forgiving
				// operator assumes Java always calls on a live peer.
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The first argument is wrapped without taking ownership. The Java caller still
				// owns that reference, and deleting it here would leave the caller's reference
				// invalid.
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Builds a managed string from the Java string handle. The declared type allows
				// null, and that null reaches the listener unchanged.
				string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// Dispatches through the interface, so the implementation that runs is whichever
				// managed type backs the Java object.
				__this.OnXmlStatisticsArrived (p0, p1);
			}

			/// <summary>
			/// Calls the Java method of this name on the wrapped object. The arguments travel in a
			/// stack buffer of two JNI values, in the order the signature lists them.
			/// </summary>
			public unsafe void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1)
			{
				// The method ID is looked up only on the first call and then reused. An ID of zero
				// means it has not been resolved yet.
				if (id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == IntPtr.Zero)
					id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onXmlStatisticsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V");
				// Creates a Java string as a local reference. It has to be freed once the call
				// returns, or the local reference table keeps growing across repeated calls.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				// The stack-allocated array lives only for this call, which is enough because
				// CallVoidMethod reads it synchronously.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// The "V" at the end of the signature means no return value, so CallVoidMethod is
				// the matching JNI entry.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_, __args);
				// Deletes only the string this method created. The handle for p0 belongs to its
				// managed wrapper and is left alone.
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Binds the Java interface name to the invoker type so the runtime can pick the
			/// wrapper for Java objects that implement this interface.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener", typeof (IOnXmlStatisticsArrivedListenerInvoker));
		}

		/// <summary>
		/// Fixed holder for the two callback values. Both are set once in the constructor and are
		/// only readable afterwards.
		/// </summary>
		public class XmlStatisticsArrivedEventArgs : global::System.EventArgs
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem? p0;
			string? p1;

			/// <summary>
			/// Both values may be null and are stored without checks.
			/// </summary>
			public XmlStatisticsArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			public global::Com.Cognex.Dataman.Sdk.DataManSystem? P0 {
				get { return p0; }
			}
			public string? P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// The Register name gives the Java class that this managed type backs. Java code sees an
		/// object of that class, and its callback lands in this type.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlStatisticsArrivedListenerImplementor")]
		internal sealed class IOnXmlStatisticsArrivedListenerImplementor : global::Java.Lang.Object, IOnXmlStatisticsArrivedListener {
			/// <summary>
			/// Passed as the sender of each raised event. It is set once in the constructor.
			/// </summary>
			object sender;
			/// <summary>
			/// Null until a handler is attached. While it is null, callbacks are dropped without
			/// error.
			/// </summary>
			public global::System.EventHandler<XmlStatisticsArrivedEventArgs> Handler;
			/// <summary>
			/// Java-side creation runs in two steps: StartCreateInstance makes the Java object, and
			/// TransferLocalRef hands its local reference to this wrapper.
			/// </summary>
			public IOnXmlStatisticsArrivedListenerImplementor (object sender) 
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnXmlStatisticsArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor with the "()V" signature, meaning no arguments, after
				// the managed peer is tied to the handle.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Turns one Java callback into one .NET event call, passing the stored sender and a
			/// new args object.
			/// </summary>
			public void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1)
			{
				// Copying the delegate into a local first means a handler removed on another
				// thread between the check and the call cannot cause a null call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new XmlStatisticsArrivedEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true when no handler is attached, for example once the last subscriber has
			/// been removed and the delegate field has become null.
			/// </summary>
			internal static bool __IsEmpty (IOnXmlStatisticsArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// The third Register argument names the invoker type that wraps Java objects implementing
		/// this interface.
		/// </summary>
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnBatchCommandsCompletedListenerInvoker")]
		public interface IOnBatchCommandsCompletedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// The signature "(Lcom/cognex/dataman/sdk/DataManSystem;)V" takes one object of that
			/// class and returns nothing. The connector string names the handler getter and the
			/// assembly it is in.
			/// </summary>
			[Register ("onBatchCommandsCompleted", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnBatchCommandsCompletedListenerInvoker, XamarinDataManLibrary")]
			void OnBatchCommandsCompleted (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnBinaryDataTransferProgressListenerInvoker")]
		public interface IOnBinaryDataTransferProgressListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onBinaryDataTransferProgress", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/TransferDirection;II)V", "GetOnBinaryDataTransferProgress_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_TransferDirection_IIHandler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnBinaryDataTransferProgressListenerInvoker, XamarinDataManLibrary")]
			void OnBinaryDataTransferProgress (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, global::Com.Cognex.Dataman.Sdk.TransferDirection? p1, int p2, int p3);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnCodeQualityDataArrivedListenerInvoker")]
		public interface IOnCodeQualityDataArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onCodeQualityDataArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnCodeQualityDataArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnCodeQualityDataArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnCodeQualityDataArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectedListenerInvoker")]
		public interface IOnConnectedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnConnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectedListenerInvoker, XamarinDataManLibrary")]
			void OnConnected (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectionErrorListenerInvoker")]
		public interface IOnConnectionErrorListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// The second parameter comes through as Java.Lang.Exception, a wrapper around the Java
			/// exception object.
			/// </summary>
			[Register ("onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V", "GetOnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectionErrorListenerInvoker, XamarinDataManLibrary")]
			void OnConnectionError (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, global::Java.Lang.Exception? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnDisconnectedListenerInvoker")]
		public interface IOnDisconnectedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnDisconnectedListenerInvoker, XamarinDataManLibrary")]
			void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnHeartbeatResponseMissedListenerInvoker")]
		public interface IOnHeartbeatResponseMissedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onHeartbeatResponseMissed", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnHeartbeatResponseMissedListenerInvoker, XamarinDataManLibrary")]
			void OnHeartbeatResponseMissed (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageArrivedListenerInvoker")]
		public interface IOnImageArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// The signature lists an int and then an android.graphics.Bitmap, and the C# parameter
			/// order follows it.
			/// </summary>
			[Register ("onImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V", "GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, int p1, global::Android.Graphics.Bitmap? p2);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageGraphicsArrivedListenerInvoker")]
		public interface IOnImageGraphicsArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onImageGraphicsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnImageGraphicsArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, int p1, string? p2);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnLiveImageArrivedListenerInvoker")]
		public interface IOnLiveImageArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onLiveImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Landroid/graphics/Bitmap;)V", "GetOnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnLiveImageArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, global::Android.Graphics.Bitmap? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnOffProtocolByteReceivedListenerInvoker")]
		public interface IOnOffProtocolByteReceivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// "B" is a Java byte, which is signed, so it maps to sbyte rather than byte: a wire
			/// value of 0xFF arrives as -1.
			/// </summary>
			[Register ("onOffProtocolByteReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;B)V", "GetOnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_BHandler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnOffProtocolByteReceivedListenerInvoker, XamarinDataManLibrary")]
			void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, sbyte p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnReadStringArrivedListenerInvoker")]
		public interface IOnReadStringArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onReadStringArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnReadStringArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, int p1, string? p2);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnResponseReceivedListenerInvoker")]
		public interface IOnResponseReceivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// The second parameter is a DmccResponse, declared in the companion binding class.
			/// </summary>
			[Register ("onResponseReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/DmccResponse;)V", "GetOnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnResponseReceivedListenerInvoker, XamarinDataManLibrary")]
			void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, global::Com.Cognex.Dataman.Sdk.DmccResponse? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnStatusEventArrivedListenerInvoker")]
		public interface IOnStatusEventArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onStatusEventArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnStatusEventArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOfflineListenerInvoker")]
		public interface IOnSystemWentOfflineListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onSystemWentOffline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOfflineListenerInvoker, XamarinDataManLibrary")]
			void OnSystemWentOffline (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOnlineListenerInvoker")]
		public interface IOnSystemWentOnlineListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onSystemWentOnline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnSystemWentOnlineListenerInvoker, XamarinDataManLibrary")]
			void OnSystemWentOnline (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnTrainingResultArrivedListenerInvoker")]
		public interface IOnTrainingResultArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register ("onTrainingResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnTrainingResultArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnTrainingResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1);
		}

		[Register ("com/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlResultArrivedListenerInvoker")]
		public interface IOnXmlResultArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{
			/// <summary>
			/// "ILjava/lang/String;" puts an int before the string, so p1 is the int and p2 the
			/// string.
			/// </summary>
			[Register ("onXmlResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlResultArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnXmlResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, int p1, string? p2);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlStatisticsArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlStatisticsArrivedListenerInvoker")]
		public interface IOnXmlStatisticsArrivedListener : IJavaObject, IDisposable, IJavaPeerable
		{

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlStatisticsArrivedListener']/method[@name='onXmlStatisticsArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
			[Register ("onXmlStatisticsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlStatisticsArrivedListenerInvoker, XamarinDataManLibrary")]
			void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem? p0, string? p1);

		}
	}
}

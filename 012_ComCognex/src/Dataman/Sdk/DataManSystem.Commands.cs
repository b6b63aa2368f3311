/*
 * Connects the Java class behind DataManSystem to managed code over JNI, for sending commands and
 * setting listeners, in two directions. Each public virtual method turns its managed arguments
 * into JNI values and calls the Java method named by a "name.signature" id string. It then frees
 * the local references it created and keeps its managed arguments reachable until the call has
 * returned. Each static n_ method runs the other way: Java calls it through a delegate that its
 * Get...Handler connector builds once and caches, and it wraps the raw handles without taking
 * ownership before calling the public method, so a managed override runs. Byte arrays are copied
 * back after each call in both directions, so changes made on the far side reach the caller.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']"
	public partial class DataManSystem : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendBatchCommands' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='com.cognex.dataman.sdk.DataManSystem.OnBatchCommandsCompletedListener']]"
		[Register ("sendBatchCommands", "(Ljava/util/List;Lcom/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener;)V", "GetSendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_Handler")]
		[global::System.Obsolete ("deprecated", false)]
		public virtual unsafe void SendBatchCommands (global::System.Collections.Generic.IList<string> commands, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener listener)
		{
			// The id is the Java method name, a dot, then the JNI signature. It must match the
			// Register attribute so that the right Java method is found. Here the parameters are a
			// java.util.List and the nested listener type, written with $, and V means a void
			// return.
			const string __id = "sendBatchCommands.(Ljava/util/List;Lcom/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener;)V";
			// Builds a Java list local reference holding the strings in commands. Because it is a
			// local reference owned by this method, the finally block frees it whether the call
			// succeeds or throws.
			IntPtr native_commands = Android.Runtime.JavaList<string>.ToLocalJniHandle (commands);
			try {
				// Two argument slots on the stack, in Java parameter order: slot 0 holds the list
				// and slot 1 holds the listener.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_commands);
				// A null listener is passed as IntPtr.Zero, which Java receives as null. Otherwise
				// the listener's Java peer handle is passed, so the listener must be a
				// Java.Lang.Object or this cast throws InvalidCastException.
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Runs synchronously on this thread, so the finally block only starts after Java
				// has finished with the arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// JNI local references are limited, so the list reference is freed at once instead
				// of waiting for the thread to return to Java.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_commands);
				// KeepAlive keeps commands and listener reachable until this point, so the
				// collector cannot finalize the listener wrapper and release its handle while Java
				// is still using it.
				GC.KeepAlive (commands);
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of SendCommand(string). The runtime looks it
		/// up by that name when it binds the Java native method. The delegate is created on the
		/// first call and cached in the static field, so later lookups get the same instance.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_ == null)
				cb_sendCommand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendCommand_Ljava_lang_String_);
			return cb_sendCommand_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when sendCommand(String) runs on an object whose managed type overrides
		/// SendCommand. native__this and native_command are handles owned by the Java caller's
		/// frame.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_command)
		{
			// DoNotTransfer means the handle stays owned by the JNI caller and the wrapper must
			// not delete it. GetObject finds or creates the managed peer for this Java object, and
			// the ! only silences the nullable warning.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a new managed string. A null Java string comes back as
			// null and is still passed on.
			string? command = Android.Runtime.JNIEnv.GetString (native_command, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed subclass override receives the command.
			__this.SendCommand (command!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendCommand", "(Ljava/lang/String;)V", "GetSendCommand_Ljava_lang_String_Handler")]
		public virtual unsafe void SendCommand (string command)
		{
			// Signature: one String parameter and a void return.
			const string __id = "sendCommand.(Ljava/lang/String;)V";
			// NewString creates a Java string local reference from command, which is released in
			// the finally block.
			IntPtr native_command = JNIEnv.NewString (command);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_command);
				// Any Java exception surfaces here as a managed exception, after the finally block
				// has freed the string.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the temporary string handle is passed to Java, and no managed wrapper, so
				// this method has nothing to keep alive.
				JNIEnv.DeleteLocalRef (native_command);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the five-argument sendCommand. The Action's type arguments follow the n_
		/// method's parameters in order: jnienv, this, command, data, timeout,
		/// expectBinaryResponse, listener.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == null)
				cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, bool, IntPtr>) n_SendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_);
			return cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		}

		/// <summary>
		/// Callback from Java for sendCommand(String, byte[], int, boolean, listener). timeout and
		/// expectBinaryResponse arrive as plain values, while the string, array and listener arrive
		/// as handles owned by the caller.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_command, IntPtr native_data, int timeout, bool expectBinaryResponse, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? command = Android.Runtime.JNIEnv.GetString (native_command, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte array into a new managed byte[]. For example, a 4-byte
			// Java array becomes a separate 4-element managed array, so writes the override makes
			// do not reach Java on their own.
			byte[]? data = (byte[]?) Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Resolves the listener handle to its managed object. A null handle gives null, which
			// is forwarded as is; the ! changes nothing at run time.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// A virtual dispatch, so an override of the five-argument SendCommand receives the
			// converted values.
			__this.SendCommand (command!, data!, timeout, expectBinaryResponse, listener!);
			// Pushes the override's changes to data back into the Java array so the Java caller
			// sees them. For example, if the override sets data[0] = 7, the first byte of the Java
			// array becomes 7 as well.
			if (data != null)
				Android.Runtime.JNIEnv.CopyArray (data, native_data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommand' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='com.cognex.dataman.sdk.DataManSystem.OnResponseReceivedListener']]"
		[Register ("sendCommand", "(Ljava/lang/String;[BIZLcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V", "GetSendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler")]
		public virtual unsafe void SendCommand (string command, byte[] data, int timeout, bool expectBinaryResponse, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener listener)
		{
			const string __id = "sendCommand.(Ljava/lang/String;[BIZLcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V";
			IntPtr native_command = JNIEnv.NewString (command);
			// NewArray copies data into a new Java byte[] local reference. The Java method works
			// on that copy, not on the managed array.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				// Five slots, indexes 0 to 4, in Java parameter order. Slots 2 and 3 hold timeout
				// and expectBinaryResponse by value; the others hold handles.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_command);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue (timeout);
				__args [3] = new JniArgumentValue (expectBinaryResponse);
				// Same null rule as the other listeners: null becomes IntPtr.Zero, and anything
				// else must be a Java.Lang.Object so that its Handle can be read.
				__args [4] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Returns once the Java method returns.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The command string is freed first because nothing reads it after the call.
				JNIEnv.DeleteLocalRef (native_command);
				if (data != null) {
					// Copies the Java array back into data, so bytes the Java side wrote during
					// the call become visible to the caller. Both arrays have the same length
					// because one was made from the other.
					JNIEnv.CopyArray (native_data, data);
					// Deleted only after the copy-back, because CopyArray still reads from this
					// reference.
					JNIEnv.DeleteLocalRef (native_data);
					// Keeps data and listener reachable up to here, so the buffer and the
					// listener's handle remain valid for the whole call.
					GC.KeepAlive (data);
					GC.KeepAlive (listener);
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for sendCommand(String, listener). Like the others, it builds its delegate
		/// once and then returns the cached one.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == null)
				cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_);
			return cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		}

		/// <summary>
		/// Callback for the two-argument sendCommand. It wraps the command string and the listener
		/// without taking ownership, then calls the managed overload.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_command, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? command = Android.Runtime.JNIEnv.GetString (native_command, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// A null command or listener from Java reaches the override as null; the ! marks only
			// hide the nullable warnings.
			__this.SendCommand (command!, listener!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommand' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cognex.dataman.sdk.DataManSystem.OnResponseReceivedListener']]"
		[Register ("sendCommand", "(Ljava/lang/String;Lcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V", "GetSendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler")]
		public virtual unsafe void SendCommand (string command, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener listener)
		{
			// Signature: a String and the nested listener type as parameters, with a void return.
			const string __id = "sendCommand.(Ljava/lang/String;Lcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V";
			// The string local reference is the only JNI reference this method creates, and the
			// finally block releases it.
			IntPtr native_command = JNIEnv.NewString (command);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_command);
				// Passes the listener's existing Java peer handle, or IntPtr.Zero when listener is
				// null.
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_command);
				// The listener wrapper is kept alive past the call so the Handle read above cannot
				// be released while Java is still using it.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for sendCommandSync. It uses a Func rather than an Action because the callback
		/// must return an object handle (IntPtr) to Java.
		/// </summary>
		static Delegate GetSendCommandSync_Ljava_lang_String_arrayBIZHandler ()
		{
			if (cb_sendCommandSync_Ljava_lang_String_arrayBIZ == null)
				cb_sendCommandSync_Ljava_lang_String_arrayBIZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool, IntPtr>) n_SendCommandSync_Ljava_lang_String_arrayBIZ);
			return cb_sendCommandSync_Ljava_lang_String_arrayBIZ;
		}

		/// <summary>
		/// Callback for sendCommandSync from Java. It must return a JNI reference to the result, or
		/// IntPtr.Zero for a null result.
		/// </summary>
		static IntPtr n_SendCommandSync_Ljava_lang_String_arrayBIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_command, IntPtr native_data, int timeout, bool expectBinaryResponse)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the command out of the caller-owned string handle without taking ownership.
			string? command = Android.Runtime.JNIEnv.GetString (native_command, JniHandleOwnership.DoNotTransfer);
			// Managed copy of the caller's byte array, or null when the handle is null.
			byte[]? data = (byte[]?) Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Runs the managed SendCommandSync, which may be an override, and turns its result
			// into a new local reference that becomes Java's return value. A null result becomes
			// IntPtr.Zero.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendCommandSync (command!, data!, timeout, expectBinaryResponse));
			// The copy-back runs after the call but before returning, so the Java caller sees the
			// bytes the override wrote into data.
			if (data != null)
				Android.Runtime.JNIEnv.CopyArray (data, native_data);
			// Returns the local reference made above; it is not deleted here because Java receives
			// it as the return value.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommandSync' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("sendCommandSync", "(Ljava/lang/String;[BIZ)Lcom/cognex/dataman/sdk/DmccResponse;", "GetSendCommandSync_Ljava_lang_String_arrayBIZHandler")]
		public virtual unsafe global::Com.Cognex.Dataman.Sdk.DmccResponse SendCommandSync (string command, byte[] data, int timeout, bool expectBinaryResponse)
		{
			// The signature ends in an object type, DmccResponse, instead of V, so the
			// object-returning invoke is used below.
			const string __id = "sendCommandSync.(Ljava/lang/String;[BIZ)Lcom/cognex/dataman/sdk/DmccResponse;";
			IntPtr native_command = JNIEnv.NewString (command);
			// A Java copy of data, which is copied back and freed in the finally block.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				// Four slots: command, data, timeout and expectBinaryResponse, with no listener
				// because the response is returned directly.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_command);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue (timeout);
				__args [3] = new JniArgumentValue (expectBinaryResponse);
				// Returns a JniObjectReference that holds a local reference to the Java
				// DmccResponse.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands that local reference to the managed wrapper, so it is not
				// deleted here. The return value is built before the finally block runs, so the
				// copy-back into data happens before the caller receives the response.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Frees the command string whether the call returned normally or threw.
				JNIEnv.DeleteLocalRef (native_command);
				if (data != null) {
					// Bytes the Java side changed during the synchronous call are copied into data
					// before control returns to the caller.
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// GC.KeepAlive(null) does nothing, so this call needs no null check.
				GC.KeepAlive (data);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setCameraPreviewContainer, with the same create-once-and-cache pattern.
		/// </summary>
		static Delegate GetSetCameraPreviewContainer_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_setCameraPreviewContainer_Landroid_view_ViewGroup_ == null)
				cb_setCameraPreviewContainer_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraPreviewContainer_Landroid_view_ViewGroup_);
			return cb_setCameraPreviewContainer_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Callback used when Java calls setCameraPreviewContainer on an object with a managed
		/// override.
		/// </summary>
		static void n_SetCameraPreviewContainer_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_previewContainer)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java ViewGroup handle as its managed peer without taking ownership; a null
			// handle gives null.
			global::Android.Views.ViewGroup? previewContainer = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_previewContainer, JniHandleOwnership.DoNotTransfer);
			// Forwards the container, null included, to the managed setter.
			__this.SetCameraPreviewContainer (previewContainer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setCameraPreviewContainer' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup']]"
		[Register ("setCameraPreviewContainer", "(Landroid/view/ViewGroup;)V", "GetSetCameraPreviewContainer_Landroid_view_ViewGroup_Handler")]
		public virtual unsafe void SetCameraPreviewContainer (global::Android.Views.ViewGroup previewContainer)
		{
			// Signature: one android.view.ViewGroup parameter and a void return.
			const string __id = "setCameraPreviewContainer.(Landroid/view/ViewGroup;)V";
			// No local reference is created here, because the ViewGroup already owns a Java
			// handle; only the wrapper has to stay alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container becomes a Java null argument. Otherwise the view's own peer
				// handle is passed.
				__args [0] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previewContainer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the view wrapper reachable until Java has returned from the call.
				GC.KeepAlive (previewContainer);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setLogger, found through the name in its Register attribute.
		/// </summary>
		static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler ()
		{
			if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
				cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogger_Lcom_cognex_dataman_sdk_Logger_);
			return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		}

		/// <summary>
		/// Callback for setLogger from Java. It resolves both handles and forwards to the managed
		/// method.
		/// </summary>
		static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_logger)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gets the managed object bound to the logger handle, or null for a null handle.
			global::Com.Cognex.Dataman.Sdk.ILogger? logger = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ILogger> (native_logger, JniHandleOwnership.DoNotTransfer);
			__this.SetLogger (logger);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setLogger' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.Logger']]"
		[Register ("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")]
		public virtual unsafe void SetLogger (global::Com.Cognex.Dataman.Sdk.ILogger logger)
		{
			// The parameter type is the Java Logger type, which is bound here as ILogger.
			const string __id = "setLogger.(Lcom/cognex/dataman/sdk/Logger;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object is needed to read Handle, so a managed ILogger
				// implementation must derive from Java.Lang.Object or the cast throws
				// InvalidCastException.
				__args [0] = new JniArgumentValue ((logger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logger).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the logger wrapper alive through the JNI call.
				GC.KeepAlive (logger);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnBinaryDataTransferProgressListener, which returns the cached delegate
		/// after the first call.
		/// </summary>
		static Delegate GetSetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_Handler ()
		{
			if (cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ == null)
				cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_);
			return cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_;
		}

		/// <summary>
		/// Callback that wraps the progress listener handle and calls the managed setter.
		/// </summary>
		static void n_SetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener handle may be null; it resolves to a null managed reference and is
			// passed on unchanged.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnBinaryDataTransferProgressListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnBinaryDataTransferProgressListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnBinaryDataTransferProgressListener']]"
		[Register ("setOnBinaryDataTransferProgressListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener;)V", "GetSetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_Handler")]
		public virtual unsafe void SetOnBinaryDataTransferProgressListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener listener)
		{
			// The $ in the signature marks OnBinaryDataTransferProgressListener as a type nested
			// in DataManSystem.
			const string __id = "setOnBinaryDataTransferProgressListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null argument; any other listener must be a Java.Lang.Object
				// so that its Handle can be read.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper reachable until the Java setter has returned.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnCodeQualityDataArrivedListener, following the same caching pattern.
		/// </summary>
		static Delegate GetSetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_Handler ()
		{
			if (cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ == null)
				cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_);
			return cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_;
		}

		/// <summary>
		/// Java reaches this only through the delegate returned by the connector above.
		/// </summary>
		static void n_SetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the code-quality listener without taking ownership of the caller's handle.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnCodeQualityDataArrivedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnCodeQualityDataArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnCodeQualityDataArrivedListener']]"
		[Register ("setOnCodeQualityDataArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener;)V", "GetSetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_Handler")]
		public virtual unsafe void SetOnCodeQualityDataArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener listener)
		{
			// The id string must stay identical to the signature in the Register attribute above.
			const string __id = "setOnCodeQualityDataArrivedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener handle is read here, and the KeepAlive below keeps it valid until
				// the invoke returns.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the code-quality listener wrapper alive through the call.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnConnectedListener.
		/// </summary>
		static Delegate GetSetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_Handler ()
		{
			if (cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ == null)
				cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_);
			return cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_;
		}

		/// <summary>
		/// Callback for setOnConnectedListener from Java.
		/// </summary>
		static void n_SetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null handle gives a null listener, which is forwarded as is.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnConnectedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnConnectedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnConnectedListener']]"
		[Register ("setOnConnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectedListener;)V", "GetSetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_Handler")]
		public virtual unsafe void SetOnConnectedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener listener)
		{
			// Signature for the nested OnConnectedListener parameter.
			const string __id = "setOnConnectedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null rule, written here without parentheses around the condition; the
				// behaviour is identical.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the connected listener reachable until Java returns.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnConnectionErrorListener.
		/// </summary>
		static Delegate GetSetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_Handler ()
		{
			if (cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ == null)
				cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_);
			return cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_;
		}

		/// <summary>
		/// Callback that forwards a Java call of setOnConnectionErrorListener to the managed
		/// method.
		/// </summary>
		static void n_SetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the error listener handle without taking ownership.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnConnectionErrorListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnConnectionErrorListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnConnectionErrorListener']]"
		[Register ("setOnConnectionErrorListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener;)V", "GetSetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_Handler")]
		public virtual unsafe void SetOnConnectionErrorListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener listener)
		{
			// The id must match the Register signature for the OnConnectionErrorListener
			// parameter.
			const string __id = "setOnConnectionErrorListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes IntPtr.Zero; otherwise the listener's peer handle is passed.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the error listener alive through the call.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnDisconnectedListener.
		/// </summary>
		static Delegate GetSetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_Handler ()
		{
			if (cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ == null)
				cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_);
			return cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_;
		}

		/// <summary>
		/// Callback for setOnDisconnectedListener from Java.
		/// </summary>
		static void n_SetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the disconnected listener; null stays null.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDisconnectedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnDisconnectedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnDisconnectedListener']]"
		[Register ("setOnDisconnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener;)V", "GetSetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_Handler")]
		public virtual unsafe void SetOnDisconnectedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener listener)
		{
			// Signature for the OnDisconnectedListener parameter.
			const string __id = "setOnDisconnectedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener's handle, or Java null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the disconnected listener reachable until the Java setter returns.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setOnHeartbeatResponseMissedListener, the last one in this set, with the
		/// same cache-on-first-call pattern.
		/// </summary>
		static Delegate GetSetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_Handler ()
		{
			if (cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ == null)
				cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_);
			return cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_;
		}

		/// <summary>
		/// Callback for setOnHeartbeatResponseMissedListener from Java.
		/// </summary>
		static void n_SetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the heartbeat listener handle as its managed peer without taking ownership.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnHeartbeatResponseMissedListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnHeartbeatResponseMissedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnHeartbeatResponseMissedListener']]"
		[Register ("setOnHeartbeatResponseMissedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener;)V", "GetSetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_Handler")]
		public virtual unsafe void SetOnHeartbeatResponseMissedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener listener)
		{
			// The id must match the Register signature for the OnHeartbeatResponseMissedListener
			// parameter.
			const string __id = "setOnHeartbeatResponseMissedListener.(Lcom/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null argument; any other listener must be a
				// Java.Lang.Object.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the heartbeat listener wrapper alive until the JNI call has finished.
				GC.KeepAlive (listener);
			}
		}

	}
}

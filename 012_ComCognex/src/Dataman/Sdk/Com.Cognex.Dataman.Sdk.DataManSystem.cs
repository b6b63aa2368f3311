/*
 * Exposes a Java scanner-system class to .NET on Android by forwarding each call across JNI. The
 * static factories build a JNI argument array from their parameters, call a Java static method
 * that returns a new instance, and wrap the returned reference in a managed peer. Instance methods
 * forward to the Java virtual method with this peer as the target. Each Get...Handler and n_...
 * pair runs the other way: the handler lazily builds and caches a delegate around n_..., which
 * maps raw handles to managed objects and calls the public method, so Java can reach a managed
 * override. Every member lookup goes through the shared _members accessor, keyed by the Java name
 * plus the JNI signature.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem : global::Java.Lang.Object {

		/// <summary>
		/// Every factory below follows the same steps. It fills one JniArgumentValue per Java
		/// parameter, turns each reference argument into its handle, invokes the static method by
		/// its "name.signature" key, wraps the result, and then keeps the passed objects alive.
		/// </summary>
		[Register ("createDataManSystemForMXDevice", "(Landroid/content/Context;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemForMXDevice (global::Android.Content.Context context)
		{
			// The array is on the stack for this call only. Its length must equal the number of
			// parameters in the JNI signature, which here is one: a Context.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as IntPtr.Zero, which Java sees as null. Otherwise the cast
			// to Java.Lang.Object exposes the JNI handle of the context's peer.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The key is the method name, a dot, and the exact JNI signature from the Register
			// attribute. A mismatch in either half is only found when the lookup runs, not at
			// compile time.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemForMXDevice.(Landroid/content/Context;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			// TransferLocalRef gives the local reference returned by Java to the wrapper, which
			// takes ownership of it, so this method does not delete it.
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the context peer reachable until the Java call has finished with its handle.
			// Without this, the peer could be collected after its handle was read but before Java
			// used it.
			global::System.GC.KeepAlive (context);
			return __return;
		}

		/// <summary>
		/// Works the same as the one-argument overload, with an Android Handler as a second
		/// argument. The handles go into the slots in signature order: Context first, then Handler.
		/// </summary>
		[Register ("createDataManSystemForMXDevice", "(Landroid/content/Context;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemForMXDevice (global::Android.Content.Context context, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemForMXDevice.(Landroid/content/Context;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// There is one KeepAlive for each object whose handle was passed, so both stay
			// reachable until the call returns.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		/// <summary>
		/// Builds an instance from a BluetoothDevice. The device handle is the only argument, so
		/// the stack array holds one entry.
		/// </summary>
		[Register ("createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverBlutooth (global::Android.Bluetooth.BluetoothDevice device)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverBlutooth.(Landroid/bluetooth/BluetoothDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (device);
			return __return;
		}

		/// <summary>
		/// The device goes in slot 0 and the handler in slot 1, matching the signature. Swapping
		/// them would give Java a Handler where the signature declares a BluetoothDevice.
		/// </summary>
		[Register ("createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverBlutooth (global::Android.Bluetooth.BluetoothDevice device, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverBlutooth.(Landroid/bluetooth/BluetoothDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (device);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		[Register ("createDataManSystemOverCamera", "(Landroid/content/Context;II)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverCamera (global::Android.Content.Context context, int cameraMode, int previewOptions)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (cameraMode);
			__args [2] = new JniArgumentValue (previewOptions);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverCamera.(Landroid/content/Context;II)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			return __return;
		}

		/// <summary>
		/// Adds a ViewGroup in slot 3. A null previewContainer is sent as IntPtr.Zero, and how that
		/// is handled is left to the Java side.
		/// </summary>
		[Register ("createDataManSystemOverCamera", "(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverCamera (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (cameraMode);
			__args [2] = new JniArgumentValue (previewOptions);
			__args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previewContainer).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverCamera.(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (previewContainer);
			return __return;
		}
		/// <summary>
		/// The string overloads must create a Java string before the call, because a .NET string
		/// has no JNI handle of its own.
		/// </summary>
		[Register ("createDataManSystemOverCamera", "(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverCamera (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer, string registrationKey)
		{
			// NewString returns a new local reference that this method owns. It is created before
			// the try, so the finally only deletes a handle that was actually made.
			IntPtr native_registrationKey = JNIEnv.NewString (registrationKey);
			DataManSystem __return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (cameraMode);
				__args [2] = new JniArgumentValue (previewOptions);
				__args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previewContainer).Handle);
				// The local string handle goes into slot 4 like any other reference argument.
				__args [4] = new JniArgumentValue (native_registrationKey);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverCamera.(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
				__return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted in finally so the local reference is released even when the invoke or
				// the wrapping throws. JNI local references are limited per frame, so repeated
				// calls that leaked them could fill that table.
				JNIEnv.DeleteLocalRef (native_registrationKey);
			}
			// These KeepAlive calls run after the finally. The strings need none, because their
			// Java copies were created and released above.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (previewContainer);
			return __return;
		}

		[Register ("createDataManSystemOverCamera", "(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;Ljava/lang/String;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverCamera (global::Android.Content.Context context, int cameraMode, int previewOptions, global::Android.Views.ViewGroup previewContainer, string registrationKey, string customData)
		{
			// Both Java strings are created before the try and both are released in the finally,
			// whether or not the call succeeds.
			IntPtr native_registrationKey = JNIEnv.NewString (registrationKey);
			IntPtr native_customData = JNIEnv.NewString (customData);
			DataManSystem __return;
			try {
				// Six slots in signature order: context, the two ints, the container,
				// registrationKey, then customData.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (cameraMode);
				__args [2] = new JniArgumentValue (previewOptions);
				__args [3] = new JniArgumentValue ((previewContainer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previewContainer).Handle);
				__args [4] = new JniArgumentValue (native_registrationKey);
				__args [5] = new JniArgumentValue (native_customData);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverCamera.(Landroid/content/Context;IILandroid/view/ViewGroup;Ljava/lang/String;Ljava/lang/String;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
				__return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_registrationKey);
				JNIEnv.DeleteLocalRef (native_customData);
			}
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (previewContainer);
			return __return;
		}

		/// <summary>
		/// Passes the InetAddress peer by its handle, so the Java method receives the same Java
		/// address object the caller holds.
		/// </summary>
		[Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress address)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverEthernet.(Ljava/net/InetAddress;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (address);
			return __return;
		}

		/// <summary>
		/// The address goes in slot 0 and the handler in slot 1. Both are reference arguments, so
		/// both get KeepAlive after the call.
		/// </summary>
		[Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress address, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			__args [1] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverEthernet.(Ljava/net/InetAddress;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (address);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		/// <summary>
		/// The port is a plain Java int in slot 1, passed unchanged; for example, 1000 arrives as
		/// 1000. Nothing here limits it to the range of valid TCP ports.
		/// </summary>
		[Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;I)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress address, int port)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			__args [1] = new JniArgumentValue (port);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverEthernet.(Ljava/net/InetAddress;I)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (address);
			return __return;
		}

		/// <summary>
		/// Three slots in signature order: address, port, then handler. Only the two reference
		/// arguments need KeepAlive.
		/// </summary>
		[Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;ILandroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress address, int port, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
			__args [1] = new JniArgumentValue (port);
			__args [2] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverEthernet.(Ljava/net/InetAddress;ILandroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (address);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		/// <summary>
		/// The Obsolete attribute makes the compiler warn at each call site. The call itself is
		/// forwarded like the other factories.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverUsb (global::Android.Content.Context context, global::Android.Hardware.Usb.UsbDevice device)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverUsb.(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (device);
			return __return;
		}

		/// <summary>
		/// Marked Obsolete like the two-argument overload. It adds a Handler as a third reference
		/// argument after the UsbDevice.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverUsb (global::Android.Content.Context context, global::Android.Hardware.Usb.UsbDevice device, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((device == null) ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
			__args [2] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverUsb.(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (device);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		/// <summary>
		/// Uses a UsbAccessory instead of a UsbDevice and is also marked Obsolete. Its argument
		/// handling is the same as the other factories.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverUsbAccessory (global::Android.Content.Context context, global::Android.Hardware.Usb.UsbAccessory accessory)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((accessory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) accessory).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverUsbAccessory.(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (accessory);
			return __return;
		}

		/// <summary>
		/// Context, accessory and handler fill the three slots in signature order, and each is kept
		/// alive past the call.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public static unsafe DataManSystem CreateDataManSystemOverUsbAccessory (global::Android.Content.Context context, global::Android.Hardware.Usb.UsbAccessory accessory, global::Android.OS.Handler handler)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((accessory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) accessory).Handle);
			__args [2] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("createDataManSystemOverUsbAccessory.(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", __args);
			var __return = global::Java.Lang.Object.GetObject<DataManSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (accessory);
			global::System.GC.KeepAlive (handler);
			return __return;
		}

		/// <summary>
		/// Passes this as the call target and a null argument pointer, because disableHeartbeat
		/// takes no parameters.
		/// </summary>
		[Register ("disableHeartbeat", "()V", "GetDisableHeartbeatHandler")]
		public virtual unsafe void DisableHeartbeat ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disableHeartbeat.()V", this, null);
		}

		/// <summary>
		/// This is the connector named in the Register attribute. The runtime asks it for the
		/// delegate that Java calls when this method reaches a managed override. The delegate is
		/// built on the first request and stored in cb_disableHeartbeat, so later requests return
		/// the same instance.
		/// </summary>
		static Delegate GetDisableHeartbeatHandler ()
		{
			// CreateDelegate wraps n_DisableHeartbeat so that exceptions thrown in managed code
			// are handled at the JNI boundary rather than unwinding through native frames.
			if (cb_disableHeartbeat == null)
				cb_disableHeartbeat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableHeartbeat);
			return cb_disableHeartbeat;
		}

		/// <summary>
		/// Entry point from Java. It maps the raw handle of the Java object to its managed peer
		/// with DoNotTransfer, because the reference belongs to the caller's JNI frame, then calls
		/// the public method on that peer.
		/// </summary>
		static void n_DisableHeartbeat (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisableHeartbeat ();
		}
		/// <summary>
		/// Forwards with no arguments, exactly like DisableHeartbeat, using the
		/// "disableLiveImage.()V" key.
		/// </summary>
		[Register ("disableLiveImage", "()V", "GetDisableLiveImageHandler")]
		public virtual unsafe void DisableLiveImage ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disableLiveImage.()V", this, null);
		}

		/// <summary>
		/// Caches its delegate in cb_disableLiveImage, so each handler keeps its own field and
		/// never returns another method's delegate.
		/// </summary>
		static Delegate GetDisableLiveImageHandler ()
		{
			if (cb_disableLiveImage == null)
				cb_disableLiveImage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableLiveImage);
			return cb_disableLiveImage;
		}

		/// <summary>
		/// Resolves the receiver without taking ownership, then runs the managed DisableLiveImage,
		/// which may be an override.
		/// </summary>
		static void n_DisableLiveImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisableLiveImage ();
		}
		/// <summary>
		/// Forwards to the Java disconnect method on this peer with no arguments.
		/// </summary>
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disconnect.()V", this, null);
		}

		/// <summary>
		/// Builds the delegate on first use and returns the cached one afterwards, in the same way
		/// as the other connectors.
		/// </summary>
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Maps the Java receiver to its managed peer and calls Disconnect on it.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Disconnect ();
		}
		/// <summary>
		/// The interval is copied into the single slot as a Java int. No range check is made here,
		/// so 0 or a negative value reaches Java unchanged.
		/// </summary>
		[Register ("enableHeartbeat", "(I)V", "GetEnableHeartbeat_IHandler")]
		public virtual unsafe void EnableHeartbeat (int interval)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (interval);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableHeartbeat.(I)V", this, __args);
		}

		/// <summary>
		/// The _JniMarshal_PPI_V shape has two pointers (the JNIEnv and the receiver) plus one int
		/// and returns void, matching the (I)V signature.
		/// </summary>
		static Delegate GetEnableHeartbeat_IHandler ()
		{
			if (cb_enableHeartbeat_I == null)
				cb_enableHeartbeat_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_EnableHeartbeat_I);
			return cb_enableHeartbeat_I;
		}

		/// <summary>
		/// The interval already arrives as a .NET int, so only the receiver needs mapping before
		/// the call.
		/// </summary>
		static void n_EnableHeartbeat_I (IntPtr jnienv, IntPtr native__this, int interval)
		{
			global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EnableHeartbeat (interval);
		}
		/// <summary>
		/// Takes four reference arguments, and any of them may be null. For example, a null
		/// listener puts IntPtr.Zero in slot 3 while the three image settings keep their handles.
		/// </summary>
		[Register ("enableLiveImage", "(Lcom/cognex/dataman/sdk/ImageFormat;Lcom/cognex/dataman/sdk/ImageSize;Lcom/cognex/dataman/sdk/ImageQuality;Lcom/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener;)V", "GetEnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_Handler")]
		public virtual unsafe void EnableLiveImage (global::Com.Cognex.Dataman.Sdk.ImageFormat imageFormat, global::Com.Cognex.Dataman.Sdk.ImageSize imageSize, global::Com.Cognex.Dataman.Sdk.ImageQuality imageQuality, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener listener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((imageFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageFormat).Handle);
			__args [1] = new JniArgumentValue ((imageSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageSize).Handle);
			__args [2] = new JniArgumentValue ((imageQuality == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageQuality).Handle);
			__args [3] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableLiveImage.(Lcom/cognex/dataman/sdk/ImageFormat;Lcom/cognex/dataman/sdk/ImageSize;Lcom/cognex/dataman/sdk/ImageQuality;Lcom/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener;)V", this, __args);
			// Each of the four objects is kept alive until the Java call returns. KeepAlive covers
			// only the length of this call.
			global::System.GC.KeepAlive (imageFormat);
			global::System.GC.KeepAlive (imageSize);
			global::System.GC.KeepAlive (imageQuality);
			global::System.GC.KeepAlive (listener);
		}

		/// <summary>
		/// Connector for enableLiveImage. The _JniMarshal_PPLLLL_V shape is two pointers plus four
		/// object references and returns void.
		/// </summary>
		static Delegate GetEnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_Handler ()
		{
			if (cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ == null)
				cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_EnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_);
			return cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_;
		}

		/// <summary>
		/// Each incoming handle is wrapped with DoNotTransfer, because those references belong to
		/// the calling Java frame. The four wrappers are then passed to the managed
		/// EnableLiveImage, which may be an override.
		/// </summary>
		static void n_EnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageFormat, IntPtr native_imageSize, IntPtr native_imageQuality, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.ImageFormat imageFormat = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.ImageFormat> (native_imageFormat, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.ImageSize imageSize = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.ImageSize> (native_imageSize, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.ImageQuality imageQuality = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.ImageQuality> (native_imageQuality, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener listener = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.EnableLiveImage (imageFormat, imageSize, imageQuality, listener);
		}

		/// <summary>
		/// Connector for the batch-command callback, marked Obsolete like the method it serves. It
		/// caches its delegate the same way as the other connectors.
		/// </summary>
		[Obsolete]
		static Delegate GetSendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_Handler ()
		{
			if (cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ == null)
				cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_);
			return cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_;
		}

		/// <summary>
		/// The _JniMarshal_PPLL_V shape carries two pointers plus two references: the command list
		/// and the listener.
		/// </summary>
		[Obsolete]
		static void n_SendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_commands, IntPtr native_listener)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.FromJniHandle presents the Java list handle as an IList<string>.
			// DoNotTransfer leaves the reference owned by the calling frame.
			global::System.Collections.Generic.IList<string> commands = global::Android.Runtime.JavaList<string>.FromJniHandle (native_commands, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener listener = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Calls the managed SendBatchCommands on the resolved receiver with the wrapped list
			// and listener.
			__this.SendBatchCommands (commands, listener);
		}

	}
}

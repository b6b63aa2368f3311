/*
 * Bridges a Java camera-manager class and managed code, in both directions. Managed calls to the
 * properties and methods are sent to the Java object through the shared static _members table,
 * keyed by a "name.signature" string. Java calls into managed code go the other way: each Register
 * attribute names a Get…Handler method, which lazily builds and caches a delegate to a static n_…
 * callback. That callback finds the managed peer and calls the virtual member, so a managed
 * subclass override can run. A new object must be built by the public constructor, which creates
 * the Java instance before any member is used; existing Java objects are wrapped through the
 * protected constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Valtetix.Cameramanager
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']"
	[global::Android.Runtime.Register ("com/valtetix/cameramanager/Camera2CognexCameraManager", DoNotGenerateAcw=true)]
	public class Camera2CognexCameraManager : global::Com.Valtetix.Cameramanager.CognexCameraManager {
		/// <summary>
		/// Single per-class table that resolves and caches the Java class and method IDs for every
		/// call in this type; all members and the constructor route through it, so its type string
		/// must match the Java class name in the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/Camera2CognexCameraManager", typeof (Camera2CognexCameraManager));

		/// <summary>
		/// Declared with new so it hides the base class's class_ref; code in this type gets this
		/// class's Java class handle rather than CognexCameraManager's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member table instead of the base
		/// class's, so instance-method lookups resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this class's Java class and managed type to the
		/// base plumbing, which compares them with the runtime type of the object when dispatching.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected Camera2CognexCameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached callback delegate, null until the handler method below first runs; keeping it in
		/// a static field keeps it referenced for as long as Java may call through it.
		/// </summary>
		static Delegate cb_getCurrentResolution;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CurrentResolution and called when Java natives are
		/// registered for a managed subclass; the null check makes later calls reuse the same
		/// delegate.
		/// </summary>
		static Delegate GetGetCurrentResolutionHandler ()
		{
			if (cb_getCurrentResolution == null)
				cb_getCurrentResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentResolution);
			return cb_getCurrentResolution;
		}

		/// <summary>
		/// Entry point when Java calls getCurrentResolution on an object whose managed peer
		/// overrides CurrentResolution.
		/// </summary>
		static IntPtr n_GetCurrentResolution (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference for this is owned by the Java caller for the
			// length of the call; the wrapper looks it up but must not free it.
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed Point back into a local JNI reference, the form Java expects as
			// a return value.
			return JNIEnv.ToLocalJniHandle (__this.CurrentResolution);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='getCurrentResolution' and count(parameter)=0]"
		public unsafe override global::Android.Graphics.Point CurrentResolution {
			// "()Landroid/graphics/Point;" is the JNI signature: no parameters, returns an
			// android.graphics.Point object.
			[Register ("getCurrentResolution", "()Landroid/graphics/Point;", "GetGetCurrentResolutionHandler")]
			get {
				// The id pairs the Java method name with its signature; _members uses it as the
				// key for the method ID it caches.
				const string __id = "getCurrentResolution.()Landroid/graphics/Point;";
			
				// No arguments, so null is passed for the argument pointer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the returned Point wrapper take over and later release the
				// local reference the call produced.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isTorchAvailable;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy cache pattern as above, for the boolean torch query.
		/// </summary>
		static Delegate GetIsTorchAvailableHandler ()
		{
			if (cb_isTorchAvailable == null)
				cb_isTorchAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchAvailable);
			return cb_isTorchAvailable;
		}

		/// <summary>
		/// Returns the managed property value unchanged; a bool maps directly to a Java boolean, so
		/// no handle conversion is needed.
		/// </summary>
		static bool n_IsTorchAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTorchAvailable;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='isTorchAvailable' and count(parameter)=0]"
		public unsafe override bool IsTorchAvailable {
			// "()Z" means no parameters and a Java boolean result.
			[Register ("isTorchAvailable", "()Z", "GetIsTorchAvailableHandler")]
			get {
				const string __id = "isTorchAvailable.()Z";
			
				// A primitive result comes back by value, so there is no reference to take over or
				// free, unlike the Point getter.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getMaxZoom;
#pragma warning disable 0169
		static Delegate GetGetMaxZoomHandler ()
		{
			if (cb_getMaxZoom == null)
				cb_getMaxZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxZoom);
			return cb_getMaxZoom;
		}

		/// <summary>
		/// Java-to-managed path for getMaxZoom; the int result passes back to Java as is.
		/// </summary>
		static int n_GetMaxZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxZoom;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='getMaxZoom' and count(parameter)=0]"
		public unsafe override int MaxZoom {
			// "()I" means no parameters and a Java int result.
			[Register ("getMaxZoom", "()I", "GetGetMaxZoomHandler")]
			get {
				const string __id = "getMaxZoom.()I";
			
				// The int from Java is returned as is; this wrapper adds no range check.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_cameraRefocus_Z;
#pragma warning disable 0169
		/// <summary>
		/// Same cache pattern; the delegate type adds one bool after the environment and instance
		/// pointers to match "(Z)V".
		/// </summary>
		static Delegate GetCameraRefocus_ZHandler ()
		{
			if (cb_cameraRefocus_Z == null)
				cb_cameraRefocus_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_CameraRefocus_Z);
			return cb_cameraRefocus_Z;
		}

		/// <summary>
		/// Called from Java with cancelOnly already converted to a managed bool, then forwarded to
		/// the virtual CameraRefocus.
		/// </summary>
		static void n_CameraRefocus_Z (IntPtr jnienv, IntPtr native__this, bool cancelOnly)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CameraRefocus (cancelOnly);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='cameraRefocus' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("cameraRefocus", "(Z)V", "GetCameraRefocus_ZHandler")]
		public virtual unsafe void CameraRefocus (bool cancelOnly)
		{
			// CameraRefocus is declared virtual rather than override, so it is reached only
			// through a reference of this type, not through a CognexCameraManager-typed reference.
			const string __id = "cameraRefocus.(Z)V";
			
			// The argument buffer is allocated on the stack with one slot per Java parameter; its
			// size must equal the parameter count in the signature.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cancelOnly);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_closeDriver;
#pragma warning disable 0169
		static Delegate GetCloseDriverHandler ()
		{
			if (cb_closeDriver == null)
				cb_closeDriver = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CloseDriver);
			return cb_closeDriver;
		}

		/// <summary>
		/// Java-to-managed path for closeDriver; no arguments need converting.
		/// </summary>
		static void n_CloseDriver (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CloseDriver ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='closeDriver' and count(parameter)=0]"
		[Register ("closeDriver", "()V", "GetCloseDriverHandler")]
		public unsafe override void CloseDriver ()
		{
			const string __id = "closeDriver.()V";
			
			// A void call with no arguments; the Java method performs the actual work.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_getExposureCompensationRange;
#pragma warning disable 0169
		/// <summary>
		/// Delegate type returns IntPtr because a Java array travels as a JNI reference, not as a
		/// managed array.
		/// </summary>
		static Delegate GetGetExposureCompensationRangeHandler ()
		{
			if (cb_getExposureCompensationRange == null)
				cb_getExposureCompensationRange = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExposureCompensationRange);
			return cb_getExposureCompensationRange;
		}

		/// <summary>
		/// Entry point when Java asks a managed override for the exposure compensation range.
		/// </summary>
		static IntPtr n_GetExposureCompensationRange (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray turns the managed float[] into a Java float array reference so it can be
			// returned across JNI.
			return JNIEnv.NewArray (__this.GetExposureCompensationRange ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='getExposureCompensationRange' and count(parameter)=0]"
		[Register ("getExposureCompensationRange", "()[F", "GetGetExposureCompensationRangeHandler")]
		public unsafe override float[] GetExposureCompensationRange ()
		{
			// "()[F" means no parameters and a Java float[] result.
			const string __id = "getExposureCompensationRange.()[F";
			
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray reads the Java float array into a managed float[], and TransferLocalRef
			// releases the local reference for the Java array.
			return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
		}

		static Delegate cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z;
#pragma warning disable 0169
		/// <summary>
		/// The long member names encode the Java parameter types, so an overload with a different
		/// parameter list would get a separate cache field and handler.
		/// </summary>
		static Delegate GetOpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ZHandler ()
		{
			if (cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z == null)
				cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z);
			return cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z;
		}

		/// <summary>
		/// Receives the activity and texture view as raw JNI references; both are wrapped before
		/// the managed OpenDriver runs.
		/// </summary>
		static void n_OpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native_textureView, bool isPortrait)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each object argument is looked up with DoNotTransfer because the Java caller still
			// owns these references.
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			global::Com.Valtetix.Cameramanager.AutoFitTextureView textureView = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.AutoFitTextureView> (native_textureView, JniHandleOwnership.DoNotTransfer);
			__this.OpenDriver (activity, textureView, isPortrait);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='openDriver' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.valtetix.cameramanager.AutoFitTextureView'] and parameter[3][@type='boolean']]"
		[Register ("openDriver", "(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V", "GetOpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ZHandler")]
		public unsafe override void OpenDriver (global::Android.App.Activity activity, global::Com.Valtetix.Cameramanager.AutoFitTextureView textureView, bool isPortrait)
		{
			// The signature lists Activity, AutoFitTextureView and boolean in order, and must
			// match the order in which __args is filled below.
			const string __id = "openDriver.(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V";
			
			var __args = stackalloc JniArgumentValue [3];
			// A null argument is passed on as IntPtr.Zero, which Java sees as null; no null check
			// is made here.
			__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new JniArgumentValue ((textureView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) textureView).Handle);
			// The last slot holds the primitive boolean directly instead of a handle.
			__args [2] = new JniArgumentValue (isPortrait);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps both wrappers reachable until the JNI call has returned, so their handles
			// cannot be released by collection while Java is still using them.
			GC.KeepAlive (activity);
			GC.KeepAlive (textureView);
		}

		static Delegate cb_requestPreviewFrame_Landroid_os_Handler_I;
#pragma warning disable 0169
		static Delegate GetRequestPreviewFrame_Landroid_os_Handler_IHandler ()
		{
			// Same lazy cache pattern; the delegate adds an IntPtr for the Handler and an int for
			// the message code.
			if (cb_requestPreviewFrame_Landroid_os_Handler_I == null)
				cb_requestPreviewFrame_Landroid_os_Handler_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_RequestPreviewFrame_Landroid_os_Handler_I);
			return cb_requestPreviewFrame_Landroid_os_Handler_I;
		}

		/// <summary>
		/// Java-to-managed path for requestPreviewFrame; message arrives as a plain int and is
		/// forwarded unchanged.
		/// </summary>
		static void n_RequestPreviewFrame_Landroid_os_Handler_I (IntPtr jnienv, IntPtr native__this, IntPtr native_handler, int message)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only the Handler needs wrapping; the int needs no conversion.
			global::Android.OS.Handler handler = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_handler, JniHandleOwnership.DoNotTransfer);
			__this.RequestPreviewFrame (handler, message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='requestPreviewFrame' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
		[Register ("requestPreviewFrame", "(Landroid/os/Handler;I)V", "GetRequestPreviewFrame_Landroid_os_Handler_IHandler")]
		public unsafe override void RequestPreviewFrame (global::Android.OS.Handler handler, int message)
		{
			const string __id = "requestPreviewFrame.(Landroid/os/Handler;I)V";
			
			var __args = stackalloc JniArgumentValue [2];
			// For example, requestPreviewFrame(h, 5) fills slot 0 with h's handle, or IntPtr.Zero
			// when h is null, and slot 1 with 5.
			__args [0] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			__args [1] = new JniArgumentValue (message);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Only the handler needs to be kept alive; message is a value type with no handle.
			GC.KeepAlive (handler);
		}

		static Delegate cb_setExposureCompensation_F;
#pragma warning disable 0169
		static Delegate GetSetExposureCompensation_FHandler ()
		{
			if (cb_setExposureCompensation_F == null)
				cb_setExposureCompensation_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetExposureCompensation_F);
			return cb_setExposureCompensation_F;
		}

		/// <summary>
		/// Java-to-managed path for setExposureCompensation; the float is forwarded unchanged.
		/// </summary>
		static void n_SetExposureCompensation_F (IntPtr jnienv, IntPtr native__this, float value)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetExposureCompensation (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='setExposureCompensation' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setExposureCompensation", "(F)V", "GetSetExposureCompensation_FHandler")]
		public unsafe override void SetExposureCompensation (float value)
		{
			// "(F)V" means one float parameter and no result.
			const string __id = "setExposureCompensation.(F)V";
			
			var __args = stackalloc JniArgumentValue [1];
			// The value is passed to Java as given; this wrapper applies no range check, including
			// against GetExposureCompensationRange.
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setExposureMetering2;
#pragma warning disable 0169
		static Delegate GetSetExposureMetering2Handler ()
		{
			if (cb_setExposureMetering2 == null)
				cb_setExposureMetering2 = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetExposureMetering2);
			return cb_setExposureMetering2;
		}

		/// <summary>
		/// Java-to-managed path for setExposureMetering2, with no arguments.
		/// </summary>
		static void n_SetExposureMetering2 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetExposureMetering2 ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='setExposureMetering2' and count(parameter)=0]"
		[Register ("setExposureMetering2", "()V", "GetSetExposureMetering2Handler")]
		public virtual unsafe void SetExposureMetering2 ()
		{
			// SetExposureMetering2 is declared virtual rather than override, so only references of
			// this type see it.
			const string __id = "setExposureMetering2.()V";
			
			// Null argument pointer because the signature "()V" takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setTorch_Z;
#pragma warning disable 0169
		static Delegate GetSetTorch_ZHandler ()
		{
			if (cb_setTorch_Z == null)
				cb_setTorch_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorch_Z);
			return cb_setTorch_Z;
		}

		/// <summary>
		/// Java-to-managed path for setTorch; enabled is forwarded as is.
		/// </summary>
		static void n_SetTorch_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorch (enabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public unsafe override void SetTorch (bool enabled)
		{
			// "(Z)V" means one boolean parameter and no result.
			const string __id = "setTorch.(Z)V";
			
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			// The call does not check IsTorchAvailable first; any such check is left to the Java
			// method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setZoom_IZ;
#pragma warning disable 0169
		static Delegate GetSetZoom_IZHandler ()
		{
			if (cb_setZoom_IZ == null)
				cb_setZoom_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetZoom_IZ);
			return cb_setZoom_IZ;
		}

		/// <summary>
		/// Receives zoom and isPreviewing in the order given by the "(IZ)V" signature.
		/// </summary>
		static void n_SetZoom_IZ (IntPtr jnienv, IntPtr native__this, int zoom, bool isPreviewing)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoom (zoom, isPreviewing);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='setZoom' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setZoom", "(IZ)V", "GetSetZoom_IZHandler")]
		public unsafe override void SetZoom (int zoom, bool isPreviewing)
		{
			// "(IZ)V" means an int then a boolean, returning nothing.
			const string __id = "setZoom.(IZ)V";
			
			var __args = stackalloc JniArgumentValue [2];
			// For example, SetZoom(3, true) fills slot 0 with the int 3 and slot 1 with true; the
			// zoom is not limited to MaxZoom here.
			__args [0] = new JniArgumentValue (zoom);
			__args [1] = new JniArgumentValue (isPreviewing);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_startFocusing;
#pragma warning disable 0169
		static Delegate GetStartFocusingHandler ()
		{
			if (cb_startFocusing == null)
				cb_startFocusing = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartFocusing);
			return cb_startFocusing;
		}

		/// <summary>
		/// Java-to-managed path for startFocusing, with no arguments.
		/// </summary>
		static void n_StartFocusing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartFocusing ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='startFocusing' and count(parameter)=0]"
		[Register ("startFocusing", "()V", "GetStartFocusingHandler")]
		public unsafe override void StartFocusing ()
		{
			const string __id = "startFocusing.()V";
			
			// The shared member table turns the id into a cached method ID, so later calls skip
			// the method lookup.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_startPreview;
#pragma warning disable 0169
		static Delegate GetStartPreviewHandler ()
		{
			if (cb_startPreview == null)
				cb_startPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartPreview);
			return cb_startPreview;
		}

		/// <summary>
		/// Java-to-managed path for startPreview.
		/// </summary>
		static void n_StartPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartPreview ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='startPreview' and count(parameter)=0]"
		[Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public unsafe override void StartPreview ()
		{
			const string __id = "startPreview.()V";
			
			// No ordering against OpenDriver or StopPreview is enforced here; each call goes
			// straight to the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stopPreview;
#pragma warning disable 0169
		static Delegate GetStopPreviewHandler ()
		{
			if (cb_stopPreview == null)
				cb_stopPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopPreview);
			return cb_stopPreview;
		}

		/// <summary>
		/// Java-to-managed path for stopPreview.
		/// </summary>
		static void n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopPreview ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()V", "GetStopPreviewHandler")]
		public unsafe override void StopPreview ()
		{
			const string __id = "stopPreview.()V";
			
			// Void call with no arguments, the same form as StartPreview.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_updateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_;
#pragma warning disable 0169
		static Delegate GetUpdateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Handler ()
		{
			if (cb_updateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ == null)
				cb_updateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_);
			return cb_updateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_;
		}

		/// <summary>
		/// Wraps both object references with DoNotTransfer, as in the OpenDriver callback, then
		/// calls the virtual UpdateSizeChange.
		/// </summary>
		static void n_UpdateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native_textureView)
		{
			global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.Camera2CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			global::Com.Valtetix.Cameramanager.AutoFitTextureView textureView = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.AutoFitTextureView> (native_textureView, JniHandleOwnership.DoNotTransfer);
			__this.UpdateSizeChange (activity, textureView);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/method[@name='updateSizeChange' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.valtetix.cameramanager.AutoFitTextureView']]"
		[Register ("updateSizeChange", "(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;)V", "GetUpdateSizeChange_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Handler")]
		public virtual unsafe void UpdateSizeChange (global::Android.App.Activity activity, global::Com.Valtetix.Cameramanager.AutoFitTextureView textureView)
		{
			// Takes the same first two parameter types as openDriver, without the boolean.
			const string __id = "updateSizeChange.(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;)V";
			
			var __args = stackalloc JniArgumentValue [2];
			// A null activity or texture view is sent to Java as a null reference.
			__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new JniArgumentValue ((textureView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) textureView).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the wrappers alive until after the JNI call, for the same reason as in
			// OpenDriver.
			GC.KeepAlive (activity);
			GC.KeepAlive (textureView);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='Camera2CognexCameraManager']/constructor[@name='Camera2CognexCameraManager' and count(parameter)=3 and parameter[1][@type='android.view.WindowManager'] and parameter[2][@type='android.content.res.Resources'] and parameter[3][@type='android.hardware.camera2.CameraManager']]"
		[Register (".ctor", "(Landroid/view/WindowManager;Landroid/content/res/Resources;Landroid/hardware/camera2/CameraManager;)V", "")]
		public unsafe Camera2CognexCameraManager (global::Android.Views.IWindowManager windowManager, global::Android.Content.Res.Resources resources, global::Android.Hardware.Camera2.CameraManager cameraManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with IntPtr.Zero, so a non-zero handle here means a Java
			// instance is already attached to this object, and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// A constructor id carries only the signature; the Java class comes from _members.
			const string __id = "(Landroid/view/WindowManager;Landroid/content/res/Resources;Landroid/hardware/camera2/CameraManager;)V";
			
			var __args = stackalloc JniArgumentValue [3];
			// Each constructor argument becomes IntPtr.Zero when null, the same rule the instance
			// methods use.
			__args [0] = new JniArgumentValue ((windowManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) windowManager).Handle);
			__args [1] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
			__args [2] = new JniArgumentValue ((cameraManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cameraManager).Handle);
			// GetType() is passed instead of this class, so a managed subclass starts creation of
			// its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// The object takes over the local reference to the new Java instance and holds it from
			// here on.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs after SetHandle so construction completes against the handle this object now
			// holds.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the three argument wrappers alive until both creation steps have finished
			// using their handles.
			GC.KeepAlive (windowManager);
			GC.KeepAlive (resources);
			GC.KeepAlive (cameraManager);
		}

	}
}

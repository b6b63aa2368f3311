/*
 * Lets managed Android code and a Java camera-control class call each other. Managed calls into
 * Java go through a shared peer-members table, which finds each method or field by its name and
 * JNI signature. Calls from Java into managed overrides go through static handler methods named in
 * the Register attributes. Each handler creates a delegate once, caches it, and points it at a
 * static n_ method; that method finds the managed peer and forwards the call. Properties backed by
 * Java fields read and write the field on every access. The invoker subclass implements the
 * abstract members by calling the Java implementations, so a plain Java instance can still be
 * wrapped.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Valtetix.Cameramanager {
	/// <summary>
	/// Binds this type to the existing Java class. DoNotGenerateAcw stops a Java wrapper class from
	/// being produced for it, because the Java class already exists and only managed subclasses
	/// need wrappers.
	/// </summary>
	[global::Android.Runtime.Register ("com/valtetix/cameramanager/CognexCameraManager", DoNotGenerateAcw=true)]
	public abstract class CognexCameraManager : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegate for the resolution getter. It stays null until the handler
		/// below is first asked for it, and the same delegate is reused after that.
		/// </summary>
		static Delegate cb_getCurrentResolution;
#pragma warning disable 0169
		/// <summary>
		/// The getter's Register attribute names this method as its connector. When a managed
		/// subclass is registered with Java, this method supplies the native implementation for
		/// getCurrentResolution.
		/// </summary>
		static Delegate GetGetCurrentResolutionHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static method so that a managed exception
			// thrown inside it goes to the runtime's exception handling instead of crossing into
			// Java frames unchecked.
			if (cb_getCurrentResolution == null)
				cb_getCurrentResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentResolution);
			return cb_getCurrentResolution;
		}

		/// <summary>
		/// Runs when Java calls getCurrentResolution on an object whose Java class belongs to a
		/// managed subclass; jnienv and native__this come directly from JNI.
		/// </summary>
		static IntPtr n_GetCurrentResolution (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the JNI caller, so the lookup
			// does not delete it. The lookup returns the managed peer already tied to that Java
			// object.
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the returned Point. A null
			// Point becomes IntPtr.Zero, which Java receives as null.
			return JNIEnv.ToLocalJniHandle (__this.CurrentResolution);
		}
#pragma warning restore 0169

		/// <summary>
		/// Because this is abstract, a managed subclass must supply the getter. Java calls reach
		/// that override through the handler named in the attribute. The invoker implements it by
		/// calling the Java getter instead.
		/// </summary>
		public abstract global::Android.Graphics.Point CurrentResolution {
			[Register ("getCurrentResolution", "()Landroid/graphics/Point;", "GetGetCurrentResolutionHandler")] get;
		}

		static Delegate cb_isTorchAvailable;
#pragma warning disable 0169
		static Delegate GetIsTorchAvailableHandler ()
		{
			if (cb_isTorchAvailable == null)
				cb_isTorchAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchAvailable);
			return cb_isTorchAvailable;
		}

		/// <summary>
		/// A JNI boolean maps directly to a managed bool, so the override's result is returned with
		/// no reference handling, unlike the object-returning callbacks.
		/// </summary>
		static bool n_IsTorchAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTorchAvailable;
		}
#pragma warning restore 0169

		public abstract bool IsTorchAvailable {
			[Register ("isTorchAvailable", "()Z", "GetIsTorchAvailableHandler")] get;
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
		/// An int result likewise passes straight back to Java as a jint.
		/// </summary>
		static int n_GetMaxZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxZoom;
		}
#pragma warning restore 0169

		public abstract int MaxZoom {
			[Register ("getMaxZoom", "()I", "GetGetMaxZoomHandler")] get;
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
		/// The override's return is void, so nothing is handed back to Java. Any exception is
		/// handled by the wrapper the handler created.
		/// </summary>
		static void n_CloseDriver (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CloseDriver ();
		}
#pragma warning restore 0169

		[Register ("closeDriver", "()V", "GetCloseDriverHandler")]
		public abstract void CloseDriver ();

		static Delegate cb_getExposureCompensationRange;
#pragma warning disable 0169
		static Delegate GetGetExposureCompensationRangeHandler ()
		{
			if (cb_getExposureCompensationRange == null)
				cb_getExposureCompensationRange = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExposureCompensationRange);
			return cb_getExposureCompensationRange;
		}

		/// <summary>
		/// Runs when Java asks a managed subclass for the exposure compensation range, which is
		/// returned as a float array.
		/// </summary>
		static IntPtr n_GetExposureCompensationRange (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray copies the managed floats into a new Java float array and returns a
			// local reference. Java gets a copy, so later changes to the managed array do not
			// reach it.
			return JNIEnv.NewArray (__this.GetExposureCompensationRange ());
		}
#pragma warning restore 0169

		[Register ("getExposureCompensationRange", "()[F", "GetGetExposureCompensationRangeHandler")]
		public abstract float[] GetExposureCompensationRange ();

		/// <summary>
		/// One cached delegate covers the three-argument overload; the field and method names
		/// encode its JNI signature.
		/// </summary>
		static Delegate cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z;
#pragma warning disable 0169
		static Delegate GetOpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ZHandler ()
		{
			if (cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z == null)
				cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z);
			return cb_openDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z;
		}

		/// <summary>
		/// Receives two object references and a boolean. Only the references need converting to
		/// managed wrappers.
		/// </summary>
		static void n_OpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Activity and view arguments are looked up without taking ownership. A null Java
			// argument becomes a managed null, which the override receives as is.
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Valtetix.Cameramanager.AutoFitTextureView p1 = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.AutoFitTextureView> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OpenDriver (p0, p1, p2);
		}
#pragma warning restore 0169

		[Register ("openDriver", "(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V", "GetOpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ZHandler")]
		public abstract void OpenDriver (global::Android.App.Activity p0, global::Com.Valtetix.Cameramanager.AutoFitTextureView p1, bool p2);

		/// <summary>
		/// Cached callback for the bitmap method. It has a Java body, but a managed subclass may
		/// still override it.
		/// </summary>
		static Delegate cb_renderCroppedGreyscaleBitmap_arrayBII;
#pragma warning disable 0169
		static Delegate GetRenderCroppedGreyscaleBitmap_arrayBIIHandler ()
		{
			if (cb_renderCroppedGreyscaleBitmap_arrayBII == null)
				cb_renderCroppedGreyscaleBitmap_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_RenderCroppedGreyscaleBitmap_arrayBII);
			return cb_renderCroppedGreyscaleBitmap_arrayBII;
		}

		/// <summary>
		/// Forwards a Java call to a managed override and keeps the Java caller's byte array in
		/// step with whatever the override wrote into its managed copy.
		/// </summary>
		static IntPtr n_RenderCroppedGreyscaleBitmap_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int width, int height)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java bytes into a new managed byte array; a null Java array
			// gives a null managed array.
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The result is taken before the copy-back so the returned Bitmap reference is ready
			// whether or not data is null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RenderCroppedGreyscaleBitmap (data, width, height));
			// The Java caller still holds its original array. Copying the managed bytes back makes
			// any writes by the override visible to the caller. When there is no array, there is
			// nothing to copy.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='renderCroppedGreyscaleBitmap' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("renderCroppedGreyscaleBitmap", "([BII)Landroid/graphics/Bitmap;", "GetRenderCroppedGreyscaleBitmap_arrayBIIHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap RenderCroppedGreyscaleBitmap (byte[] data, int width, int height)
		{
			// Unlike the abstract members, this method calls a Java implementation. The method ID
			// is looked up by this name and signature, so the string must match the Register
			// attribute exactly.
			const string __id = "renderCroppedGreyscaleBitmap.([BII)Landroid/graphics/Bitmap;";
			// Copies the managed bytes into a new Java array, so Java works on its own buffer
			// rather than the managed one.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				// The three JNI argument slots live on the stack for this call only. Their order
				// must match the ([BII) signature: array, then width, then height.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// TransferLocalRef lets the Bitmap wrapper take over the returned local reference
				// and release it. A null Java result gives a null Bitmap.
				global::Android.Graphics.Bitmap __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs in finally, so the Java array is copied back and freed even if the Java
				// call throws. Java's changes to the bytes reach the caller's array. Deleting the
				// local reference keeps repeated calls from filling the local reference table.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
			}
		}

		static Delegate cb_requestPreviewFrame_Landroid_os_Handler_I;
#pragma warning disable 0169
		static Delegate GetRequestPreviewFrame_Landroid_os_Handler_IHandler ()
		{
			if (cb_requestPreviewFrame_Landroid_os_Handler_I == null)
				cb_requestPreviewFrame_Landroid_os_Handler_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_RequestPreviewFrame_Landroid_os_Handler_I);
			return cb_requestPreviewFrame_Landroid_os_Handler_I;
		}

		/// <summary>
		/// Forwards a Java call carrying a Handler and an int to the managed override.
		/// </summary>
		static void n_RequestPreviewFrame_Landroid_os_Handler_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Handler is wrapped without taking ownership; a null Java Handler arrives as a
			// managed null.
			global::Android.OS.Handler p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RequestPreviewFrame (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract, so a managed subclass must supply it. The invoker passes it through to Java
		/// unchanged.
		/// </summary>
		[Register ("requestPreviewFrame", "(Landroid/os/Handler;I)V", "GetRequestPreviewFrame_Landroid_os_Handler_IHandler")]
		public abstract void RequestPreviewFrame (global::Android.OS.Handler p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='setDesiredPreviewSize' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setDesiredPreviewSize", "(II)V", "")]
		public static unsafe void SetDesiredPreviewSize (int width, int height)
		{
			// A static Java method with an empty Register connector. There is no Java-to-managed
			// callback for it, and no managed subclass can replace it.
			const string __id = "setDesiredPreviewSize.(II)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (width);
			__args [1] = new JniArgumentValue (height);
			// No instance is involved; the method is found on the bound Java class by name and
			// signature and called directly.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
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
		/// The float arrives as a plain JNI jfloat, so only the instance needs a lookup.
		/// </summary>
		static void n_SetExposureCompensation_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetExposureCompensation (p0);
		}
#pragma warning restore 0169

		[Register ("setExposureCompensation", "(F)V", "GetSetExposureCompensation_FHandler")]
		public abstract void SetExposureCompensation (float p0);

		static Delegate cb_setTorch_Z;
#pragma warning disable 0169
		static Delegate GetSetTorch_ZHandler ()
		{
			if (cb_setTorch_Z == null)
				cb_setTorch_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorch_Z);
			return cb_setTorch_Z;
		}

		/// <summary>
		/// The boolean passes through to the override unchanged.
		/// </summary>
		static void n_SetTorch_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorch (p0);
		}
#pragma warning restore 0169

		[Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public abstract void SetTorch (bool p0);

		static Delegate cb_setZoom_IZ;
#pragma warning disable 0169
		static Delegate GetSetZoom_IZHandler ()
		{
			if (cb_setZoom_IZ == null)
				cb_setZoom_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetZoom_IZ);
			return cb_setZoom_IZ;
		}

		/// <summary>
		/// Both the int and the boolean arrive as plain JNI values and reach the override in the
		/// same order.
		/// </summary>
		static void n_SetZoom_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoom (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; the meaning of p0 and p1 is set only by the Java method and its implementers.
		/// </summary>
		[Register ("setZoom", "(IZ)V", "GetSetZoom_IZHandler")]
		public abstract void SetZoom (int p0, bool p1);

		static Delegate cb_startFocusing;
#pragma warning disable 0169
		static Delegate GetStartFocusingHandler ()
		{
			if (cb_startFocusing == null)
				cb_startFocusing = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartFocusing);
			return cb_startFocusing;
		}

		/// <summary>
		/// No arguments: the lookup finds the peer and the call is forwarded.
		/// </summary>
		static void n_StartFocusing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartFocusing ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; Java calls reach a managed override through the handler named in the
		/// attribute.
		/// </summary>
		[Register ("startFocusing", "()V", "GetStartFocusingHandler")]
		public abstract void StartFocusing ();

		static Delegate cb_startPreview;
#pragma warning disable 0169
		static Delegate GetStartPreviewHandler ()
		{
			if (cb_startPreview == null)
				cb_startPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartPreview);
			return cb_startPreview;
		}

		/// <summary>
		/// Forwards Java's startPreview to the managed override of the peer object.
		/// </summary>
		static void n_StartPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartPreview ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract; the invoker implements it by calling the Java method.
		/// </summary>
		[Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public abstract void StartPreview ();

		static Delegate cb_stopFocusing;
#pragma warning disable 0169
		static Delegate GetStopFocusingHandler ()
		{
			if (cb_stopFocusing == null)
				cb_stopFocusing = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopFocusing);
			return cb_stopFocusing;
		}

		/// <summary>
		/// Used only when a managed subclass overrides StopFocusing, because the base method below
		/// has its own Java implementation.
		/// </summary>
		static void n_StopFocusing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopFocusing ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='stopFocusing' and count(parameter)=0]"
		[Register ("stopFocusing", "()V", "GetStopFocusingHandler")]
		public virtual unsafe void StopFocusing ()
		{
			// Has a Java body, so the invoker does not override it and inherits this version.
			const string __id = "stopFocusing.()V";
			// InvokeVirtualVoidMethod uses a virtual call only when the object's managed type is
			// this class. For a managed subclass it calls this class's Java body non-virtually, so
			// an override that calls base does not loop back into itself. The null argument
			// pointer matches the empty parameter list.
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
		/// Forwards Java's stopPreview to the managed override.
		/// </summary>
		static void n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Cameramanager.CognexCameraManager __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopPreview ();
		}
#pragma warning restore 0169

		[Register ("stopPreview", "()V", "GetStopPreviewHandler")]
		public abstract void StopPreview ();

		/// <summary>
		/// Shared lookup table for this Java class. It resolves and caches the Java class, method
		/// IDs and field IDs from the name-and-signature strings used throughout this type. Every
		/// call, field access and constructor above and below depends on it; the invoker keeps its
		/// own table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/CognexCameraManager", typeof (CognexCameraManager));


		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='REFOCUSING_DELAY']"
		[Register ("REFOCUSING_DELAY")]
		public static int RefocusingDelay {
			// No managed copy is kept, so every read goes to the Java static field and a change
			// made from Java is seen at once.
			get {
				const string __id = "REFOCUSING_DELAY.I";

				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			// Writes straight to the Java static field, which all instances in the process share.
			set {
				const string __id = "REFOCUSING_DELAY.I";

				// The finally block is empty because a primitive value creates no JNI reference to
				// release, unlike the object-typed setters below.
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='USE_FRONT_CAMERA']"
		[Register ("USE_FRONT_CAMERA")]
		public static bool UseFrontCamera {
			// Same pattern as above, using the boolean field accessors; the ".Z" suffix in the key
			// is the JNI boolean type.
			get {
				const string __id = "USE_FRONT_CAMERA.Z";

				var __v = _members.StaticFields.GetBooleanValue (__id);
				return __v;
			}
			set {
				const string __id = "USE_FRONT_CAMERA.Z";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='cameraInitialized']"
		[Register ("cameraInitialized")]
		public bool CameraInitialized {
			// An instance field, read per object through this peer, unlike the static fields that
			// every instance shares.
			get {
				const string __id = "cameraInitialized.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			// Sets the field on this Java object only; other instances keep their own values.
			set {
				const string __id = "cameraInitialized.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='currentExposureCompensation']"
		[Register ("currentExposureCompensation")]
		public static float CurrentExposureCompensation {
			// The ".F" suffix selects the float field of that name; the getter and setter must use
			// the same key.
			get {
				const string __id = "currentExposureCompensation.F";

				var __v = _members.StaticFields.GetSingleValue (__id);
				return __v;
			}
			set {
				const string __id = "currentExposureCompensation.F";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='currentFPS']"
		[Register ("currentFPS")]
		public static float CurrentFPS {
			get {
				const string __id = "currentFPS.F";

				var __v = _members.StaticFields.GetSingleValue (__id);
				return __v;
			}
			set {
				const string __id = "currentFPS.F";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='exposureToggleValue']"
		[Register ("exposureToggleValue")]
		public static int ExposureToggleValue {
			get {
				const string __id = "exposureToggleValue.I";

				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			set {
				const string __id = "exposureToggleValue.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='focusTimer']"
		[Register ("focusTimer")]
		public global::Java.Util.Timer FocusTimer {
			// Object-typed instance field. Reading and writing need reference handling that the
			// primitive fields do not.
			get {
				const string __id = "focusTimer.Ljava/util/Timer;";

				// GetObjectValue returns a new local reference to whatever the field holds.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef hands that reference to the wrapper lookup, which releases it.
				// A null field yields a null Timer.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Timer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning null stores Java null in the field.
			set {
				const string __id = "focusTimer.Ljava/util/Timer;";

				// Makes a temporary local reference for the value, used only for the store.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The Java field now holds its own reference, so the temporary one is deleted.
					// Being in finally, it is deleted even if the store throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='mDesiredHeight']"
		[Register ("mDesiredHeight")]
		public static int MDesiredHeight {
			// Static int field read on every access, like the other primitive statics.
			get {
				const string __id = "mDesiredHeight.I";

				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			set {
				const string __id = "mDesiredHeight.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='mDesiredWidth']"
		[Register ("mDesiredWidth")]
		public static int MDesiredWidth {
			get {
				const string __id = "mDesiredWidth.I";

				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			set {
				const string __id = "mDesiredWidth.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='previewing']"
		[Register ("previewing")]
		public bool Previewing {
			// Instance boolean field, read from this object's Java instance on every access.
			get {
				const string __id = "previewing.Z";

				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				const string __id = "previewing.Z";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='refocusingActive']"
		[Register ("refocusingActive")]
		public static bool RefocusingActive {
			// Static boolean field; a write here is seen by every instance and by Java code at
			// once.
			get {
				const string __id = "refocusingActive.Z";

				var __v = _members.StaticFields.GetBooleanValue (__id);
				return __v;
			}
			set {
				const string __id = "refocusingActive.Z";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='resources']"
		[Register ("resources")]
		public global::Android.Content.Res.Resources Resources {
			// Same reference handling as the timer field: the read takes over a local reference,
			// and the write frees its temporary one.
			get {
				const string __id = "resources.Landroid/content/res/Resources;";

				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Res.Resources> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "resources.Landroid/content/res/Resources;";

				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/field[@name='windowManager']"
		[Register ("windowManager")]
		public global::Android.Views.IWindowManager WindowManager {
			// Returns an interface wrapper for the Java object held in the field; a null field
			// gives null.
			get {
				const string __id = "windowManager.Landroid/view/WindowManager;";

				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Views.IWindowManager> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "windowManager.Landroid/view/WindowManager;";

				// The interface value is converted through its Java handle, so the object must be
				// a Java-backed implementation.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw JNI class reference for the bound Java class, for code in this assembly that needs
		/// the jclass directly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object machinery at this class's lookup table, so instance
		/// calls resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell Java.Lang.Object where the Java-declared type ends
		/// and managed subclasses begin. That boundary is used when choosing between virtual and
		/// non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. The transfer value says
		/// whether the wrapper takes over the incoming reference.
		/// </summary>
		protected CognexCameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/constructor[@name='CognexCameraManager' and count(parameter)=2 and parameter[1][@type='android.view.WindowManager'] and parameter[2][@type='android.content.res.Resources']]"
		[Register (".ctor", "(Landroid/view/WindowManager;Landroid/content/res/Resources;)V", "")]
		public unsafe CognexCameraManager (global::Android.Views.IWindowManager windowManager, global::Android.Content.Res.Resources resources) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the object is being created from Java, the Java instance already exists and its
			// handle is set before this body runs. Creating a second Java object here would orphan
			// the first, so the method returns.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/view/WindowManager;Landroid/content/res/Resources;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Null arguments are passed as IntPtr.Zero, which the Java constructor receives as
			// null. Non-null ones are passed by their existing handles.
			__args [0] = new JniArgumentValue (((object) windowManager) == null ? IntPtr.Zero : ((global::Java.Lang.Object) windowManager).Handle);
			__args [1] = new JniArgumentValue (((object) resources) == null ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
			// Uses the runtime type, so a managed subclass gets the Java object for its own class
			// rather than for this abstract one.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// The handle is set before construction finishes, so Java callbacks made during the
			// Java constructor can find this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same arguments. It must follow StartCreateInstance
			// and SetHandle in this order.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

	}

	/// <summary>
	/// Registered to the same Java class as the abstract type, so it can stand in for it when
	/// wrapping.
	/// </summary>
	[global::Android.Runtime.Register ("com/valtetix/cameramanager/CognexCameraManager", DoNotGenerateAcw=true)]
	internal class CognexCameraManagerInvoker : CognexCameraManager {

		/// <summary>
		/// The runtime builds this type when it has to wrap a Java object typed as the abstract
		/// class and knows no more specific managed type. StopFocusing and
		/// RenderCroppedGreyscaleBitmap are not overridden, because the inherited versions already
		/// call Java.
		/// </summary>
		public CognexCameraManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// A separate table keyed to the invoker type, so ManagedPeerType reports the invoker
		/// rather than the abstract class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/CognexCameraManager", typeof (CognexCameraManagerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker as the threshold type, so calls on it count as calls on the
		/// Java-declared type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='getCurrentResolution' and count(parameter)=0]"
		public override unsafe global::Android.Graphics.Point CurrentResolution {
			[Register ("getCurrentResolution", "()Landroid/graphics/Point;", "GetGetCurrentResolutionHandler")]
			get {
				const string __id = "getCurrentResolution.()Landroid/graphics/Point;";
				// InvokeAbstractObjectMethod always calls through the Java method table, so the
				// Java class's implementation runs. The returned local reference is then handed to
				// the Point wrapper.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='isTorchAvailable' and count(parameter)=0]"
		public override unsafe bool IsTorchAvailable {
			[Register ("isTorchAvailable", "()Z", "GetIsTorchAvailableHandler")]
			get {
				const string __id = "isTorchAvailable.()Z";
				// The boolean result needs no reference handling and is returned as received.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='getMaxZoom' and count(parameter)=0]"
		public override unsafe int MaxZoom {
			[Register ("getMaxZoom", "()I", "GetGetMaxZoomHandler")]
			get {
				const string __id = "getMaxZoom.()I";
				// The int result is returned as received from Java.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='closeDriver' and count(parameter)=0]"
		[Register ("closeDriver", "()V", "GetCloseDriverHandler")]
		public override unsafe void CloseDriver ()
		{
			const string __id = "closeDriver.()V";
			// No arguments and no result; only the method ID lookup and the call are needed.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='getExposureCompensationRange' and count(parameter)=0]"
		[Register ("getExposureCompensationRange", "()[F", "GetGetExposureCompensationRangeHandler")]
		public override unsafe float[] GetExposureCompensationRange ()
		{
			const string __id = "getExposureCompensationRange.()[F";
			// The array comes back as a local object reference.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetArray copies the Java floats into a new managed float[] and, with
			// TransferLocalRef, frees the local reference. A null Java result gives null.
			return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='openDriver' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.valtetix.cameramanager.AutoFitTextureView'] and parameter[3][@type='boolean']]"
		[Register ("openDriver", "(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V", "GetOpenDriver_Landroid_app_Activity_Lcom_valtetix_cameramanager_AutoFitTextureView_ZHandler")]
		public override unsafe void OpenDriver (global::Android.App.Activity p0, global::Com.Valtetix.Cameramanager.AutoFitTextureView p1, bool p2)
		{
			const string __id = "openDriver.(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Null arguments become IntPtr.Zero so the Java method receives null; the boolean is
			// passed as a plain value.
			__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (((object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2);
			// The argument order must match the signature: Activity, view, then boolean.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// KeepAlive holds the managed wrappers until the Java call returns. Without it, a
			// collection during the call could finalize them and release the handles passed in the
			// arguments.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='requestPreviewFrame' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
		[Register ("requestPreviewFrame", "(Landroid/os/Handler;I)V", "GetRequestPreviewFrame_Landroid_os_Handler_IHandler")]
		public override unsafe void RequestPreviewFrame (global::Android.OS.Handler p0, int p1)
		{
			const string __id = "requestPreviewFrame.(Landroid/os/Handler;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null Handler is passed as IntPtr.Zero; the int follows as a plain value.
			__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Keeps the Handler wrapper reachable until the call has returned, as in OpenDriver.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='setExposureCompensation' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setExposureCompensation", "(F)V", "GetSetExposureCompensation_FHandler")]
		public override unsafe void SetExposureCompensation (float p0)
		{
			const string __id = "setExposureCompensation.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The float goes to Java as a jfloat with no conversion.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public override unsafe void SetTorch (bool p0)
		{
			const string __id = "setTorch.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Forwards the boolean to the Java implementation.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='setZoom' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setZoom", "(IZ)V", "GetSetZoom_IZHandler")]
		public override unsafe void SetZoom (int p0, bool p1)
		{
			const string __id = "setZoom.(IZ)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// The int and the boolean take slots in the order the (IZ) signature gives.
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='startFocusing' and count(parameter)=0]"
		[Register ("startFocusing", "()V", "GetStartFocusingHandler")]
		public override unsafe void StartFocusing ()
		{
			const string __id = "startFocusing.()V";
			// Dispatches to the Java class's own startFocusing through its method table.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='startPreview' and count(parameter)=0]"
		[Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public override unsafe void StartPreview ()
		{
			const string __id = "startPreview.()V";
			// Calls the Java startPreview implementation with no arguments.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CognexCameraManager']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()V", "GetStopPreviewHandler")]
		public override unsafe void StopPreview ()
		{
			// Calls the Java stopPreview implementation; like the other invoker overrides, it
			// never reaches a managed override.
			const string __id = "stopPreview.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	}
}

/*
 * Exposes three Java camera classes to managed code by forwarding every property, constructor and
 * method to its Java counterpart through JNI. Each class keeps one static peer-member table, and
 * every call looks up the Java field or method in it by a "name.signature" key. Arguments are
 * packed into a stack-allocated array, with null wrappers sent as Java null. Object results come
 * back as local references that are wrapped into managed peers. CameraManager must be built with
 * its public constructor before any instance member is used, because each call runs against the
 * Java object behind Handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.OS;
using Android.Content.Res;
using Android.Views;
using Android.Graphics;
using Android.App;
using Android.Hardware;
using Java.Interop;

namespace Com.Valtetix.Cameramanager
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraConfigurationManager']"
	[global::Android.Runtime.Register("com/valtetix/cameramanager/CameraConfigurationManager", DoNotGenerateAcw=true)]
	public sealed class CameraConfigurationManager : global::Java.Lang.Object {
		/// <summary>
		/// Static Java field, so it is read and written without an instance. The key's text before
		/// the dot is the Java field name, and the part after it is its JNI type descriptor.
		/// </summary>
		[Register ("screenResolution")]
		public static global::Android.Graphics.Point ScreenResolution {
			get {
				// GetObject with TransferLocalRef takes over the local reference returned by the
				// field read, so it is released once it is wrapped. A null field gives a null
				// Point.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (_members.StaticFields.GetObjectValue ("screenResolution.Landroid/graphics/Point;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter makes a temporary local reference for the value, and a null value
				// becomes a Java null.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("screenResolution.Landroid/graphics/Point;", new JniObjectReference (native_value));
				} finally {
					// Deleted in finally so the local-reference table does not fill up, even when
					// SetValue throws. The Java field keeps its own reference to the stored
					// object.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// The JNI class handle resolved by _members, available to other code in this assembly that
		/// needs the raw jclass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's own member table, so inherited Java.Lang.Object machinery
		/// resolves fields and methods against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and managed type
		/// mark the boundary between this binding and any subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value
		/// decides whether the wrapper takes over the incoming reference or leaves it alone.
		/// </summary>
		internal CameraConfigurationManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member lookups by key are resolved against this Java class and cached here, so the JNI
		/// ID for each key is looked up only once.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/CameraConfigurationManager", typeof (CameraConfigurationManager));

		public unsafe global::Android.Graphics.Point CameraResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraConfigurationManager']/method[@name='getCameraResolution' and count(parameter)=0]"
			[Register ("getCameraResolution", "()Landroid/graphics/Point;", "")]
			get {
				const string __id = "getCameraResolution.()Landroid/graphics/Point;";
			
				// A null argument pointer means a call with no parameters. The call dispatches
				// virtually on the Java object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned local reference and releases it, so a Java null gives a null
				// Point.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraConfigurationManager']/method[@name='getCameraResolution' and count(parameter)=2 and parameter[1][@type='android.hardware.Camera.Parameters'] and parameter[2][@type='android.graphics.Point']]"
		[Register ("getCameraResolution", "(Landroid/hardware/Camera$Parameters;Landroid/graphics/Point;)Landroid/graphics/Point;", "")]
		public static unsafe global::Android.Graphics.Point GetCameraResolution (global::Android.Hardware.Camera.Parameters parameters, global::Android.Graphics.Point desiredResolution)
		{
			// The same Java name as the CameraResolution getter. The descriptor tells the two
			// overloads apart: this one takes Camera$Parameters and a Point and returns a Point.
			const string __id = "getCameraResolution.(Landroid/hardware/Camera$Parameters;Landroid/graphics/Point;)Landroid/graphics/Point;";
			var __args = stackalloc JniArgumentValue [2];
			// A null managed argument is sent as IntPtr.Zero, which Java sees as null. Otherwise
			// the wrapper's own JNI handle is passed through.
			__args [0] = new JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
			__args [1] = new JniArgumentValue ((desiredResolution == null) ? IntPtr.Zero : ((global::Java.Lang.Object) desiredResolution).Handle);
			// Static invocation with no receiver object. Only the two handles in __args reach
			// Java.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			var __r = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// The args array holds only raw handles. These calls keep the managed wrappers, and
			// the Java references they own, alive until the JNI call has returned.
			GC.KeepAlive (parameters);
			GC.KeepAlive (desiredResolution);
			return __r;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraConfigurationManager']/method[@name='getMaxResolution' and count(parameter)=1 and parameter[1][@type='android.hardware.Camera.Parameters']]"
		[Register ("getMaxResolution", "(Landroid/hardware/Camera$Parameters;)Landroid/graphics/Point;", "")]
		public static unsafe global::Android.Graphics.Point GetMaxResolution (global::Android.Hardware.Camera.Parameters parameters)
		{
			// The static overload taking only Camera$Parameters. It is separate from the instance
			// MaxResolution property on CameraManager.
			const string __id = "getMaxResolution.(Landroid/hardware/Camera$Parameters;)Landroid/graphics/Point;";
			var __args = stackalloc JniArgumentValue [1];
			// Same null-to-zero mapping as above. A null parameters argument reaches Java as null.
			__args [0] = new JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			var __r = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the parameters wrapper reachable until the call and the result wrapping are
			// done.
			GC.KeepAlive (parameters);
			return __r;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']"
	[global::Android.Runtime.Register("com/valtetix/cameramanager/CameraManager", DoNotGenerateAcw=true)]
	public sealed class CameraManager : global::Com.Valtetix.Cameramanager.CognexCameraManager {
		/// <summary>
		/// Instance Java field holding the hardware Camera. Each read wraps the current field
		/// value, so it can change between reads if Java reassigns it.
		/// </summary>
		[Register ("camera")]
		public global::Android.Hardware.Camera Camera {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera> (_members.InstanceFields.GetObjectValue ("camera.Landroid/hardware/Camera;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Temporary local reference for the value being stored, released in the finally
				// below whether or not the store succeeds.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("camera.Landroid/hardware/Camera;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Static boolean field. The descriptor Z is JNI's boolean type, so no reference handling
		/// is needed in either accessor.
		/// </summary>
		[Register ("useBufferedCallback")]
		public static bool UseBufferedCallback {
			get {
				return _members.StaticFields.GetBooleanValue ("useBufferedCallback.Z");
			}
			set {
				_members.StaticFields.SetValue ("useBufferedCallback.Z", value);
			}
		}
		/// <summary>
		/// Raw jclass handle of the Java CameraManager class, taken from this type's member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this type's table rather than the base class's one, so lookups hit
		/// CameraManager's own Java members.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Boundary class for this sealed binding. Together with ThresholdType, it marks where the
		/// Java hierarchy of this binding ends.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry point for wrapping an existing Java CameraManager. It is passed straight
		/// to the base wrapper constructor.
		/// </summary>
		internal CameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member table keyed on the CameraManager Java class. The instance calls below go through
		/// it with this as the receiver.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/CameraManager", typeof (CameraManager));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/constructor[@name='CameraManager' and count(parameter)=2 and parameter[1][@type='android.view.WindowManager'] and parameter[2][@type='android.content.res.Resources']]"
		[Register (".ctor", "(Landroid/view/WindowManager;Landroid/content/res/Resources;)V", "")]
		public unsafe CameraManager (global::Android.Views.IWindowManager windowManager, global::Android.Content.Res.Resources resources) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A constructor key has only the JNI signature and no name. The trailing V is the void
			// return that JNI constructors use.
			const string __id = "(Landroid/view/WindowManager;Landroid/content/res/Resources;)V";

			// The base call starts with no handle. If Handle is already set, for example when the
			// runtime builds this peer for an existing Java object, no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((windowManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) windowManager).Handle);
				__args [1] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
				// Allocates the Java object for the concrete managed type. Passing GetType() lets
				// a peer type other than CameraManager be resolved.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Takes ownership of the new local reference and binds it to this wrapper. It must
				// happen before FinishCreateInstance, which needs the handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same two arguments on the object that was
				// just allocated.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
			// Keeps both argument wrappers reachable through construction, because only their
			// handles were passed.
			GC.KeepAlive (windowManager);
			GC.KeepAlive (resources);
		}

		/// <summary>
		/// Overrides the base class's property. The getter always dispatches to Java's
		/// getCurrentResolution on this object.
		/// </summary>
		public override unsafe global::Android.Graphics.Point CurrentResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getCurrentResolution' and count(parameter)=0]"
			[Register ("getCurrentResolution", "()Landroid/graphics/Point;", "")]
			get {
				const string __id = "getCurrentResolution.()Landroid/graphics/Point;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Not an override: a CameraManager-only property whose int comes back as the descriptor I,
		/// with no wrapping.
		/// </summary>
		public unsafe int DeviceDefaultOrientation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getDeviceDefaultOrientation' and count(parameter)=0]"
			[Register ("getDeviceDefaultOrientation", "()I", "")]
			get {
				const string __id = "getDeviceDefaultOrientation.()I";
			
				// A primitive JNI result is returned directly, so there is no reference to
				// release.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// The boolean result from Java's isTorchAvailable is returned as is.
		/// </summary>
		public override unsafe bool IsTorchAvailable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='isTorchAvailable' and count(parameter)=0]"
			[Register ("isTorchAvailable", "()Z", "")]
			get {
				const string __id = "isTorchAvailable.()Z";
			
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Zero-argument instance variant. It runs against this object's state instead of taking a
		/// Camera$Parameters like the static CameraConfigurationManager.GetMaxResolution.
		/// </summary>
		public unsafe global::Android.Graphics.Point MaxResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getMaxResolution' and count(parameter)=0]"
			[Register ("getMaxResolution", "()Landroid/graphics/Point;", "")]
			get {
				const string __id = "getMaxResolution.()Landroid/graphics/Point;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// A null result from Java gives a null Point.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Overrides the base property. The int returned by Java's getMaxZoom is passed through
		/// unchanged.
		/// </summary>
		public override unsafe int MaxZoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getMaxZoom' and count(parameter)=0]"
			[Register ("getMaxZoom", "()I", "")]
			get {
				const string __id = "getMaxZoom.()I";
			
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='closeDriver' and count(parameter)=0]"
		[Register ("closeDriver", "()V", "")]
		public override unsafe void CloseDriver ()
		{
			// A no-argument void call. Any Java exception it raises comes through the JNI invoke.
			const string __id = "closeDriver.()V";
		
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getExposureCompensationRange' and count(parameter)=0]"
		[Register ("getExposureCompensationRange", "()[F", "")]
		public override unsafe float[] GetExposureCompensationRange ()
		{
			// The descriptor [F means Java returns a float array.
			const string __id = "getExposureCompensationRange.()[F";
		
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// JNIEnv.GetArray turns the returned Java float[] into a managed float[] and releases
			// the local reference. A Java null gives null.
			return (float[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='getNormalResolution' and count(parameter)=1 and parameter[1][@type='android.graphics.Point']]"
		[Register ("getNormalResolution", "(Landroid/graphics/Point;)Landroid/graphics/Point;", "")]
		public unsafe global::Android.Graphics.Point GetNormalResolution (global::Android.Graphics.Point normalRes)
		{
			// Takes one Point and returns a Point. Both cross JNI as object handles.
			const string __id = "getNormalResolution.(Landroid/graphics/Point;)Landroid/graphics/Point;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((normalRes == null) ? IntPtr.Zero : ((global::Java.Lang.Object) normalRes).Handle);
			// The instance invocation with one argument, dispatched virtually on this object.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			var __r = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// The argument wrapper is kept alive until the result has been wrapped.
			GC.KeepAlive (normalRes);
			return __r;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='openDriver' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.valtetix.cameramanager.AutoFitTextureView'] and parameter[3][@type='boolean']]"
		[Register ("openDriver", "(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V", "")]
		public override unsafe void OpenDriver (global::Android.App.Activity activity, global::Com.Valtetix.Cameramanager.AutoFitTextureView textureView, bool isPortrait)
		{
			// The descriptor's trailing Z is the isPortrait flag. Booleans are passed by value, so
			// only the two object arguments need KeepAlive.
			const string __id = "openDriver.(Landroid/app/Activity;Lcom/valtetix/cameramanager/AutoFitTextureView;Z)V";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new JniArgumentValue ((textureView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) textureView).Handle);
			// Passed as a JNI boolean value rather than a handle.
			__args [2] = new JniArgumentValue (isPortrait);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Activity and textureView are reached by Java only through their raw handles, so both
			// are pinned alive until the call returns.
			GC.KeepAlive (activity);
			GC.KeepAlive (textureView);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='requestPreviewFrame' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
		[Register ("requestPreviewFrame", "(Landroid/os/Handler;I)V", "")]
		public override unsafe void RequestPreviewFrame (global::Android.OS.Handler handler, int message)
		{
			// Takes a Handler and an int message code. The int is passed by value.
			const string __id = "requestPreviewFrame.(Landroid/os/Handler;I)V";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
			__args [1] = new JniArgumentValue (message);
			// Forwards to Java's requestPreviewFrame on this object.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Only the handler has a wrapper that must stay reachable.
			GC.KeepAlive (handler);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='setCameraDisplayOrientation' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='android.hardware.Camera'] and parameter[3][@type='boolean']]"
		[Register ("setCameraDisplayOrientation", "(ILandroid/hardware/Camera;Z)V", "")]
		public unsafe void SetCameraDisplayOrientation (int cameraId, global::Android.Hardware.Camera camera, bool isPortrait)
		{
			// Not an override of the base class. It takes the camera id as an int, the Camera
			// object and the orientation flag.
			const string __id = "setCameraDisplayOrientation.(ILandroid/hardware/Camera;Z)V";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (cameraId);
			__args [1] = new JniArgumentValue ((camera == null) ? IntPtr.Zero : ((global::Java.Lang.Object) camera).Handle);
			__args [2] = new JniArgumentValue (isPortrait);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// cameraId and isPortrait are primitives, so only camera needs to be kept alive.
			GC.KeepAlive (camera);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='setExposureCompensation' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setExposureCompensation", "(F)V", "")]
		public override unsafe void SetExposureCompensation (float value)
		{
			// A single float argument, descriptor F. It holds no references, so no KeepAlive
			// follows.
			const string __id = "setExposureCompensation.(F)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorch", "(Z)V", "")]
		public override unsafe void SetTorch (bool enabled)
		{
			// The torch flag crosses as a JNI boolean.
			const string __id = "setTorch.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='setZoom' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setZoom", "(IZ)V", "")]
		public override unsafe void SetZoom (int zoom, bool isPreviewing)
		{
			// Two primitive arguments in the descriptor's order: the int zoom first, then the
			// boolean isPreviewing.
			const string __id = "setZoom.(IZ)V";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (zoom);
			__args [1] = new JniArgumentValue (isPreviewing);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='startFocusing' and count(parameter)=0]"
		[Register ("startFocusing", "()V", "")]
		public override unsafe void StartFocusing ()
		{
			// A no-argument void call dispatched to Java's startFocusing.
			const string __id = "startFocusing.()V";
		
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='startPreview' and count(parameter)=0]"
		[Register ("startPreview", "()V", "")]
		public override unsafe void StartPreview ()
		{
			// A no-argument void call. The base class's StartPreview is overridden to go straight
			// to Java.
			const string __id = "startPreview.()V";
		
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()V", "")]
		public override unsafe void StopPreview ()
		{
			// A no-argument void call dispatched to Java's stopPreview.
			const string __id = "stopPreview.()V";
		
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraManager']/method[@name='updateCameraOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("updateCameraOrientation", "(I)V", "")]
		public unsafe void UpdateCameraOrientation (int rotation)
		{
			// The rotation int is passed through as is. This is a CameraManager-only method, not
			// an override.
			const string __id = "updateCameraOrientation.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rotation);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

	}

	/// <summary>
	/// The Java class already exists and no Java wrapper class is created for this type. Because it
	/// implements Camera.IPreviewCallback, an instance can be handed wherever Android expects a
	/// preview callback.
	/// </summary>
	[global::Android.Runtime.Register ("com/valtetix/cameramanager/CameraPreviewCallback", DoNotGenerateAcw=true)]
	public sealed class CameraPreviewCallback : global::Java.Lang.Object, global::Android.Hardware.Camera.IPreviewCallback {

		/// <summary>
		/// Instance boolean field. Each get or set is its own JNI field access, so a
		/// read-modify-write from managed code is not atomic.
		/// </summary>
		[Register ("callbackActive")]
		public bool CallbackActive {
			get {
				return _members.InstanceFields.GetBooleanValue ("callbackActive.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("callbackActive.Z", this, value);
			}
		}

		/// <summary>
		/// Instance int field, descriptor I, read and written directly on the Java object.
		/// </summary>
		[Register ("fbCounter")]
		public int FbCounter {
			get {
				return _members.InstanceFields.GetInt32Value ("fbCounter.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("fbCounter.I", this, value);
			}
		}

		/// <summary>
		/// Static int field shared by all instances of the Java class.
		/// </summary>
		[Register ("fpscount")]
		public static int Fpscount {
			get {
				return _members.StaticFields.GetInt32Value ("fpscount.I");
			}
			set {
				_members.StaticFields.SetValue ("fpscount.I", value);
			}
		}

		/// <summary>
		/// The descriptor [[B is an array of byte arrays. It is read through JavaArray into an
		/// IList of byte[], and a null field gives null.
		/// </summary>
		[Register ("frameBuffers")]
		public global::System.Collections.Generic.IList<byte[]> FrameBuffers {
			get {
				return global::Android.Runtime.JavaArray<byte[]>.FromJniHandle (_members.InstanceFields.GetObjectValue ("frameBuffers.[[B", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter turns the list into a temporary Java byte[][] local reference, stores
				// it and deletes that reference in finally.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte[]>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("frameBuffers.[[B", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Static long field. The descriptor J is JNI's 64-bit long.
		/// </summary>
		[Register ("lasttime")]
		public static long Lasttime {
			get {
				return _members.StaticFields.GetInt64Value ("lasttime.J");
			}
			set {
				_members.StaticFields.SetValue ("lasttime.J", value);
			}
		}

		/// <summary>
		/// Instance Handler field. It is read and written with the same local-reference handling as
		/// the other object fields.
		/// </summary>
		[Register ("previewHandler")]
		public global::Android.OS.Handler PreviewHandler {
			get {
				return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (_members.InstanceFields.GetObjectValue ("previewHandler.Landroid/os/Handler;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("previewHandler.Landroid/os/Handler;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Instance int field, read and written directly with no wrapping.
		/// </summary>
		[Register ("previewMessage")]
		public int PreviewMessage {
			get {
				return _members.InstanceFields.GetInt32Value ("previewMessage.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("previewMessage.I", this, value);
			}
		}
		/// <summary>
		/// Raw jclass handle for the Java CameraPreviewCallback class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry point for wrapping an existing Java CameraPreviewCallback. There is no
		/// public constructor, so managed code gets instances only as wrappers of existing Java
		/// objects.
		/// </summary>
		internal CameraPreviewCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member table for every field and method key used in this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/cameramanager/CameraPreviewCallback", typeof (CameraPreviewCallback));
		/// <summary>
		/// Returns whatever Camera.PreviewCallback Java's getCallback gives back, wrapped through
		/// the interface type. A Java null gives null.
		/// </summary>
		public unsafe global::Android.Hardware.Camera.IPreviewCallback Callback {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraPreviewCallback']/method[@name='getCallback' and count(parameter)=0]"
			[Register ("getCallback", "()Landroid/hardware/Camera$PreviewCallback;", "")]
			get {
				const string __id = "getCallback.()Landroid/hardware/Camera$PreviewCallback;";
			
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera.IPreviewCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraPreviewCallback']/method[@name='onPreviewFrame' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='android.hardware.Camera']]"
		[Register ("onPreviewFrame", "([BLandroid/hardware/Camera;)V", "")]
		public unsafe void OnPreviewFrame (byte[] data, global::Android.Hardware.Camera camera)
		{
			const string __id = "onPreviewFrame.([BLandroid/hardware/Camera;)V";
			// The managed bytes are placed in a new Java byte array, because JNI cannot pass a
			// managed array directly.
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue ((camera == null) ? IntPtr.Zero : ((global::Java.Lang.Object) camera).Handle);
				// Calls Java's onPreviewFrame on this object, virtually dispatched, with the Java
				// array and the camera handle.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Only for a non-null array are the Java array's contents copied back into data
				// and its local reference deleted. This runs in finally, so it also happens when
				// the call throws.
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}
				// Both arguments stay reachable until the copy-back and cleanup have finished.
				GC.KeepAlive (data);
				GC.KeepAlive (camera);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraPreviewCallback']/method[@name='setPreviewCallback' and count(parameter)=4 and parameter[1][@type='android.hardware.Camera'] and parameter[2][@type='android.hardware.Camera.PreviewCallback'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setPreviewCallback", "(Landroid/hardware/Camera;Landroid/hardware/Camera$PreviewCallback;II)I", "")]
		public unsafe int SetPreviewCallback (global::Android.Hardware.Camera camera, global::Android.Hardware.Camera.IPreviewCallback callback, int width, int height)
		{
			const string __id = "setPreviewCallback.(Landroid/hardware/Camera;Landroid/hardware/Camera$PreviewCallback;II)I";
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((camera == null) ? IntPtr.Zero : ((global::Java.Lang.Object) camera).Handle);
			// The callback goes through its Java.Lang.Object handle, so a null callback reaches
			// Java as null.
			__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
			__args [2] = new JniArgumentValue (width);
			__args [3] = new JniArgumentValue (height);
			// The int returned by Java is passed back to the caller unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			// The camera and callback wrappers are kept alive because Java saw only their handles.
			GC.KeepAlive (camera);
			GC.KeepAlive (callback);
			return __rm;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.cameramanager']/class[@name='CameraPreviewCallback']/method[@name='updateFps' and count(parameter)=0]"
		[Register ("updateFps", "()V", "")]
		public static unsafe void UpdateFps ()
		{
			// A static no-argument call with no receiver object. It goes through StaticMethods
			// rather than the instance path.
			const string __id = "updateFps.()V";
		
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

	}
}

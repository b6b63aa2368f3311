/*
 * Lets managed code drive a Java overlay class over JNI: create it with a Context, attach it to a
 * preview view or a RelativeLayout, remove it, pause it, plot point locations, and read or write
 * its static drawing settings. Outgoing calls go through _members, which looks up each Java method
 * or field by a "name.signature" key and invokes it. Incoming calls from Java enter through the n_
 * methods, whose delegates the Get...Handler methods build on first request; the Register
 * attributes name those handlers. The two nested wrappers expose Java enum types, and every
 * constant or setting is read from Java on each access rather than cached.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Valtetix.Mwoverlay {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']"
	[global::Android.Runtime.Register ("com/valtetix/mwoverlay/MWOverlay", DoNotGenerateAcw=true)]
	public class MWOverlay : global::Java.Lang.Object {

		/// <summary>
		/// Delegate for Java-to-managed calls of isAttached; it stays null until
		/// GetIsAttachedHandler first runs and is then reused for every later request.
		/// </summary>
		static Delegate cb_isAttached;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on IsAttached, so the runtime can call
		/// it when a managed subclass overrides that property and Java needs a native method to
		/// bind. CreateDelegate wraps n_IsAttached so it can be called across the JNI boundary.
		/// </summary>
		static Delegate GetIsAttachedHandler ()
		{
			if (cb_isAttached == null)
				cb_isAttached = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAttached);
			return cb_isAttached;
		}

		/// <summary>
		/// Java calls this with raw JNI pointers. GetObject finds or creates the managed peer for
		/// native__this. DoNotTransfer is used because the reference belongs to the calling JNI
		/// frame and must not be released here. Reading the virtual property sends the call to
		/// whatever override the managed peer has.
		/// </summary>
		static bool n_IsAttached (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAttached;
		}
#pragma warning restore 0169

		static Delegate cb_addOverlay_Landroid_content_Context_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetAddOverlay_Landroid_content_Context_Landroid_view_View_Handler ()
		{
			if (cb_addOverlay_Landroid_content_Context_Landroid_view_View_ == null)
				cb_addOverlay_Landroid_content_Context_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddOverlay_Landroid_content_Context_Landroid_view_View_);
			return cb_addOverlay_Landroid_content_Context_Landroid_view_View_;
		}

		/// <summary>
		/// Converts each incoming handle to a managed peer before calling the virtual AddOverlay,
		/// so a managed override receives ordinary objects. A zero handle from Java maps to null.
		/// The references stay owned by Java, which is why DoNotTransfer is used.
		/// </summary>
		static void n_AddOverlay_Landroid_content_Context_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_previewLayer)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View previewLayer = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_previewLayer, JniHandleOwnership.DoNotTransfer);
			__this.AddOverlay (context, previewLayer);
		}
#pragma warning restore 0169

		static Delegate cb_addViewFinderToView_Landroid_widget_RelativeLayout_Z;
#pragma warning disable 0169
		static Delegate GetAddViewFinderToView_Landroid_widget_RelativeLayout_ZHandler ()
		{
			if (cb_addViewFinderToView_Landroid_widget_RelativeLayout_Z == null)
				cb_addViewFinderToView_Landroid_widget_RelativeLayout_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_AddViewFinderToView_Landroid_widget_RelativeLayout_Z);
			return cb_addViewFinderToView_Landroid_widget_RelativeLayout_Z;
		}

		/// <summary>
		/// The boolean arrives as a plain value and is passed through unchanged. Only the
		/// RelativeLayout handle needs mapping to a peer.
		/// </summary>
		static void n_AddViewFinderToView_Landroid_widget_RelativeLayout_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_scannerView, bool isFullScreen)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.RelativeLayout scannerView = global::Java.Lang.Object.GetObject<global::Android.Widget.RelativeLayout> (native_scannerView, JniHandleOwnership.DoNotTransfer);
			__this.AddViewFinderToView (scannerView, isFullScreen);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for incoming removeOverlay calls. Like the other cb_ fields, it is filled only
		/// once, on first request.
		/// </summary>
		static Delegate cb_removeOverlay;
#pragma warning disable 0169
		static Delegate GetRemoveOverlayHandler ()
		{
			if (cb_removeOverlay == null)
				cb_removeOverlay = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveOverlay);
			return cb_removeOverlay;
		}

		/// <summary>
		/// Has no arguments to convert. It maps only the target object and forwards to the virtual
		/// RemoveOverlay.
		/// </summary>
		static void n_RemoveOverlay (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOverlay ();
		}
#pragma warning restore 0169

		static Delegate cb_setPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_;
#pragma warning disable 0169
		static Delegate GetSetPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_Handler ()
		{
			if (cb_setPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_ == null)
				cb_setPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_);
			return cb_setPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_;
		}

		/// <summary>
		/// The Java enum constant arrives as an object handle and is mapped to its PauseModeEnum
		/// peer. The override therefore gets the same kind of object that the
		/// PmNone/PmPause/PmStopBlinking properties return.
		/// </summary>
		static void n_SetPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pauseMode)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum pauseMode = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum> (native_pauseMode, JniHandleOwnership.DoNotTransfer);
			__this.SetPauseMode (pauseMode);
		}
#pragma warning restore 0169

		static Delegate cb_setPaused_Landroid_content_Context_Z;
#pragma warning disable 0169
		static Delegate GetSetPaused_Landroid_content_Context_ZHandler ()
		{
			if (cb_setPaused_Landroid_content_Context_Z == null)
				cb_setPaused_Landroid_content_Context_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_SetPaused_Landroid_content_Context_Z);
			return cb_setPaused_Landroid_content_Context_Z;
		}

		/// <summary>
		/// Same pattern as n_AddOverlay. The Context handle becomes a peer, and the boolean passes
		/// straight through to SetPaused.
		/// </summary>
		static void n_SetPaused_Landroid_content_Context_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_context, bool paused)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.SetPaused (context, paused);
		}
#pragma warning restore 0169

		static Delegate cb_showLocations_arrayLandroid_graphics_PointF_II;
#pragma warning disable 0169
		static Delegate GetShowLocations_arrayLandroid_graphics_PointF_IIHandler ()
		{
			if (cb_showLocations_arrayLandroid_graphics_PointF_II == null)
				cb_showLocations_arrayLandroid_graphics_PointF_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_ShowLocations_arrayLandroid_graphics_PointF_II);
			return cb_showLocations_arrayLandroid_graphics_PointF_II;
		}

		/// <summary>
		/// GetArray copies the Java PointF[] into a new managed array before the override runs.
		/// After the call, CopyArray writes the managed elements back into the Java array, so
		/// changes the override makes to the elements reach the Java caller. For example, a
		/// 3-element array is read as 3 peers and written back as 3 elements.
		/// </summary>
		static void n_ShowLocations_arrayLandroid_graphics_PointF_II (IntPtr jnienv, IntPtr native__this, IntPtr native_points, int imageWidth, int imageHeight)
		{
			global::Com.Valtetix.Mwoverlay.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF[] points = (global::Android.Graphics.PointF[]) JNIEnv.GetArray (native_points, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.PointF));
			__this.ShowLocations (points, imageWidth, imageHeight);
			// A null Java array becomes a null managed array, and there is nothing to copy back.
			if (points != null)
				JNIEnv.CopyArray (points, native_points);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds the JNI class name to this type. Every field and method key used below is resolved
		/// against this class, so a wrong class name would make every lookup fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/mwoverlay/MWOverlay", typeof (MWOverlay));
		/// <summary>
		/// Raw handle to the Java class object. It is looked up through _members, so every wrapper
		/// of this type shares it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared _members lets the base class's JNI machinery use the same cached
		/// lookups as this class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, these report this wrapper's Java class and managed type to
		/// the Java.Lang.Object base, which compares them with the runtime type of the instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, such as one passed to an
		/// n_ method. It does not create a new Java object. transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected MWOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object. The base is given a zero handle so that no Java object is
		/// wrapped yet.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MWOverlay (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle at this point means the Java object was already created, for
			// example when Java constructed a subclass and activated its managed peer. Returning
			// early prevents a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// GetType() is used rather than typeof(MWOverlay), so a managed subclass gets its own
			// matching Java class instead of the base one.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			// The wrapper takes ownership of the local reference returned by the start call. It
			// must be set before FinishCreateInstance, which needs this object's handle to run the
			// Java constructor.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			// Only the raw handle of context was placed in __args. Keeping the managed wrapper
			// alive until here stops it from being collected while the Java constructor may still
			// use that handle.
			GC.KeepAlive (context);
		}
		#pragma warning disable 0649
		#pragma warning restore 0649

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='blinkingLineAlpha']"
		[Register ("blinkingLineAlpha")]
		public static float BlinkingLineAlpha {
			get {
				// The key is the field name plus its JNI type letter, F for float. The value is
				// read from Java on every get.
				return _members.StaticFields.GetSingleValue ("blinkingLineAlpha.F");
			}
			set {
				// This sets a Java static field, so the new value applies to the class as a whole,
				// not to one overlay instance.
				_members.StaticFields.SetValue ("blinkingLineAlpha.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='blinkingLineColor']"
		[Register ("blinkingLineColor")]
		public static int BlinkingLineColor {
			get {
				return _members.StaticFields.GetInt32Value ("blinkingLineColor.I");
			}
			set {
				_members.StaticFields.SetValue ("blinkingLineColor.I", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='blinkingLineWidth']"
		[Register ("blinkingLineWidth")]
		public static float BlinkingLineWidth {
			get {
				// The getter and setter must use the same key. If it disagreed with the Java
				// field's type letter, the field lookup would fail.
				return _members.StaticFields.GetSingleValue ("blinkingLineWidth.F");
			}
			set {
				_members.StaticFields.SetValue ("blinkingLineWidth.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='blinkingSpeed']"
		[Register ("blinkingSpeed")]
		public static float BlinkingSpeed {
			get {
				// Float read straight from Java. The shown code imposes no units or valid range.
				return _members.StaticFields.GetSingleValue ("blinkingSpeed.F");
			}
			set {
				_members.StaticFields.SetValue ("blinkingSpeed.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='isBlinkingLineVisible']"
		[Register ("isBlinkingLineVisible")]
		public static bool IsBlinkingLineVisible {
			get {
				// The Z descriptor marks a Java boolean, which maps directly to a C# bool.
				return _members.StaticFields.GetBooleanValue ("isBlinkingLineVisible.Z");
			}
			set {
				// Static like the other settings, so a change here is shared by every MWOverlay
				// wrapper and its Java object.
				_members.StaticFields.SetValue ("isBlinkingLineVisible.Z", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='isLocationLineVisible']"
		[Register ("isLocationLineVisible")]
		public static bool IsLocationLineVisible {
			get {
				// Read from Java on each access, so a value changed by Java code is seen on the
				// next get.
				return _members.StaticFields.GetBooleanValue ("isLocationLineVisible.Z");
			}
			set {
				_members.StaticFields.SetValue ("isLocationLineVisible.Z", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='isTargetRectVisible']"
		[Register ("isTargetRectVisible")]
		public static bool IsTargetRectVisible {
			get {
				// Boolean static field read through the same _members lookup as the others.
				return _members.StaticFields.GetBooleanValue ("isTargetRectVisible.Z");
			}
			set {
				_members.StaticFields.SetValue ("isTargetRectVisible.Z", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='isViewportVisible']"
		[Register ("isViewportVisible")]
		public static bool IsViewportVisible {
			get {
				// Nothing is cached on the managed side, so repeated reads each cross JNI.
				return _members.StaticFields.GetBooleanValue ("isViewportVisible.Z");
			}
			set {
				_members.StaticFields.SetValue ("isViewportVisible.Z", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='locationLineAlpha']"
		[Register ("locationLineAlpha")]
		public static float LocationLineAlpha {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("locationLineAlpha.F");
			}
			set {
				_members.StaticFields.SetValue ("locationLineAlpha.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='locationLineColor']"
		[Register ("locationLineColor")]
		public static int LocationLineColor {
			get {
				return _members.StaticFields.GetInt32Value ("locationLineColor.I");
			}
			set {
				_members.StaticFields.SetValue ("locationLineColor.I", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='locationLineWidth']"
		[Register ("locationLineWidth")]
		public static float LocationLineWidth {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("locationLineWidth.F");
			}
			set {
				_members.StaticFields.SetValue ("locationLineWidth.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='overlayMode']"
		[Register ("overlayMode")]
		public static global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum OverlayMode {
			get {
				// GetObjectValue returns a local reference. TransferLocalRef lets GetObject take
				// it over, so the local reference is not leaked, and GetObject returns the managed
				// peer for that enum constant. A null Java field yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum> (_members.StaticFields.GetObjectValue ("overlayMode.Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a local reference for the value. The finally block
				// deletes it after the store, so setting the property repeatedly does not use up
				// local reference slots, even if SetValue throws.
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("overlayMode.Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;", new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='targetRectLineAlpha']"
		[Register ("targetRectLineAlpha")]
		public static float TargetRectLineAlpha {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("targetRectLineAlpha.F");
			}
			set {
				_members.StaticFields.SetValue ("targetRectLineAlpha.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='targetRectLineColor']"
		[Register ("targetRectLineColor")]
		public static int TargetRectLineColor {
			get {
				// Int static field, read live from Java.
				return _members.StaticFields.GetInt32Value ("targetRectLineColor.I");
			}
			set {
				_members.StaticFields.SetValue ("targetRectLineColor.I", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='targetRectLineWidth']"
		[Register ("targetRectLineWidth")]
		public static float TargetRectLineWidth {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("targetRectLineWidth.F");
			}
			set {
				_members.StaticFields.SetValue ("targetRectLineWidth.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='viewportAlpha']"
		[Register ("viewportAlpha")]
		public static float ViewportAlpha {
			get {
				// Float static field with the same get/set pattern as the other alpha settings.
				return _members.StaticFields.GetSingleValue ("viewportAlpha.F");
			}
			set {
				_members.StaticFields.SetValue ("viewportAlpha.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='viewportLineAlpha']"
		[Register ("viewportLineAlpha")]
		public static float ViewportLineAlpha {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("viewportLineAlpha.F");
			}
			set {
				_members.StaticFields.SetValue ("viewportLineAlpha.F", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='viewportLineColor']"
		[Register ("viewportLineColor")]
		public static int ViewportLineColor {
			get {
				// Int static field, read live from Java.
				return _members.StaticFields.GetInt32Value ("viewportLineColor.I");
			}
			set {
				_members.StaticFields.SetValue ("viewportLineColor.I", value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/field[@name='viewportLineWidth']"
		[Register ("viewportLineWidth")]
		public static float ViewportLineWidth {
			get {
				// Float static field, read live from Java.
				return _members.StaticFields.GetSingleValue ("viewportLineWidth.F");
			}
			set {
				_members.StaticFields.SetValue ("viewportLineWidth.F", value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='isAttached' and count(parameter)=0]"
		public virtual unsafe bool IsAttached {
			// The third string names GetIsAttachedHandler, which the runtime uses to route Java
			// calls of isAttached to a managed override.
			[Register ("isAttached", "()Z", "GetIsAttachedHandler")]
			get {
				// "()Z" means no parameters and a boolean result. The key selects the exact Java
				// method and must match its signature.
				const string __id = "isAttached.()Z";

				try {
					// Passing null as the argument pointer is valid because the method takes no
					// parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='addOverlay' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.view.View']]"
		[Register ("addOverlay", "(Landroid/content/Context;Landroid/view/View;)V", "GetAddOverlay_Landroid_content_Context_Landroid_view_View_Handler")]
		public virtual unsafe void AddOverlay (global::Android.Content.Context context, global::Android.Views.View previewLayer)
		{
			// The signature key must list both parameter types in order: Context, then View.
			const string __id = "addOverlay.(Landroid/content/Context;Landroid/view/View;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is sent as a zero handle, which Java sees as null. How the Java
				// method handles a null is not decided here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((previewLayer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) previewLayer).Handle);
				// Dispatched as a virtual call on this object's Java instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only raw handles went into __args. Keeping both wrappers reachable until the
				// call returns prevents their Java references from being released mid-call.
				GC.KeepAlive (context);
				GC.KeepAlive (previewLayer);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='addViewFinderToView' and count(parameter)=2 and parameter[1][@type='android.widget.RelativeLayout'] and parameter[2][@type='boolean']]"
		[Register ("addViewFinderToView", "(Landroid/widget/RelativeLayout;Z)V", "GetAddViewFinderToView_Landroid_widget_RelativeLayout_ZHandler")]
		public virtual unsafe void AddViewFinderToView (global::Android.Widget.RelativeLayout scannerView, bool isFullScreen)
		{
			const string __id = "addViewFinderToView.(Landroid/widget/RelativeLayout;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((scannerView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scannerView).Handle);
				// The boolean is passed by value, so it needs no keep-alive, unlike scannerView.
				__args [1] = new JniArgumentValue (isFullScreen);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (scannerView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='removeOverlay' and count(parameter)=0]"
		[Register ("removeOverlay", "()V", "GetRemoveOverlayHandler")]
		public virtual unsafe void RemoveOverlay ()
		{
			const string __id = "removeOverlay.()V";
			try {
				// No arguments, so null is passed and the finally block has nothing to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='setPauseMode' and count(parameter)=1 and parameter[1][@type='com.valtetix.mwoverlay.MWOverlay.PauseMode']]"
		[Register ("setPauseMode", "(Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;)V", "GetSetPauseMode_Lcom_valtetix_mwoverlay_MWOverlay_PauseMode_Handler")]
		public virtual unsafe void SetPauseMode (global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum pauseMode)
		{
			// "$PauseMode" is the JNI spelling of the nested Java enum type in the signature.
			const string __id = "setPauseMode.(Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The enum constant is passed by its handle. Null becomes a zero handle, which
				// Java sees as null.
				__args [0] = new JniArgumentValue ((pauseMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pauseMode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (pauseMode);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='setPaused' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[Register ("setPaused", "(Landroid/content/Context;Z)V", "GetSetPaused_Landroid_content_Context_ZHandler")]
		public virtual unsafe void SetPaused (global::Android.Content.Context context, bool paused)
		{
			// Takes a Context and a boolean.
			const string __id = "setPaused.(Landroid/content/Context;Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (paused);
				// Dispatched virtually, the same way as AddOverlay.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay']/method[@name='showLocations' and count(parameter)=3 and parameter[1][@type='android.graphics.PointF[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("showLocations", "([Landroid/graphics/PointF;II)V", "GetShowLocations_arrayLandroid_graphics_PointF_IIHandler")]
		public virtual unsafe void ShowLocations (global::Android.Graphics.PointF[] points, int imageWidth, int imageHeight)
		{
			const string __id = "showLocations.([Landroid/graphics/PointF;II)V";
			// NewArray builds a Java array holding each PointF's handle, in the same order as the
			// managed array. It is created before the try block so the finally block can use it.
			var __a0 = JNIEnv.NewArray (points);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__a0);
				// The two ints are passed as plain values next to the array. How they relate to
				// the points is decided on the Java side.
				__args [1] = new JniArgumentValue (imageWidth);
				__args [2] = new JniArgumentValue (imageHeight);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// After the call, CopyArray writes the Java array's elements back into points, so
				// element changes made by Java show up in the caller's array. The local array
				// reference is then deleted.
				if (points != null) {
					JNIEnv.CopyArray (__a0, points);
					JNIEnv.DeleteLocalRef (__a0);
					GC.KeepAlive (points);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$OverlayMode']"
		[global::Android.Runtime.Register ("com/valtetix/mwoverlay/MWOverlay$OverlayMode", DoNotGenerateAcw=true)]
		public sealed class OverlayModeEnum : global::Java.Lang.Enum {


			/// <summary>
			/// Separate member cache for the nested enum class. "$" joins the outer and inner Java
			/// class names.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/mwoverlay/MWOverlay$OverlayMode", typeof (OverlayModeEnum));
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
			/// Internal, so only the runtime creates instances, by wrapping enum constants that
			/// already exist in Java.
			/// </summary>
			internal OverlayModeEnum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$OverlayMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;", "")]
			public static unsafe global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum ValueOf (string name)
			{
				// NewString makes a Java string as a local reference, which the finally block
				// deletes after the call. A name that matches no constant makes Java's valueOf
				// throw, and the error surfaces as a managed exception.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;", __args);
					// TransferLocalRef hands the returned local reference to GetObject, which
					// yields the managed peer of that constant.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$OverlayMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;", "")]
			public static unsafe global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum[] Values ()
			{
				// Each call gets a new Java array. GetArray takes over the local reference and
				// converts each element to an OverlayModeEnum peer, in Java's declared order.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;", null);
				return (global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum));
			}
			#pragma warning disable 0649
			#pragma warning restore 0649

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$OverlayMode']/field[@name='OM_CMB']"
			[Register ("OM_CMB")]
			public static global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum OmCmb {
				get {
					// Reads the static constant from Java on each get and maps it to its peer. The
					// local reference is released through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum> (_members.StaticFields.GetObjectValue ("OM_CMB.Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$OverlayMode']/field[@name='OM_LEGACY']"
			[Register ("OM_LEGACY")]
			public static global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum OmLegacy {
				get {
					// Same lookup as OmCmb, using the OM_LEGACY field key.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.OverlayModeEnum> (_members.StaticFields.GetObjectValue ("OM_LEGACY.Lcom/valtetix/mwoverlay/MWOverlay$OverlayMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']"
		[global::Android.Runtime.Register ("com/valtetix/mwoverlay/MWOverlay$PauseMode", DoNotGenerateAcw=true)]
		public sealed class PauseModeEnum : global::Java.Lang.Enum {


			/// <summary>
			/// Member cache for the PauseMode enum class. SetPauseMode takes values obtained
			/// through these properties.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/valtetix/mwoverlay/MWOverlay$PauseMode", typeof (PauseModeEnum));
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
			/// Only the runtime creates instances, from existing Java constants, so callers obtain
			/// values through the static properties, ValueOf or Values.
			/// </summary>
			internal PauseModeEnum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;", "")]
			public static unsafe global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum ValueOf (string name)
			{
				// Same flow as OverlayModeEnum.ValueOf: a local Java string, a static valueOf
				// call, and deletion of the string in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;", "")]
			public static unsafe global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum[] Values ()
			{
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;", null);
				// Converts Java's constant array into managed peers, keeping Java's order.
				return (global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum));
			}
			#pragma warning disable 0649
			#pragma warning restore 0649

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']/field[@name='PM_NONE']"
			[Register ("PM_NONE")]
			public static global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum PmNone {
				get {
					// Fetched from Java each time rather than stored in a managed field.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum> (_members.StaticFields.GetObjectValue ("PM_NONE.Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']/field[@name='PM_PAUSE']"
			[Register ("PM_PAUSE")]
			public static global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum PmPause {
				get {
					// Same static-field read as PmNone, using the PM_PAUSE key.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum> (_members.StaticFields.GetObjectValue ("PM_PAUSE.Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix.mwoverlay']/class[@name='MWOverlay$PauseMode']/field[@name='PM_STOP_BLINKING']"
			[Register ("PM_STOP_BLINKING")]
			public static global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum PmStopBlinking {
				get {
					// Same static-field read as PmNone, using the PM_STOP_BLINKING key.
					return global::Java.Lang.Object.GetObject<global::Com.Valtetix.Mwoverlay.MWOverlay.PauseModeEnum> (_members.StaticFields.GetObjectValue ("PM_STOP_BLINKING.Lcom/valtetix/mwoverlay/MWOverlay$PauseMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}

/*
 * Exposes a Java camera-manager factory class to .NET through JNI. A static member table bound to
 * the Java class name backs every call. Constructors either wrap an existing Java reference or
 * create a new Java object. The static call passes an Android Context across and wraps the
 * returned camera manager.
 */
namespace Com.Cognex.Mobile.Barcode.Sdk
{
    [global::Android.Runtime.Register("com/cognex/mobile/barcode/sdk/CognexCameraManagerFactory", DoNotGenerateAcw = true)]
    public class CognexCameraManagerFactory : global::Java.Lang.Object
    {
        internal new static nint class_ref => _members.JniPeerType.PeerReference.Handle;

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override nint ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this peer takes ownership of
        /// it.
        /// </summary>
        protected CognexCameraManagerFactory(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe CognexCameraManagerFactory() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A peer that already has a handle skips creating a second Java object.
            if (Handle != global::System.IntPtr.Zero)
                return;
            var __id = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Setting the handle between the start and finish calls binds this peer before the
            // Java constructor completes.
            SetHandle(__id.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [global::Android.Runtime.Register("getCameraManager", "(Landroid/content/Context;)Lcom/valtetix/cameramanager/CognexCameraManager;", "")]
        public unsafe static global::Com.Valtetix.Cameramanager.CognexCameraManager GetCameraManager(global::Android.Content.Context context)
        {
            const string __id = "getCameraManager.(Landroid/content/Context;)Lcom/valtetix/cameramanager/CognexCameraManager;";
            var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            // A null context becomes a zero handle, so Java receives null.
            __args[0] = new global::Java.Interop.JniArgumentValue((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            // The returned local reference is handed to the wrapper.
            var __r = global::Java.Lang.Object.GetObject<global::Com.Valtetix.Cameramanager.CognexCameraManager>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            // Only the raw handle was passed, so the context must stay alive until the Java call
            // returns.
            global::System.GC.KeepAlive(context);
            return __r;
        }

        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/cognex/mobile/barcode/sdk/CognexCameraManagerFactory", typeof(CognexCameraManagerFactory));
    }
}

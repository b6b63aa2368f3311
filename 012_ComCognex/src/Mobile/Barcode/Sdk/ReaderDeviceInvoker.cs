/*
 * Gives the abstract ReaderDevice a concrete managed type, so a Java ReaderDevice object with no
 * more specific managed binding can still be wrapped and called. Each override forwards to the
 * Java method of the same name through an InvokeAbstract* call on this type's _members table. That
 * call dispatches virtually to whatever Java implementation the object has. Results are converted
 * as in other peers: Availability through GetObject with ownership of the local reference, and
 * booleans directly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is produced for this type, because the Java
	/// class it maps to already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice", DoNotGenerateAcw = true)]
	internal class ReaderDeviceInvoker : ReaderDevice
	{
		/// <summary>
		/// Called with a Java reference and an ownership mode when a peer is needed for an existing
		/// ReaderDevice object.
		/// </summary>
		public ReaderDeviceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Uses the same Java class name as ReaderDevice, but is keyed to the invoker type so its
		/// method lookups are cached separately.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/mobile/barcode/sdk/ReaderDevice", typeof (ReaderDeviceInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='connectImpl' and count(parameter)=0]"
		[Register ("connectImpl", "()V", "GetConnectImplHandler")]
		protected override unsafe void ConnectImpl ()
		{
			const string __id = "connectImpl.()V";
			// InvokeAbstract calls through the object's own class, so the concrete Java
			// connectImpl runs; there is no managed fallback.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='getAvailability' and count(parameter)=0]"
		[Register ("getAvailability", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "GetGetAvailabilityHandler")]
		public override unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability GetAvailability ()
		{
			const string __id = "getAvailability.()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;";
			try {
				// GetObject takes over the returned local reference and yields the managed
				// Availability peer, or null if Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='startAvailabilityListening' and count(parameter)=0]"
		[Register ("startAvailabilityListening", "()Z", "GetStartAvailabilityListeningHandler")]
		public override unsafe bool StartAvailabilityListening ()
		{
			const string __id = "startAvailabilityListening.()Z";
			try {
				// Returns Java's boolean unchanged to the caller.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='stopAvailabilityListening' and count(parameter)=0]"
		[Register ("stopAvailabilityListening", "()V", "GetStopAvailabilityListeningHandler")]
		public override unsafe void StopAvailabilityListening ()
		{
			const string __id = "stopAvailabilityListening.()V";
			try {
				// Forwards the stop call; it returns nothing, so no conversion is needed.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}
	}
}

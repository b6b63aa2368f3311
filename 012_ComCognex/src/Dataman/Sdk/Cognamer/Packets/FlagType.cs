/*
 * Holds packet flag values as int constants that mirror Java static fields, plus the peer plumbing
 * needed to instantiate the Java class. The single-bit flags are SupportedProbe 32, Broadcast 64
 * and Response 128 (bits 5, 6 and 7), and None is zero. UnsupportedMask is the complement of those
 * three: 32 + 64 + 128 = 224, and ~224 = -225. ANDing a flag value with the mask therefore leaves
 * only the bits outside the three named flags; for example 0x21 & -225 = 0x01.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/FlagType", DoNotGenerateAcw=true)]
	public class FlagType : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/field[@name='BROADCAST']"
		[Register ("BROADCAST")]
		public const int Broadcast = (int) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/field[@name='NONE']"
		[Register ("NONE")]
		public const int None = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/field[@name='RESPONSE']"
		[Register ("RESPONSE")]
		public const int Response = (int) 128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/field[@name='SUPPORTED_PROBE']"
		[Register ("SUPPORTED_PROBE")]
		public const int SupportedProbe = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/field[@name='UNSUPPORTED_MASK']"
		[Register ("UNSUPPORTED_MASK")]
		public const int UnsupportedMask = (int) -225;

		/// <summary>
		/// Binds the Java class name to this managed type. The handle properties and the
		/// constructor below go through it to find the Java class and its constructors.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cognex/dataman/sdk/cognamer/packets/FlagType", typeof (FlagType));

		internal static new IntPtr class_ref {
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

		protected FlagType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='FlagType']/constructor[@name='FlagType' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public FlagType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means a Java object is bound, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType ());
				// Takes over the local reference returned by StartCreateInstance, so it is not
				// deleted separately here.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Invokes the Java constructor "()V" on the object just adopted; it must follow
				// SetHandle because it acts on this wrapper's peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this);
			} finally {
			}
		}
	}
}

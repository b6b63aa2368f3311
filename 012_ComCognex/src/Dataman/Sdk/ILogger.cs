/*
 * Gives managed code access to a Java logging interface. Its members cover switching logging on or
 * off, fetching a session id, logging text with or without an exception, and logging raw traffic
 * bytes. In each Register attribute the second string is the JNI signature. The third string names
 * the ILoggerInvoker handler used when Java calls into a managed implementation.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Cognex.Dataman.Sdk
{

	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/Logger", "", "Com.Cognex.Dataman.Sdk.ILoggerInvoker")]
	public interface ILogger : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// A single property covers both the isEnabled getter and the setEnabled(Z) setter on the
		/// Java side.
		/// </summary>
		bool Enabled { [global::Android.Runtime.Register ("isEnabled", "()Z", "GetIsEnabledHandler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")] get; [global::Android.Runtime.Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")] set; }

		/// <summary>
		/// Get-only. It maps to getNextUniqueSessionId, which returns an int.
		/// </summary>
		int NextUniqueSessionId { [global::Android.Runtime.Register ("getNextUniqueSessionId", "()I", "GetGetNextUniqueSessionIdHandler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")] get; }

		[global::Android.Runtime.Register ("log", "(Ljava/lang/String;Ljava/lang/String;)V", "GetLog_Ljava_lang_String_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")]
		void Log (string p0, string p1);

		[global::Android.Runtime.Register ("log", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Exception;)V", "GetLog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Exception_Handler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")]
		void Log (string p0, string p1, global::Java.Lang.Exception p2);

		/// <summary>
		/// The "(IZ[BII)V" signature matches the parameters in order: an int, a bool, a byte array,
		/// then two ints.
		/// </summary>
		[global::Android.Runtime.Register ("logTraffic", "(IZ[BII)V", "GetLogTraffic_IZarrayBIIHandler:Com.Cognex.Dataman.Sdk.ILoggerInvoker, XamarinDataManLibrary")]
		void LogTraffic (int p0, bool p1, byte[] p2, int p3, int p4);

	}

}

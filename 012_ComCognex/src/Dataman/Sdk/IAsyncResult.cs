/*
 * Gives managed code access to a generic Java result interface, with members for checking
 * completion and fetching the value.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Cognex.Dataman.Sdk
{


	/// <summary>
	/// The Java type parameter T is erased on the managed side, so both Get overloads return
	/// Java.Lang.Object and callers must cast the result.
	/// </summary>
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/AsyncResult", "", "Com.Cognex.Dataman.Sdk.IAsyncResultInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IAsyncResult : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		bool IsCompleted { [global::Android.Runtime.Register ("isCompleted", "()Z", "GetIsCompletedHandler:Com.Cognex.Dataman.Sdk.IAsyncResultInvoker, XamarinDataManLibrary")] get; }

		[global::Android.Runtime.Register ("get", "()Ljava/lang/Object;", "GetGetHandler:Com.Cognex.Dataman.Sdk.IAsyncResultInvoker, XamarinDataManLibrary")]
		global::Java.Lang.Object Get ();

		// Maps to the Java get(J) overload and passes a long straight through to it.
		[global::Android.Runtime.Register ("get", "(J)Ljava/lang/Object;", "GetGet_JHandler:Com.Cognex.Dataman.Sdk.IAsyncResultInvoker, XamarinDataManLibrary")]
		global::Java.Lang.Object Get (long p0);

	}

}

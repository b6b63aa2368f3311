/*
 * Declares SupportedOSPlatformAttribute so platform annotations compile; Conditional("NEVER")
 * omits its uses unless NEVER is defined.
 */
namespace System.Runtime.Versioning {
	[global::System.Diagnostics.ConditionalAttribute("NEVER")]
	[global::System.AttributeUsageAttribute((global::System.AttributeTargets)2047, AllowMultiple=true, Inherited=false)]
	sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		public SupportedOSPlatformAttribute (string platformName) {}
	}
}

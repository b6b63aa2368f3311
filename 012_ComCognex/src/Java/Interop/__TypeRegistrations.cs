/*
 * Registers a table mapping Java class names in one package to managed type names, so Android's
 * type manager can resolve those Java classes to .NET types on demand.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	class __TypeRegistrations
	{
		/// <summary>
		/// Stays null until the first lookup fills it, then is reused.
		/// </summary>
		static string[] package_com_cognex_cmbsdk_mwoverlay_mappings;
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[] {
						"com/cognex/cmbsdk/mwoverlay"
					},
					new Converter<string, Type>[] {
						lookup_com_cognex_cmbsdk_mwoverlay_package
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var n = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java name yields null rather than an exception.
			if (n == null)
				return null;
			return Type.GetType (n);
		}

		static Type lookup_com_cognex_cmbsdk_mwoverlay_package (string klass)
		{
			if (package_com_cognex_cmbsdk_mwoverlay_mappings == null) {
				// Each entry pairs a Java class name and a managed type name around a colon.
				package_com_cognex_cmbsdk_mwoverlay_mappings = new[] {
					"com/cognex/cmbsdk/mwoverlay/MWOverlay$OverlayMode:Com.Cognex.Cmbsdk.Mwoverlay.MWOverlay/OverlayModeEnum",
					"com/cognex/cmbsdk/mwoverlay/MWOverlay$PauseMode:Com.Cognex.Cmbsdk.Mwoverlay.MWOverlay/PauseModeEnum"
				};
			}
			return Lookup (package_com_cognex_cmbsdk_mwoverlay_mappings, klass);
		}
	}
}

/*
 * Registers a resolver that maps Java class names under com/facetec/sdk to .NET types for the Java
 * interop runtime. RegisterPackages hands TypeManager a package prefix and its lookup delegate. On
 * its first call, the delegate fills a static table of "javaName:managedName" pairs. Lookup then
 * finds the matching entry and resolves the managed name with Type.GetType, giving null for
 * classes not in the table.
 */
#pragma warning disable 1591

namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the package at index 0 is served by the delegate at
			// index 0, so a new package needs an entry in both at the same position.
			Java.Interop.TypeManager.RegisterPackages (
					new [] {
							"com/facetec/sdk",
					},
					new global::System.Converter<string, global::System.Type?>[] {
							lookup_com_facetec_sdk_package,
					}
			);
		}

		// Mono types from Java packages

		static string[]? package_com_facetec_sdk_mappings;

		/// <summary>
		/// Shared helper that takes a package's table and a raw Java class name such as
		/// com/facetec/sdk/FaceTecSize.
		/// </summary>
		static System.Type? Lookup (string[]? mappings, string javaType)
		{
			// The null-forgiving operator holds because the only caller fills the table just
			// before calling.
			string? type	= global::Java.Interop.TypeManager.LookupTypeMapping (mappings!, javaType);
			// For FaceTecSize this resolves FaceTecAuth.FaceTecSize. The result is null if there
			// is no entry or the name resolves to no type.
			return type == null ? null : System.Type.GetType (type);
		}

		// Mono types from Java types

		// com.facetec.sdk
		static System.Type? lookup_com_facetec_sdk_package (string klass)
		{
			// Built once on the first lookup and reused afterwards; the array size must equal the
			// number of entries assigned below.
			if (package_com_facetec_sdk_mappings == null) {
				package_com_facetec_sdk_mappings = new string[ 30 ];
				// Each entry is the Java name, a colon, then the .NET type name, listed in ordinal
				// order of the Java name; new entries should keep that order.
				package_com_facetec_sdk_mappings [  0 ] = "com/facetec/sdk/FaceTecAuditTrailImagesToReturn:FaceTecAuth.FaceTecAuditTrailImagesToReturn";
				package_com_facetec_sdk_mappings [  1 ] = "com/facetec/sdk/FaceTecAuditTrailType:FaceTecAuth.FaceTecAuditTrailType";
				package_com_facetec_sdk_mappings [  2 ] = "com/facetec/sdk/FaceTecCancelButtonCustomization:FaceTecAuth.FaceTecCancelButtonCustomization";
				// Java nested classes use $ while the managed name puts the nested type after a
				// slash.
				package_com_facetec_sdk_mappings [  3 ] = "com/facetec/sdk/FaceTecCancelButtonCustomization$ButtonLocation:FaceTecAuth.FaceTecCancelButtonCustomization/ButtonLocation";
				package_com_facetec_sdk_mappings [  4 ] = "com/facetec/sdk/FaceTecCustomization:FaceTecAuth.FaceTecCustomization";
				package_com_facetec_sdk_mappings [  5 ] = "com/facetec/sdk/FaceTecExitAnimationStyle:FaceTecAuth.FaceTecExitAnimationStyle";
				package_com_facetec_sdk_mappings [  6 ] = "com/facetec/sdk/FaceTecFeedbackCustomization:FaceTecAuth.FaceTecFeedbackCustomization";
				package_com_facetec_sdk_mappings [  7 ] = "com/facetec/sdk/FaceTecFrameCustomization:FaceTecAuth.FaceTecFrameCustomization";
				package_com_facetec_sdk_mappings [  8 ] = "com/facetec/sdk/FaceTecGuidanceCustomization:FaceTecAuth.FaceTecGuidanceCustomization";
				package_com_facetec_sdk_mappings [  9 ] = "com/facetec/sdk/FaceTecIDScanCustomization:FaceTecAuth.FaceTecIDScanCustomization";
				package_com_facetec_sdk_mappings [ 10 ] = "com/facetec/sdk/FaceTecIDScanNextStep:FaceTecAuth.FaceTecIDScanNextStep";
				package_com_facetec_sdk_mappings [ 11 ] = "com/facetec/sdk/FaceTecIDScanResult:FaceTecAuth.FaceTecIDScanResult";
				package_com_facetec_sdk_mappings [ 12 ] = "com/facetec/sdk/FaceTecIDScanStatus:FaceTecAuth.FaceTecIDScanStatus";
				package_com_facetec_sdk_mappings [ 13 ] = "com/facetec/sdk/FaceTecInitialLoadingAnimationCustomization:FaceTecAuth.FaceTecInitialLoadingAnimationCustomization";
				package_com_facetec_sdk_mappings [ 14 ] = "com/facetec/sdk/FaceTecOCRConfirmationCustomization:FaceTecAuth.FaceTecOCRConfirmationCustomization";
				package_com_facetec_sdk_mappings [ 15 ] = "com/facetec/sdk/FaceTecOvalCustomization:FaceTecAuth.FaceTecOvalCustomization";
				package_com_facetec_sdk_mappings [ 16 ] = "com/facetec/sdk/FaceTecOverlayCustomization:FaceTecAuth.FaceTecOverlayCustomization";
				package_com_facetec_sdk_mappings [ 17 ] = "com/facetec/sdk/FaceTecResultScreenCustomization:FaceTecAuth.FaceTecResultScreenCustomization";
				// Names need not match: the Java class FaceTecSDK binds to the managed type
				// FaceTecAuth.FaceTec, and its nested types follow that name.
				package_com_facetec_sdk_mappings [ 18 ] = "com/facetec/sdk/FaceTecSDK:FaceTecAuth.FaceTec";
				package_com_facetec_sdk_mappings [ 19 ] = "com/facetec/sdk/FaceTecSDK$CameraPermissionStatus:FaceTecAuth.FaceTec/CameraPermissionStatus";
				package_com_facetec_sdk_mappings [ 20 ] = "com/facetec/sdk/FaceTecSDK$InitializeCallback:FaceTecAuth.FaceTec/InitializeCallback";
				package_com_facetec_sdk_mappings [ 21 ] = "com/facetec/sdk/FaceTecSDKStatus:FaceTecAuth.FaceTecSDKStatus";
				package_com_facetec_sdk_mappings [ 22 ] = "com/facetec/sdk/FaceTecSecurityWatermarkImage:FaceTecAuth.FaceTecSecurityWatermarkImage";
				package_com_facetec_sdk_mappings [ 23 ] = "com/facetec/sdk/FaceTecSessionActivity:FaceTecAuth.FaceTecSessionActivity";
				package_com_facetec_sdk_mappings [ 24 ] = "com/facetec/sdk/FaceTecSessionResult:FaceTecAuth.FaceTecSessionResult";
				package_com_facetec_sdk_mappings [ 25 ] = "com/facetec/sdk/FaceTecSessionStatus:FaceTecAuth.FaceTecSessionStatus";
				package_com_facetec_sdk_mappings [ 26 ] = "com/facetec/sdk/FaceTecSessionTimerCustomization:FaceTecAuth.FaceTecSessionTimerCustomization";
				package_com_facetec_sdk_mappings [ 27 ] = "com/facetec/sdk/FaceTecSize:FaceTecAuth.FaceTecSize";
				package_com_facetec_sdk_mappings [ 28 ] = "com/facetec/sdk/FaceTecVocalGuidanceCustomization:FaceTecAuth.FaceTecVocalGuidanceCustomization";
				package_com_facetec_sdk_mappings [ 29 ] = "com/facetec/sdk/FaceTecVocalGuidanceCustomization$VocalGuidanceMode:FaceTecAuth.FaceTecVocalGuidanceCustomization/VocalGuidanceMode";
			}

			// Any class of this package missing from the table resolves to null.
			return Lookup (package_com_facetec_sdk_mappings, klass);
		}
	}
}

namespace FaceTecAuth
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanProcessor']"
	[global::Android.Runtime.Register ("com/facetec/sdk/FaceTecFaceScanProcessor", "", "FaceTecAuth.IFaceTecFaceScanProcessorInvoker")]
	public interface IFaceTecFaceScanProcessor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanProcessor']/method[@name='processSessionWhileFaceTecSDKWaits' and count(parameter)=2 and parameter[1][@type='com.facetec.sdk.FaceTecSessionResult'] and parameter[2][@type='com.facetec.sdk.FaceTecFaceScanResultCallback']]"
		[global::Android.Runtime.Register ("processSessionWhileFaceTecSDKWaits", "(Lcom/facetec/sdk/FaceTecSessionResult;Lcom/facetec/sdk/FaceTecFaceScanResultCallback;)V", "GetProcessSessionWhileFaceTecSDKWaits_Lcom_facetec_sdk_FaceTecSessionResult_Lcom_facetec_sdk_FaceTecFaceScanResultCallback_Handler:FaceTecAuth.IFaceTecFaceScanProcessorInvoker, FaceTec.Droid")]
		void ProcessSessionWhileFaceTecSDKWaits (global::FaceTecAuth.FaceTecSessionResult p0, global::FaceTecAuth.IFaceTecFaceScanResultCallback p1);
		
	}
}

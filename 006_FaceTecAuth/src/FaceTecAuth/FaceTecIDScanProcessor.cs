namespace FaceTecAuth
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanProcessor']"
	[global::Android.Runtime.Register ("com/facetec/sdk/FaceTecIDScanProcessor", "", "FaceTecAuth.IFaceTecIDScanProcessorInvoker")]
	public interface IFaceTecIDScanProcessor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanProcessor']/method[@name='processIDScanWhileFaceTecSDKWaits' and count(parameter)=2 and parameter[1][@type='com.facetec.sdk.FaceTecIDScanResult'] and parameter[2][@type='com.facetec.sdk.FaceTecIDScanResultCallback']]"
		[global::Android.Runtime.Register ("processIDScanWhileFaceTecSDKWaits", "(Lcom/facetec/sdk/FaceTecIDScanResult;Lcom/facetec/sdk/FaceTecIDScanResultCallback;)V", "GetProcessIDScanWhileFaceTecSDKWaits_Lcom_facetec_sdk_FaceTecIDScanResult_Lcom_facetec_sdk_FaceTecIDScanResultCallback_Handler:FaceTecAuth.IFaceTecIDScanProcessorInvoker, FaceTec.Droid")]
		void ProcessIDScanWhileFaceTecSDKWaits (global::FaceTecAuth.FaceTecIDScanResult p0, global::FaceTecAuth.IFaceTecIDScanResultCallback p1);
		
	}
}

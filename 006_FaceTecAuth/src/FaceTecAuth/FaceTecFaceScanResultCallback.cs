namespace FaceTecAuth
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']"
	[global::Android.Runtime.Register ("com/facetec/sdk/FaceTecFaceScanResultCallback", "", "FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker")]
	public interface IFaceTecFaceScanResultCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='cancel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid")]
		void Cancel ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='proceedToNextStep' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("proceedToNextStep", "(Ljava/lang/String;)Z", "GetProceedToNextStep_Ljava_lang_String_Handler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid")]
		bool ProceedToNextStep (string? p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='proceedToNextStep' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.facetec.sdk.FaceTecIDScanNextStep']]"
		[global::Android.Runtime.Register ("proceedToNextStep", "(Ljava/lang/String;Lcom/facetec/sdk/FaceTecIDScanNextStep;)Z", "GetProceedToNextStep_Ljava_lang_String_Lcom_facetec_sdk_FaceTecIDScanNextStep_Handler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid")]
		bool ProceedToNextStep (string? p0, global::FaceTecAuth.FaceTecIDScanNextStep p1);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='retry' and count(parameter)=0]"
		[global::Android.Runtime.Register ("retry", "()V", "GetRetryHandler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid"), global::System.Obsolete ("deprecated")]
		void Retry ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='succeed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("succeed", "()V", "GetSucceedHandler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid"), global::System.Obsolete ("deprecated")]
		void Succeed ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='succeed' and count(parameter)=1 and parameter[1][@type='com.facetec.sdk.FaceTecIDScanNextStep']]"
		[global::Android.Runtime.Register ("succeed", "(Lcom/facetec/sdk/FaceTecIDScanNextStep;)V", "GetSucceed_Lcom_facetec_sdk_FaceTecIDScanNextStep_Handler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid"), global::System.Obsolete ("deprecated")]
		void Succeed (global::FaceTecAuth.FaceTecIDScanNextStep p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='uploadMessageOverride' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("uploadMessageOverride", "(Ljava/lang/String;)V", "GetUploadMessageOverride_Ljava_lang_String_Handler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid")]
		void UploadMessageOverride (string? p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecFaceScanResultCallback']/method[@name='uploadProgress' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("uploadProgress", "(F)V", "GetUploadProgress_FHandler:FaceTecAuth.IFaceTecFaceScanResultCallbackInvoker, FaceTec.Droid")]
		void UploadProgress (float p0);
		
	}
}

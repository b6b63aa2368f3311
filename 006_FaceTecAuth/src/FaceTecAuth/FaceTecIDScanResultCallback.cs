namespace FaceTecAuth
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanResultCallback']"
	[global::Android.Runtime.Register ("com/facetec/sdk/FaceTecIDScanResultCallback", "", "FaceTecAuth.IFaceTecIDScanResultCallbackInvoker")]
	public interface IFaceTecIDScanResultCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanResultCallback']/method[@name='cancel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler:FaceTecAuth.IFaceTecIDScanResultCallbackInvoker, FaceTec.Droid")]
		void Cancel ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanResultCallback']/method[@name='proceedToNextStep' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("proceedToNextStep", "(Ljava/lang/String;)Z", "GetProceedToNextStep_Ljava_lang_String_Handler:FaceTecAuth.IFaceTecIDScanResultCallbackInvoker, FaceTec.Droid")]
		bool ProceedToNextStep (string? p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanResultCallback']/method[@name='uploadMessageOverride' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("uploadMessageOverride", "(Ljava/lang/String;)V", "GetUploadMessageOverride_Ljava_lang_String_Handler:FaceTecAuth.IFaceTecIDScanResultCallbackInvoker, FaceTec.Droid")]
		void UploadMessageOverride (string? p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facetec.sdk']/interface[@name='FaceTecIDScanResultCallback']/method[@name='uploadProgress' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("uploadProgress", "(F)V", "GetUploadProgress_FHandler:FaceTecAuth.IFaceTecIDScanResultCallbackInvoker, FaceTec.Droid")]
		void UploadProgress (float p0);
		
	}
}

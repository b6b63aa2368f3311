namespace Common.Iso18013.OfflineRetrieval
{
	public static class KnownNameSpaces
	{
		/// <summary>
		/// Namespace identifier of the standard's mobile driving licence data elements.
		/// </summary>
		public const string IsoMdl = "org.iso.18013.5.1";

		/// <summary>
		/// Namespace identifier of the AAMVA (US) data elements.
		/// </summary>
		public const string AamvaMdl = "org.iso.18013.5.1.aamva";
	}
}

/*
 * Form data for a health card escalation. Every field except the two flags is a plain string, the
 * dependent's date of birth included, so no date parsing happens here. Both flags default to false
 * when absent.
 */
namespace GarviRex.Common.Unified.Features.Support
{
	public class SubmitHealthCardEscalationFormContract
	{
		public string Reason { get; set; }
		public string Image { get; set; }
		public string DependentQueryResult { get; set; }
		public string DependentRelationship { get; set; }
		public string DependentFirstName { get; set; }
		public string DependentLastName { get; set; }
		public string DependentSuffix { get; set; }
		public string DependentZipCode { get; set; }
		public string DependentDateOfBirth { get; set; }
		public string GuardianDLNumber { get; set; }
		public string GuardianName { get; set; }
		public string CallbackNumber { get; set; }
		public bool IsOutOfState { get; set; }
		public bool IsVeteran { get; set; }
        public string AppVersion { get; set; }
    }
}

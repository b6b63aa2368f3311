/*
 * Escalation form payload: a reason, an image string, dependent query result and details, guardian
 * license number and name, and out-of-state and veteran flags. Except for the two flags, every
 * field is a string, including the dependent's date of birth.
 */
namespace GarviRex.Common.Features.LINKS
{
    public class SubmitEscalationFormContract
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
        public bool IsOutOfState { get; set; }
        public bool IsVeteran { get; set; }
    }
}

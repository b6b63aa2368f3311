/*
 * Carries the data of an escalation form: a reason, an image string, a callback number,
 * out-of-state and veteran flags, and a dependent's details with a guardian's name and DL number.
 */
namespace GarviRex.Common.Unified.Features.LINKS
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
        public string CallbackNumber { get; set; }
        public bool IsOutOfState { get; set; }
        public bool IsVeteran { get; set; }
    }
}

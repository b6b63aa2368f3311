/*
 * Models a FHIR observation whose coded value sits in valueCodeableConcept and whose performers
 * are reduced to display names. The effective date stays a string.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Observations
{
    public class ObservationResource : IFhirResource
    {
        public string resourceType { get; set; }        
        public string status { get; set; }        
        public string effectiveDateTime  { get; set; }        
        public Shared.Meta  meta { get; set; }        
        public Shared.Code  code { get; set; }        
        public Shared.Subject  subject { get; set; }        
        public Shared.ValueCodeableConcept valueCodeableConcept { get; set; }        
        public ObservationResourcePerformer[]  performer { get; set; }        
    }


    /// <summary>
    /// Only the performer's display text is carried.
    /// </summary>
    public class ObservationResourcePerformer
    {
        public string display { get; set; }        
    }
}

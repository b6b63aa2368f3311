/*
 * Models an immunization record in FHIR JSON form. Property names keep the lower camel case of the
 * JSON members, and the status, lot number and occurrence date stay plain strings.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Immunizations
{
    public class ImmunizationResource : IFhirResource
    {
        public string resourceType { get; set; }        
        public string status { get; set; }        
        public string lotNumber { get; set; }        
        /// <summary>
        /// Kept as a string, so callers parse the date themselves.
        /// </summary>
        public string occurrenceDateTime  { get; set; }        
        public VaccineCode  vaccineCode { get; set; }        
        public Patient  patient { get; set; }        
        public Name[]  name { get; set; }        
        public Performer[]  performer { get; set; }        
    }
}

/*
 * Turns a decoded health card payload into patient, test result and vaccine DTOs, and sums up
 * vaccination status from the vaccine list. GetHealthCardPatientDto decodes the first verifiable
 * credential token, deserializes it as JwsPayloadDto and passes it to GetVaccineData, which sorts
 * FHIR bundle entries by resourceType. GetVaccinationSummary groups the vaccines by name, and
 * GetVaccinationStatusFromOccurrences checks each dose count against CovidVaccinationHelper.List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Features.HealthCards;
using GarviRex.Common.Features.HealthCards.CovidSearch;
using GarviRex.Common.Features.HealthCards.Fhir.Observations;
using GarviRex.Common.Features.HealthCards.Fhir.Patients;
using Newtonsoft.Json;

namespace GarviRex.Common.Extensions
{
    public static class VerifiableCredentialExtensions
    {
        public static VaccinePatientDto GetVaccineData(this JwsPayloadDto payload)
        {
            var patientDto = new VaccinePatientDto();
            // Only the first Patient entry is read. If its resource is not a PatientResource, the
            // as cast gives null and all name and birth fields stay unset.
            var patientResource =
            payload.vc.credentialSubject.fhirBundle.entry.FirstOrDefault(x => x.resource?.resourceType == "Patient")
            ?.resource as PatientResource;
            if (patientResource != null)
            {
                var name = patientResource.name.FirstOrDefault();
                patientDto.FirstName = name?.given.FirstOrDefault();
                // Given names after the first become the middle name, so ["Ana","Maria","Luz"]
                // gives first "Ana" and middle "Maria Luz". With no name entry the middle name is
                // an empty string, not null.
                patientDto.MiddleName = string.Join(" ", name?.given.Skip(1) ?? Array.Empty<string>());
                patientDto.LastName = name?.family;
                patientDto.DateOfBirth = patientResource.birthDate.ToInternationalDate();
            }

            var immunizations =
            payload.vc.credentialSubject.fhirBundle.entry.Where(x => x.resource?.resourceType == "Immunization")
            .Select(x => (Features.HealthCards.Fhir.Immunizations.ImmunizationResource) x.resource).ToList();

            // Each Observation entry becomes one TestResultDto, in bundle order. Its result comes
            // from the first coding's code, mapped through GetAccessionResultFromCode.
            var tests =
            payload.vc.credentialSubject.fhirBundle.entry
            .Where(x => x.resource?.resourceType == "Observation").Select(x => new TestResultDto
            {
                Location = ((ObservationResource) x.resource).performer.FirstOrDefault()?.display,
                EffectiveDate = ((ObservationResource) x.resource)?.effectiveDateTime.ToInternationalDateTime(),
                Result =
                ((ObservationResource) x.resource)?.valueCodeableConcept.coding.FirstOrDefault()?.code.GetAccessionResultFromCode()
            }).ToList();
            patientDto.TestResults = tests;

            // The vaccine name is found by matching the entry's CVX code with
            // CovidVaccinationHelper.List. A code that is not listed gives a null Name, and all
            // such vaccines fall into one group in the summary.
            patientDto.Vaccines =
            immunizations.Select(x => new VaccineDto
            {
                LotNumber = x.lotNumber,
                Location = x.performer?.FirstOrDefault()?.actor?.display,
                Date = x.occurrenceDateTime?.ToInternationalDate(),
                Name = CovidVaccinationHelper.List.FirstOrDefault(z => z.CVXCode ==
                                                                       x.vaccineCode.GetVerifiableCredentialCode())
                       ?.ShortName
            }).ToList();

            return patientDto;
        }

        public static HealthCardPatientDto GetHealthCardPatientDto(this HealthCardDto dto)
        {
            var patientDto = new HealthCardPatientDto
            {
                ResponseType = dto.ResponseType,
                ErrorMessage = dto.ErrorMessage
            };
            // With no credentials, only ResponseType and ErrorMessage are filled in, and Patient
            // stays null.
            if (dto?.VerifiableCredential == null || !dto.VerifiableCredential.Any()) return patientDto;


            // Only the first token is decoded. The full token list is still copied to the result
            // on success.
            var payload = JsonConvert.DeserializeObject<JwsPayloadDto>(
            HealthCardEncoder.TokenToDto(dto.VerifiableCredential?.FirstOrDefault()));

            if (payload == null) return patientDto;

            var vaccineData = payload.GetVaccineData();
            if (vaccineData == null) return patientDto;
            patientDto.Patient = vaccineData;
            patientDto.VerifiableCredential = dto.VerifiableCredential;
            return patientDto;
        }

        public static VaccinationSummaryDto GetVaccinationSummary(this VaccinePatientDto dto)
        {
            // An empty vaccine list gives NotVaccinated, with no code, count or date set.
            if(!dto.Vaccines.Any())return new VaccinationSummaryDto
            {
                VaccinationStatus = VaccinationStatus.NotVaccinated
            };
            // Doses are counted per vaccine name, not summed across types: two doses of A and one
            // of B give counts 2 and 1. Doses without a Date are left out of the last occurrence.
            var vaccinationOccurrences = dto.Vaccines.GroupBy(x => x.Name).Select(x => new VaccinationSummaryDto
            {
                VaccineCode = x.Key,
                DoseCount = x.Count(),
                LastOccurrence = x.Where(z => z.Date != null).Select(z => DateTime.Parse(z.Date)).OrderByDescending(z => z).FirstOrDefault()
            }).ToList();

            // A group whose doses all lack a Date gets the default DateTime as LastOccurrence.
            return GetVaccinationStatusFromOccurrences(vaccinationOccurrences);
        }

        private static VaccinationSummaryDto GetVaccinationStatusFromOccurrences(List<VaccinationSummaryDto> vaccinationOccurrences)
        {
            // A group is FullyVaccinated when a catalogue entry with the same ShortName needs no
            // more doses than were counted. With 2 required, 2 counted is fully and 1 counted is
            // partial. Names not in the catalogue are always partial.
            foreach(var vaccinationOccurrence in vaccinationOccurrences)
                if(CovidVaccinationHelper.List.Any(z =>
                z.ShortName == vaccinationOccurrence.VaccineCode && z.RequiredDoses <= vaccinationOccurrence.DoseCount))
                    vaccinationOccurrence.VaccinationStatus = VaccinationStatus.FullyVaccinated;
                else
                    vaccinationOccurrence.VaccinationStatus = VaccinationStatus.PartiallyVaccinated;

            // A fully vaccinated group wins wherever it sits in the list, so [A partial, B fully]
            // returns B. The returned code, count and date then describe that single group only.
            var firstFully =
            vaccinationOccurrences.FirstOrDefault(z => z.VaccinationStatus == VaccinationStatus.FullyVaccinated);
            if (firstFully != null)
                return firstFully;
            var firstPartial =
            vaccinationOccurrences.FirstOrDefault(z => z.VaccinationStatus == VaccinationStatus.PartiallyVaccinated);
            if (firstPartial != null)
                return firstPartial;

            return new VaccinationSummaryDto
            {
                VaccinationStatus = VaccinationStatus.NotVaccinated
            };
        }
    }
}

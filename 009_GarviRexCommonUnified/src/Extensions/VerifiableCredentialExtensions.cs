/*
 * Turns a health-card credential into patient and vaccination DTOs. GetHealthCardPatientDto
 * decodes the first credential token into a JWS payload. GetVaccineData then reads the FHIR
 * bundle's Patient, Immunization and Observation entries. GetVaccinationSummary groups the vaccine
 * doses by name and reduces them to a single status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using Newtonsoft.Json;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Immunizations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Patients;

namespace GarviRex.Common.Unified.Extensions
{
    public static class VerifiableCredentialExtensions
    {
        public static VaccinePatientDto GetVaccineData(this JwsPayloadDto payload)
        {
            var dto = new VaccinePatientDto();
            // Only the first Patient entry is read, and without one the name and birth date fields
            // stay unset.
            var patient = payload.vc.credentialSubject.fhirBundle.entry.FirstOrDefault(x => x.resource?.resourceType == "Patient")?.resource as PatientResource;
            if (patient != null)
            {
                var name = patient.name.FirstOrDefault();
                dto.FirstName = name?.given.FirstOrDefault();
                // Given names after the first are joined with spaces into the middle name, which
                // is an empty string when there is only one given name.
                dto.MiddleName = string.Join(" ", name?.given.Skip(1) ?? Array.Empty<string>());
                dto.LastName = name?.family;
                dto.DateOfBirth = patient.birthDate.ToInternationalDate();
            }

            // Cast needs every Immunization entry's resource to be an ImmunizationResource, and
            // otherwise throws.
            var immunizations = payload.vc.credentialSubject.fhirBundle.entry.Where(x => x.resource?.resourceType == "Immunization").Select(x => x.resource).Cast<ImmunizationResource>().ToList();
            // Every Observation entry becomes a test result, and only the first coding's code sets
            // the result.
            var lastTests = payload.vc.credentialSubject.fhirBundle.entry.Where(x => x.resource?.resourceType == "Observation").Select(x => new TestResultDto
            {
                Location = (x.resource as ObservationResource)?.performer?.FirstOrDefault()?.display,
                EffectiveDate = (x.resource as ObservationResource)?.effectiveDateTime.ToInternationalDateTime(),
                Result = ObservationResourceHelper.GetAccessionResultFromCode((x.resource as ObservationResource)?.valueCodeableConcept.coding?.FirstOrDefault()?.code)
            }).ToList();

            dto.TestResults = lastTests;
            // The vaccine name is looked up by the first coding code in
            // CovidVaccinationHelper.List. An unlisted code leaves Name null, and such doses later
            // fall into one group with a null key.
            dto.Vaccines = immunizations.Select(x => new VaccineDto
            {
                LotNumber = x.lotNumber,
                Location = x.performer?.FirstOrDefault()?.actor?.display,
                Date = x.occurrenceDateTime.ToInternationalDate(),
                Name = CovidVaccinationHelper.List.FirstOrDefault(z => z.CVXCode == x.vaccineCode?.coding?.FirstOrDefault()?.code)?.ShortName,
                Code = x.vaccineCode?.coding?.FirstOrDefault()?.code
            }).ToList();
            return dto;
        }

        public static HealthCardPatientDto GetHealthCardPatientDto(this HealthCardDto dto)
        {
            // ResponseType and ErrorMessage are copied before the credential check, so every early
            // return still carries them.
            var returnDto = new HealthCardPatientDto
            {
                ResponseType = dto.ResponseType,
                ErrorMessage = dto.ErrorMessage,
            };
            if (dto?.VerifiableCredential == null || !dto.VerifiableCredential.Any())
            {
                return returnDto;
            }
            // Only the first token is decoded, but the full credential list is passed on at the
            // end.
            var payload = JsonConvert.DeserializeObject<JwsPayloadDto>(
                HealthCardEncoder.TokenToDto(dto.VerifiableCredential.FirstOrDefault())
            );

            if (payload == null)
            {
                return returnDto;
            }
            var parsedData = payload.GetVaccineData();
            if (parsedData == null)
            {
                return returnDto;
            }
            returnDto.Patient = parsedData;

            returnDto.VerifiableCredential = dto.VerifiableCredential;

            return returnDto;
        }

        public static VaccinationSummaryDto GetVaccinationSummary(this VaccinePatientDto dto)
        {
            // With no doses the summary holds only the NotVaccinated status, with no code, count
            // or date.
            if (!dto.Vaccines.Any())
            {
                return new VaccinationSummaryDto()
                {
                    VaccinationStatus = VaccinationStatus.NotVaccinated
                };
            }
            var groupedVaccines = dto.Vaccines.GroupBy(x => x.Name);
            // One summary per vaccine name, e.g. two doses of one name and one of another give
            // DoseCount 2 and 1. LastOccurrence is the latest parsed date, and DateTime.Parse
            // throws on an unparsable date.
            var vaccinationOccurrences = groupedVaccines.Select(x => new VaccinationSummaryDto
            {
                VaccineCode = x.Key,
                DoseCount = x.Count(),
                LastOccurrence = x.Select(z => DateTime.Parse(z.Date)).OrderByDescending(z => z).First()
            }).ToList();

            return GetVaccinationStatusFromOccurrences(vaccinationOccurrences);
        }

        private static VaccinationSummaryDto GetVaccinationStatusFromOccurrences(List<VaccinationSummaryDto> vaccinationOccurrences)
        {
            foreach (var vaccinationOccurrence in vaccinationOccurrences)
            {
                // A group is fully vaccinated when a list entry with the same short name needs no
                // more doses than were given, e.g. 2 required and 2 given is full, while 1 given
                // is partial.
                var isFullyVaccinated = CovidVaccinationHelper.List.Any(z =>
                    z.ShortName == vaccinationOccurrence.VaccineCode
                    && !(z.RequiredDoses > vaccinationOccurrence.DoseCount));

                vaccinationOccurrence.VaccinationStatus = isFullyVaccinated
                    ? VaccinationStatus.FullyVaccinated
                    : VaccinationStatus.PartiallyVaccinated;
            }

            // The first fully vaccinated group wins over any partial ones, in the order the names
            // first appear in Vaccines.
            var fullyVaccinatedOccurrence = vaccinationOccurrences.FirstOrDefault(z => z.VaccinationStatus == VaccinationStatus.FullyVaccinated);
            if (fullyVaccinatedOccurrence != null)
            {
                return fullyVaccinatedOccurrence;
            }

            var partiallyVaccinatedOccurrence = vaccinationOccurrences.FirstOrDefault(z => z.VaccinationStatus == VaccinationStatus.PartiallyVaccinated);
            if (partiallyVaccinatedOccurrence != null)
            {
                return partiallyVaccinatedOccurrence;
            }

            // Reached only for an empty list, because the loop above sets each entry to one of the
            // two statuses checked here.
            return new VaccinationSummaryDto()
            {
                VaccinationStatus = VaccinationStatus.NotVaccinated
            };
        }
    }
}

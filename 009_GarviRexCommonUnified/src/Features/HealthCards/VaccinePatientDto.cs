/*
 * Groups a patient's name parts and birth date, kept as strings, with that patient's vaccines and
 * test results.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.HealthCards
{
    public class VaccinePatientDto
    {
        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string DateOfBirth { get; set; }

        public List<VaccineDto> Vaccines { get; set; }

        public List<TestResultDto> TestResults { get; set; }
    }
}

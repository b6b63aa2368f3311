/*
 * Serves canned permit lookup results for a fixed set of test drivers license numbers: IsSample
 * tells a caller whether a number has a canned record, and GetSample returns that record. All the
 * records sit in one static list that is built once, when the field is initialized before its
 * first use. Its dates come from DateTime.UtcNow at that moment, so every entry's IssueDate is one
 * year before that time and its ExpirationDate thirty days after, and they never move afterwards.
 * Each of the eight entries has a different PermitStatus, so a caller reaches a given status by
 * passing the matching license number.
 */
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts;
using GarviRex.Common.Unified.TestData.Licenses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.TestData.ConcealedCarryPermits
{
    /// <summary>
    /// Keeps no state beyond SampleResponses; both lookups scan that list from the start on every
    /// call with nothing cached, so with eight entries a lookup makes at most eight string
    /// comparisons.
    /// </summary>
    public static class ConcealedCarryPermitSample
    {
        /// <summary>
        /// Returns true when any entry's DriversLicenseNumber equals the argument under ordinal,
        /// case-sensitive string equality; no trimming or padding is applied, so "010000103"
        /// matches but "10000103" or " 010000103" does not.
        /// </summary>
        public static bool IsSample(string driversLicenseNumber)
        {
            // Any stops at the first match; for a number with no entry it checks the whole list
            // and returns false, and a null argument matches only an entry whose license number is
            // null.
            return SampleResponses.Any(x => x.DriversLicenseNumber == driversLicenseNumber);
        }

        /// <summary>
        /// Call after IsSample or check for null: a number with no entry yields null rather than an
        /// exception, so dereferencing the result directly fails with NullReferenceException for
        /// unknown numbers.
        /// </summary>
        public static StatePolicePermitResponseDto GetSample(string driversLicenseNumber)
        {
            // FirstOrDefault returns the earliest matching entry in list order, so if two entries
            // ever shared a license number the later one could never be returned. The returned
            // object is the list's own instance, so changes a caller makes to it show up in later
            // lookups.
            return SampleResponses.FirstOrDefault(x => x.DriversLicenseNumber == driversLicenseNumber);
        }

        /// <summary>
        /// A public, mutable static field, so entries added or removed through it change what
        /// IsSample and GetSample see, and list order matters only for duplicate license numbers.
        /// The first three entries build PermitNumber from their own sample user's license number.
        /// Where DriversLicenseNumber comes from a SampleLicenseNumbers constant, PermitNumber is a
        /// separate literal, so changing that constant leaves the permit number unchanged, and the
        /// last two entries pair a literal license number with a literal permit number.
        /// </summary>
        public static List<StatePolicePermitResponseDto> SampleResponses = new List<StatePolicePermitResponseDto>()
        {
            new StatePolicePermitResponseDto()
            {
                // Every entry repeats these same height strings, kept as text so "00" keeps its
                // leading zero. Each person field is read from a new sample-user instance, and
                // PermitNumber is "GP" followed by that user's license number, so a license number
                // of 123456789 gives GP123456789. Entries differ in PermitType and PermitStatus:
                // this one is APPROVED, and the rest, in list order, are REVOKED, EXPIRED,
                // CANCELED, DECEASED, REMOVED, WITHDRAWN and ABANDONED.
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "5 YEARS CONCEALED HANDGUN PERMIT",
                PermitStatus = "APPROVED",
                PermitNumber = $"GP{new SampleUserPartiallyVaccinated().DriversLicenseNumber}",
                DriversLicenseNumber = new SampleUserPartiallyVaccinated().DriversLicenseNumber,
                HairColor = "BRO",
                FirstName = new SampleUserPartiallyVaccinated().FirstName,
                MiddleName = new SampleUserPartiallyVaccinated().MiddleName,
                LastName = new SampleUserPartiallyVaccinated().LastName,
                DateOfBirth = new SampleUserPartiallyVaccinated().DateOfBirth,
                Weight = new SampleUserPartiallyVaccinated().Weight,
                EyeColor = new SampleUserPartiallyVaccinated().EyeColor,
                Sex = new SampleUserPartiallyVaccinated().SexType,
                Street = new SampleUserPartiallyVaccinated().AddressLine1,
                City =  new SampleUserPartiallyVaccinated().City,
                State = new SampleUserPartiallyVaccinated().State,
                ZipCode = new SampleUserPartiallyVaccinated().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "LIFE TIME PERMIT",
                PermitStatus = "REVOKED",
                PermitNumber = $"GP{new Expired().DriversLicenseNumber}",
                DriversLicenseNumber = new Expired().DriversLicenseNumber,
                HairColor = "BRO",
                FirstName = new Expired().FirstName,
                MiddleName = new Expired().MiddleName,
                LastName = new Expired().LastName,
                DateOfBirth = new Expired().DateOfBirth,
                Weight = new Expired().Weight,
                EyeColor = new Expired().EyeColor,
                Sex = new Expired().SexType,
                Street = new Expired().AddressLine1,
                City = new Expired().City,
                State = new Expired().State,
                ZipCode = new Expired().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "5 YEARS CONCEALED HANDGUN PERMIT",
                PermitStatus = "EXPIRED",
                PermitNumber = $"GP{new SampleUser().DriversLicenseNumber}",
                DriversLicenseNumber = new SampleUser().DriversLicenseNumber,
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "45 DAY TEMPORARY PERMIT",
                PermitStatus = "CANCELED",
                PermitNumber = $"GP010000005",
                DriversLicenseNumber = SampleLicenseNumbers.RenewalClassD,
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "LIFE TIME PERMIT",
                PermitStatus = "DECEASED",
                PermitNumber = $"GP010000006",
                DriversLicenseNumber = SampleLicenseNumbers.RenewalClassE,
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "45 DAY TEMPORARY PERMIT",
                PermitStatus = "REMOVED",
                PermitNumber = $"GP010000023",
                DriversLicenseNumber = SampleLicenseNumbers.RenewalError10,
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "LIFE TIME PERMIT",
                PermitStatus = "WITHDRAWN",
                PermitNumber = $"GP010000103",
                DriversLicenseNumber = "010000103",
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            },
            new StatePolicePermitResponseDto()
            {
                HeightFt = "6",
                HeightIn = "00",
                IssueDate = DateTime.UtcNow.AddYears(-1),
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                PermitType = "5 YEARS CONCEALED HANDGUN PERMIT",
                PermitStatus = "ABANDONED",
                PermitNumber = $"GP010000105",
                DriversLicenseNumber = "010000105",
                HairColor = "BRO",
                FirstName = new SampleUser().FirstName,
                MiddleName = new SampleUser().MiddleName,
                LastName = new SampleUser().LastName,
                DateOfBirth = new SampleUser().DateOfBirth,
                Weight = new SampleUser().Weight,
                EyeColor = new SampleUser().EyeColor,
                Sex = new SampleUser().SexType,
                Street = new SampleUser().AddressLine1,
                City = new SampleUser().City,
                State = new SampleUser().State,
                ZipCode = new SampleUser().ZipCode
            }
        };
    }
}

/*
 * Extends a validatable license contract with values read from a scanned barcode: birth and
 * expiration dates, credential type and issuer identification number.
 */
using System;
using IdParser;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Forms.Features.Scanner
{
    public class ParsedBarcodeContract : ValidatableLicenseContract
    {
        public DateTime DateOfBirth { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DornetoCredentialType CredentialType { get; set; }
        public IssuerIdentificationNumber IssuerIdentificationNumber { get; set; }
    }
}

/*
 * Turns raw identity-barcode text into a ParsedBarcodeContract. It parses the text with IdParser
 * under strict validation, then copies the ID number, audit data, name parts, dates and issuer
 * number into the contract, tagged with a credential type.
 */
using System;
using IdParser;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Forms.Features.Scanner;

public class BarcodeParser : IBarcodeParser
{    
    public ParsedBarcodeContract ParseBarcode(string barcodeData)
    {
        try
        {
            IdentificationCard? parsedData = Barcode.Parse(barcodeData, Validation.Strict);

            // DriversLicense is tested first because it converts to IdentificationCard, so the
            // second test would also match licenses and tag them as plain ID cards.
            if (parsedData is DriversLicense driversLicense)
            {
                return MapBarcodeDataToContract(driversLicense, DornetoCredentialType.DriverLicense);
            }

            if (parsedData is IdentificationCard identificationCard)
            {
                return MapBarcodeDataToContract(identificationCard, DornetoCredentialType.IdentificationCard);
            }
        }
        catch (Exception)
        {
            // A thrown parse error yields an empty contract, but a null parse result reaches the
            // final return null.
            return new ParsedBarcodeContract();
        }

        return null;
    }

    private ParsedBarcodeContract MapBarcodeDataToContract(IdentificationCard parsedData, DornetoCredentialType credentialType)
    {
        // IdNumber fills DriverLicenseNumber for both credential types.
        return new ParsedBarcodeContract
        {
            DriverLicenseNumber = parsedData.IdNumber,
            AuditNumber = parsedData.AuditInformation,
            FirstName = parsedData.Name.First,
            MiddleName = parsedData.Name.Middle,
            LastName = parsedData.Name.Last,
            Suffix = parsedData.Name.Suffix,
            DateOfBirth = parsedData.DateOfBirth,
            CredentialType = credentialType,
            ExpirationDate = parsedData.ExpirationDate,
            IssuerIdentificationNumber = parsedData.IssuerIdentificationNumber           
        };
    }
}

/*
 * Lists the kinds of value a credential data element can hold.
 */
using System;

namespace GarviRex.Common.Features.Credentials.Domain
{
    public enum CredentialDataElementType
    {
        String,
        Date,
        Barcode,
        Image,
        Array
    }
}

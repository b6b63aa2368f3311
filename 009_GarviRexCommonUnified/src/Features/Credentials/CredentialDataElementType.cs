/*
 * Kinds of value a credential data element can hold; String is 0 and so the default.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public enum CredentialDataElementType
    {
        String,
        Date,
        Barcode,
        Image,
        Array,
        BinaryBase64,
        PhoneNumber,
        Address,
        Boolean,
        Guid,
        Email
    }
}

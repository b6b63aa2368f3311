/*
 * Selects between Base10 and Base64 encoding, numbered zero and one.
 */
namespace GarviRex.Common.Features.VerifyYou
{
    public enum EncodeMode
    {
        Base10,
        Base64
    }
}

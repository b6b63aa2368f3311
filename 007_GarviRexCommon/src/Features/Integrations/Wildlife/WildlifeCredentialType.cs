/*
 * Kinds of wildlife credential: tag, product or certification, numbered from zero.
 */
namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public enum WildlifeCredentialType
    {
        Tag, 
        Product, 
        Certification
    }
}

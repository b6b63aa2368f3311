/*
 * Names which side of a card is meant; Front is 0.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public enum CardSide
    {
        Front,
        Back
    }
}

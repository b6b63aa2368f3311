/*
 * Declares an empty class with no members, state or behaviour.
 */
namespace GarviRex.Forms.Helpers
{
    public class GenericMessageCenterSubscriber
    {
    }
}

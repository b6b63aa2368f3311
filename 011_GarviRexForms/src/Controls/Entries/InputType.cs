/*
 * Kinds of text an entry may accept: any, numeric or alphanumeric.
 */
namespace GarviRex.Forms.Controls.Entries
{
    public enum InputType
    {
        Any,
        Numeric,
        AlphaNumeric
    }
}

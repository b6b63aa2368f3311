/*
 * Marks which kind of login content a field holds; None is 0, so it is the default value.
 */
namespace GarviRex.Forms.Effects
{
	public enum AutofillContentType
	{
		None = 0,
		Username = 1,
		Password = 2
	}
}

/*
 * Exposes a single parameterless Commit call for autofill handling.
 */
namespace GarviRex.Forms.Effects
{
	public interface ICrossAutofillManager
	{
		void Commit();
	}
}

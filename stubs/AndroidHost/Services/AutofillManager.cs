// Stands in for 010's Effects/AutofillManager (Android's autofill session commit). This host has no
// autofill service: Commit does nothing.
using GarviRex.Forms.Effects;

namespace GarviRex.AndroidHost.Services
{
    public class AutofillManager : ICrossAutofillManager
    {
        public void Commit()
        {
        }
    }
}

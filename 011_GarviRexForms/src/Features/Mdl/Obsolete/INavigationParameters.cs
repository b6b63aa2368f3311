/*
 * Carries navigation parameters as a settable dictionary of objects with string keys.
 */
using System.Collections.Generic;

namespace GarviRex.Forms.Features.Mdl.Obsolete
{
    public interface INavigationParameters
    {
        Dictionary<string, object> Parameters { get; set; }
    }
}

namespace GarviRex.Forms.Features.Mdl.Services;

/// <summary>
///     Model for assisting with Xamarin being bad at binding to lists.
/// </summary>
public class BooleanOption
{
    public bool Value { get; set; }

    public string DisplayName
    {
        get
        {
            // Gives the label shown for a boolean choice in pickers.
            if (!Value)
            {
                return "No";
            }

            return "Yes";
        }
    }
}

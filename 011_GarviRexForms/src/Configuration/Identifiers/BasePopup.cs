namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Base of the popup identifier classes; each popup adds its own Id and button labels.
    /// </summary>
    public class BasePopup
    {
    }
}

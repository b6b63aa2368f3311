/*
 * Names the Mdl page modes as string constants whose values equal their names.
 */
namespace GarviRex.Forms.Features.Mdl.Models
{
    public static class MdlPageState
    {
        public const string Share = "Share";

        public const string Download = "Download";
        public const string Initializing = "Initializing";
    }
}

/*
 * Alert categories, from success through question.
 */
namespace GarviRex.Forms.Controls.Redesign.Views 
{
    public enum AlertType 
    {
        Success,
        Warning,
        Danger,
        Info,
        Question
    }
}

/*
 * Holds one line of diagnostic detail text, plus a flag marking it as a heading row.
 */
namespace GarviRex.Forms.Features.Diagnostics.ViewModels
{
    public class DiagnosticDetailsItemViewModel
    {
        public DiagnosticDetailsItemViewModel(string text, bool isTitle)
        {
            this.Text = text;
            this.IsTitle = isTitle;
        }
        public string Text { get; set; }
        public bool IsTitle { get; set; }
    }
}

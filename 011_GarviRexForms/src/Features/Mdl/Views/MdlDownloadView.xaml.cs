/*
 * Code-behind for a view whose constructor only builds the layout declared in its markup.
 */
using GarviRex.Forms.Features.Mdl.ViewModels;

namespace GarviRex.Forms.Features.Mdl.Views
{
    public partial class MdlDownloadView
    {
        public MdlDownloadView() => InitializeComponent();
    }
}

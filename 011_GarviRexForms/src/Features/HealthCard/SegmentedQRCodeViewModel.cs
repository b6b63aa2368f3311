using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Cbor;
using GarviRex.Common.Rendering.QR;
using GarviRex.Common.Rendering.QR.Segmented;
using GarviRex.Forms.Controls;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard
{
    public class SegmentedQRCodeViewModel: BaseViewModel
    {
        public SegmentedQRCodeViewModel(IEnumerable<SegmentGroup> segments)
        {
            // The lambda captures the constructor's segments, so each execution of the command
            // opens a popup over that same sequence. The command is built once and exposed through
            // a getter-only property.
            ExpandQRCommand = new Command(async () => await ExecuteQRExpand(segments));
        }
        
        public Command ExpandQRCommand { get; }
        
        private async Task ExecuteQRExpand (IEnumerable<SegmentGroup> segments)
        {
            // Passes an empty string with the captured segments and sets IsLargePopup before the
            // popup is shown.
            ExpandQrPopup qrPopup = new ExpandQrPopup("", segments)
            {
                IsLargePopup = true
            };
            qrPopup.AddDismiss(null);
            await qrPopup.Show(true);
        }

    }

    public class SegmentGroup
    {
        /// <summary>
        /// Nothing here initializes this list, so it stays null until a caller assigns it.
        /// </summary>
        public List<EncodeSegment> Segments { get; set; }
        
    }
}

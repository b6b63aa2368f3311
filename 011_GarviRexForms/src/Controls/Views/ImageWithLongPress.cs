/*
 * An image that fades to 25% opacity over 150 ms on a long press and back to full opacity when the
 * press ends.
 */
using System;
using Xamarin.Forms;
namespace GarviRex.Forms.Controls.Views
{
    public class ImageWithLongPress : Xamarin.Forms.Image
    {

		public void HandleLongPress(ImageWithLongPress view,EventArgs e)
        {
            this.FadeTo(0.25, 150);
        }

		public void HandleLongPressEnded(ImageWithLongPress view, EventArgs empty)
        {
            this.FadeTo(1, 150);
        }
    }
}

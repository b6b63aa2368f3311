/*
 * Base for the remote verification popups. It adds an approve button and, through the longer
 * constructor, a reject button, and each button calls its supplied async action with the popup
 * itself. The longer constructor chains to the shorter one, so the approve button is added before
 * the reject button. Subclasses supply EnteredCode from their own control.
 */
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Popups;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
    public abstract class RemoteVerifyYouBasePopup : Popup
    {
        private readonly Button btnApprove;
        private readonly Button btnReject;

        public RemoteVerifyYouBasePopup(
            string automationId,
            string headerText,
            string acceptText,
            Func<RemoteVerifyYouBasePopup, Task> acceptAction,
            string rejectText,
            Func<RemoteVerifyYouBasePopup, Task> rejectAction)
            : this(automationId, headerText, acceptText, acceptAction)
        {
            // The reject button exists only when this six-argument constructor is used; with the
            // four-argument constructor, btnReject stays null.
            this.btnReject = new NegativeButton
            {
                Text = rejectText,
            };
            AddActionButton(this.btnReject, async () => await rejectAction(this));
        }

        public RemoteVerifyYouBasePopup(
            string automationId,
            string headerText,
            string acceptText,
            Func<RemoteVerifyYouBasePopup, Task> acceptAction)
            : base(automationId, headerText)
        {
            IsLargePopup = true;
            ShouldRemainOpenWhenBackgrounded = false;
            this.btnApprove = new PositiveButton
            {
                Text = acceptText,
            };
            // The popup passes itself to the action, so the action can read EnteredCode or change
            // the button text.
            AddActionButton(this.btnApprove, async () => await acceptAction(this));
        }

        public abstract string EnteredCode { get; set; }

        public void SetAcceptButtonText(string text)
        {
            this.btnApprove.Text = text;
        }

        public void SetRejectButtonText(string text)
        {
            // The null check covers popups built without a reject button.
            if (this.btnReject != null)
            {
                this.btnReject.Text = text;
            }
        }

        /// <summary>
        /// The approval popup calls this when its request expires.
        /// </summary>
        protected void RemoveButtons()
        {
            RemoveView(this.btnApprove);
            RemoveView(this.btnReject);
        }
    }
}

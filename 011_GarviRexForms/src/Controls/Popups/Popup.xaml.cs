/*
 * A popup page that callers fill with body text, HTML, images or views and with action buttons,
 * then push onto the Rg.Plugins.Popup stack with Show. The Add methods place content into
 * vwBodyContent and buttons into vwButtonContainer. OnAppearing then applies the header,
 * sub-header and the IsLargePopup and IsBottomPopup layout flags, so those flags must be set
 * before Show. Every button handler shares one btnIsPressed flag, so a press is ignored while an
 * earlier press's dismiss or action is still awaited.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Forms.Configuration;
using System.Linq;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Popups
{
	public partial class Popup : BasePopupPage
	{
		/// <summary>
		/// Side margin of vwPopup. SetView resets it to 40 on each appearance and SetLargePopup
		/// lowers it to 10. OnSizeAllocated also reads it in its width check.
		/// </summary>
		int horizontalMargin;
		/// <summary>
		/// Captured from the XAML top margin only while still zero, so later appearances reuse that
		/// first value.
		/// </summary>
		int verticalMargin;
		readonly string headerText;
		/// <summary>
		/// Raised from the start of a press until its dismiss and action finish, so taps arriving
		/// during those awaits are dropped.
		/// </summary>
		bool btnIsPressed;

        public Popup(string automationId, string headerText)
		{
            AutomationId = automationId;
			this.headerText = headerText;
			InitializeComponent();

			// System padding is applied only on Android, while the keyboard offset is turned off
			// on every platform.
			HasSystemPadding = Device.RuntimePlatform == Device.Android;
			HasKeyboardOffset = false;
		}

        public bool IsLargePopup { get; set; }

        public bool IsSmallText { get; set; }

        public bool IsBottomPopup { get; set; }

        public string SubHeaderText { get; set; }

        public bool ShouldRemainOpenWhenBackgrounded { get; set; }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetView();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The Width > 0 guard skips passes before layout has sized the popup. Example: with a
            // margin of 40, a 300-wide header and a 330-wide popup give 340 >= 330, which switches
            // to the large layout.
            if (this.lblHeader.Width + horizontalMargin >= this.vwPopup.Width && this.vwPopup.Width > 0)
            {
                SetLargePopup();
            }
        }

        public async Task Show(bool animated = true)
        {
            // Returns without pushing only when the topmost popup is a Popup with the same
            // AutomationId. Any other page type on top casts to null and does not block the push.
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                var topPopup = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack[Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count - 1] as Popup;
                if(topPopup != null && topPopup.AutomationId == this.AutomationId)
                {
                    return;
                }
            }
            
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(this, animated);
        }

        public void AddView(View view)
        {
            vwBodyContent.Children.Add(view);
        }

        public void AddText(string text, bool centerText = false)
        {
            RegularLabel bodyText = new RegularLabel
            {
                Text = text,
                TextColor = Resource.Helpers.Colors.Quartz,
                FontSize = IsSmallText ? 16 : 18
            };

            // Text is start-aligned only in a large popup without centerText and is centered
            // otherwise. IsSmallText and IsLargePopup are read at call time, so they must be set
            // before adding text.
            if (IsLargePopup && !centerText)
            {
                bodyText.HorizontalTextAlignment = TextAlignment.Start;
            }
            else
            {
                bodyText.HorizontalTextAlignment = TextAlignment.Center;
            }

            vwBodyContent.Children.Add(bodyText);
        }

        public void AddSmartLabel(string text, bool centerText = false)
        {
            SmartHyperlinkLabel smartLabel = new SmartHyperlinkLabel
            {
                Text = text,
                TextColor = Resource.Helpers.Colors.Quartz,
                FontSize = IsSmallText ? 16 : 18
            };

            if (IsLargePopup && !centerText)
            {
                smartLabel.HorizontalTextAlignment = TextAlignment.Start;
            }
            else
            {
                smartLabel.HorizontalTextAlignment = TextAlignment.Center;
            }

            vwBodyContent.Children.Add(smartLabel);
        }

        public void AddHtml(string text)
        {
            var htmlLabel = new RegularLabel()
            {
                TextType = TextType.Html,
                Text = text,
                TextColor = Resource.Helpers.Colors.Quartz
            };
            htmlLabel.HorizontalTextAlignment = TextAlignment.Center;
            vwBodyContent.Children.Add(htmlLabel);
        }

        public void AddImage(string imageSource)
        {
            var frame = new Frame { Margin = new Thickness(0, 10, 0, 0), BorderColor = Resource.Helpers.Colors.Black, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            var qrImg = new Xamarin.Forms.Image { Source = imageSource, Aspect = Aspect.AspectFill, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            frame.Content = qrImg;
            vwBodyContent.Children.Add(frame);
        }

        /// <summary>
        /// The dismissed callback is attached to Disappearing, so it runs whenever the page
        /// disappears, not only when this button is pressed.
        /// </summary>
        public void AddDismiss(Action dismissed = null)
        {
            var dismissButton = new NegativeButton() { Text = "Dismiss" };
            dismissButton.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    await Dismiss();
                    btnIsPressed = false;
                }
            };
            this.vwButtonContainer.Children.Add(dismissButton);
            if(dismissed != null)
            {
                Disappearing += (sender, e) =>
                {
                    dismissed();
                };
            }            
        }

        public void AddPositiveAction(string title, Action action, bool autoDismiss = true)
        {
            PositiveButton positiveButton = new PositiveButton() { Text = title };
            AddActionButton(positiveButton, action, autoDismiss);
        }

        public void AddPositiveAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            PositiveButton positiveButton = new PositiveButton() { Text = title };
            AddActionButton(positiveButton, action, autoDismiss);
        }

        public void AddNegativeAction(string title, Action action, bool autoDismiss = true)
        {
            NegativeButton negativeButton = new NegativeButton() { Text = title };
            AddActionButton(negativeButton, action, autoDismiss);
        }

        public void AddNegativeAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            NegativeButton negativeButton = new NegativeButton() { Text = title };
            AddActionButton(negativeButton, action, autoDismiss);
        }

        /// <summary>
        /// Unlike AddView, this skips a view whose Id is already among the body's children, so
        /// adding the same view twice leaves a single copy.
        /// </summary>
        public void AddBodyContent(View view)
        {
            if (this.vwBodyContent != null)
            {
                if (!this.vwBodyContent.Children.Any(x => x.Id == view.Id))
                    this.vwBodyContent.Children.Add(view);
            }
        }
        /// <summary>
        /// Counts every page on the shared popup stack, not just this popup.
        /// </summary>
        public int PopupCount => PopupNavigation.Instance.PopupStack.Count;

        /// <summary>
        /// Pops whatever is on top of the shared stack, which is this page only if nothing was
        /// pushed above it. Does nothing when the stack is empty.
        /// </summary>
        public async Task Dismiss()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        public void AddActionButton(Button button, Action action, bool autoDismiss = true)
        {            
            button.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    // The popup is popped before the action runs. The flag is raised while the
                    // dismiss is awaited too.
                    btnIsPressed = true;
                    if (autoDismiss)
                    {
                        await Dismiss();
                    }
                    action();
                    btnIsPressed = false;
                }
            };
            this.vwButtonContainer.Children.Add(button);
        }

        protected void AddActionButton(Button button, Func<Task> action, bool autoDismiss = true)
        {
            button.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    if (autoDismiss)
                    {
                        await Dismiss();
                    }
                    // The returned task is awaited, so the shared flag stays raised until the
                    // asynchronous action completes.
                    await action();
                    btnIsPressed = false;
                }
            };
            this.vwButtonContainer.Children.Add(button);
        }

        /// <summary>
        /// Removes the view from the button container, not from the body.
        /// </summary>
        protected void RemoveView(View view)
        {
            this.vwButtonContainer.Children.Remove(view);
        }

		void SetView()
		{
			if (verticalMargin == 0)
			{
				verticalMargin = Convert.ToInt32(this.vwPopup.Margin.Top);
			}

			// Reset on every appearance, so a popup that was large before goes back to 40 unless
			// IsLargePopup is still set.
			horizontalMargin = 40;

			if (IsLargePopup)
			{
                SetLargePopup();
			}

			if (IsBottomPopup)
			{
				this.vwPopup.VerticalOptions = LayoutOptions.End;
			}

			// Example: a HeightRequest of 200 is raised to 250 and the scroll view fills it. An
			// unset request of -1 and bottom popups are left alone.
			if (!IsBottomPopup && this.vwPopup.HeightRequest > 1 && this.vwPopup.HeightRequest < 250)
			{
				this.vwPopup.HeightRequest = 250;
				this.scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
			}

			lblHeader.FontFamily = FontHelper.SanFransiscoProMedium;
            lblHeader.FontSize = FontHelper.DynamicFontSize();
			lblHeader.Text = headerText;

			// The sub-header is hidden when the text is null or empty.
			if (string.IsNullOrEmpty(SubHeaderText))
			{
				lblSubHeader.IsVisible = false;
			}
			else
			{
			    lblSubHeader.Text = SubHeaderText;
			}

			// Written last so that it picks up the margin after SetLargePopup may have lowered it
			// to 10.
			this.vwPopup.Margin = new Thickness(horizontalMargin, verticalMargin, horizontalMargin, verticalMargin);
		}

        /// <summary>
        /// Widens vwPopup to App.ScreenWidth and lets the body fill it. It changes only the
        /// horizontalMargin field, not vwPopup.Margin, so when called from OnSizeAllocated the
        /// smaller margin takes effect at the next SetView.
        /// </summary>
        void SetLargePopup()
        {
            this.vwPopup.WidthRequest = App.ScreenWidth;

            this.vwBodyContent.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.vwBodyContent.VerticalOptions = LayoutOptions.FillAndExpand;

            this.horizontalMargin = 10;
            this.vwPopup.ForceLayout();
        }
    }
}

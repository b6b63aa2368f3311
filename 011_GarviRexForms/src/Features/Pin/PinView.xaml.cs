/*
 * Shows PIN entry progress as a row of circle images, filled for each selected pin and empty for
 * the rest up to the view model's maximum length. When the binding context becomes a PinViewModel,
 * the view subscribes to its Error, PinSelected and PinsCleared events and refreshes once straight
 * away. The first refresh builds the circles, and later refreshes swap their images. An error
 * repaints the circles and shakes the content sideways.
 */
using System;
using System.Collections.Generic;

using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Labels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Pin {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinView : ContentView {
        readonly ImageSource emptyCircle;
        readonly ImageSource filledCircle;
        PinViewModel vm;

        public string Title {
            get {
                return titleLabel.Text;
            }
            set {
                titleLabel.Text = value;
            }
        }

        public bool ForgotLabelVisibility {
            get {
                return lblForgotPin.IsVisible;
            }
            set {
                lblForgotPin.IsVisible = value;
            }
        }

        public IList<IGestureRecognizer> ForgotPinGestures {
            get {
                return lblForgotPin.GestureRecognizers;
            }
            set {
                // Adds only the first recognizer of the assigned list to the label's existing
                // collection instead of replacing it, so an empty list throws on the index.
                lblForgotPin.GestureRecognizers.Add (value [0]);
            }
        }

        public PinView () {
            InitializeComponent ();
            // Strings convert implicitly to file-based image sources.
            emptyCircle = "pinEmpty";
            filledCircle = "pinFilled";
            BindingContextChanged += (sender, e) => {
                if (BindingContext is PinViewModel) {
                    vm = BindingContext as PinViewModel;
                    vm.Error += Handle_OnError;
                    vm.PinSelected += HandlePinSelected;
                    vm.PinsCleared += ClearCircles;
                    // The immediate refresh draws the circles for the current state without
                    // waiting for the first event.
                    HandlePinSelected (vm, EventArgs.Empty);
                }
            };
        }

        void HandlePinSelected (object sender, EventArgs e) {
            var viewModel = sender as PinViewModel;
            if (viewModel.PinsSelected != null && viewModel.MaxPinLength > 0) {
                // The first refresh only builds the row of empty circles and returns, so pins
                // already selected at that moment show as empty until the next event.
                if (circlesStackLayout.Children.Count == 0) {
                    SetPinLayout (viewModel);
                    return;
                }
                // With 2 pins selected and a maximum of 4, images 0 and 1 are filled and images 2
                // and 3 are empty.
                for (int i = 0; i < viewModel.PinsSelected.Count; i++) {
                    (circlesStackLayout.Children [i] as Image).Source = filledCircle;
                }
                for (int i = viewModel.PinsSelected.Count; i < viewModel.MaxPinLength; i++) {
                    (circlesStackLayout.Children [i] as Image).Source = emptyCircle;
                }
                FillPinCircle (viewModel);
                return;
            }
        }

        void SetPinLayout (PinViewModel vm) {
            var width = App.ScreenWidth;
            // Circle size scales with screen width: a width of 400 gives 30 on phones and 20 on
            // tablets.
            double circleSize = width * 0.075;

            if (Device.Idiom == TargetIdiom.Tablet) {
                circleSize = width * 0.05;
            }

            for (int i = 0; i < vm.MaxPinLength; i++) {
                circlesStackLayout.Children.Add (new Image {
                    Source = emptyCircle,
                    HeightRequest = circleSize,
                    WidthRequest = circleSize,
                    MinimumWidthRequest = circleSize,
                    MinimumHeightRequest = circleSize,
                    Margin = new Thickness (5, 0, 5, 0),
                });
            }
        }

        private void FillPinCircle (PinViewModel vm) {
            for (int i = 0; i < vm.PinsSelected.Count; i++) {
                (circlesStackLayout.Children [i] as Image).Source = filledCircle;
            }
            for (int i = vm.PinsSelected.Count; i < vm.MaxPinLength; i++) {
                (circlesStackLayout.Children [i] as Image).Source = emptyCircle;
            }
        }

        void ClearCircles (object sender, EventArgs e) {
            if (circlesStackLayout.Children.Count > 0) {
                var viewModel = sender as PinViewModel;
                // Indexes up to MaxPinLength, so it relies on the row built by SetPinLayout having
                // that many children.
                for (int i = 0; i < viewModel.MaxPinLength; i++) {
                    (circlesStackLayout.Children [i] as Image).Source = emptyCircle;
                }
            }
        }

        void Handle_OnError (object sender, EventArgs e) {
            this.FillPinCircle (vm);
            // Stops any running shake so that repeated errors start the animation over.
            this.Content.AbortAnimation ("shake");
            Content.Animate ("shake", (arg) => {
                // Over an animation value from 0 to 1 this gives two full sine swings of ±6 units.
                // The animation runs for 250 ms at a 64 ms rate, and on finish the offset is reset
                // to 0.
                var shake = Math.Sin (4 * arg * Math.PI);
                Content.TranslationX = 6 * shake;
            }, 64, 250, Easing.Linear, (v, c) => { Content.TranslationX = 0; });
        }
    }
}

/*
 * Shows a health card document: assigning Document runs a callback that styles the view and turns
 * each vaccination into an ImmunizationViewModel for the immunizations list. The constructor
 * installs a code-built item template whose four labels bind text and visibility to paired
 * view-model properties, so fields without a value stay hidden.
 */
using TorvevikLib.Common.Extensions;
using GarviRex;

using GarviRex.Common.ProofRendering.SmartHealthCards;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard
{
    [XamlFilePath("Features/HealthCard/SmartHealthCardView.xaml")]
    public partial class SmartHealthCardView : ContentView
    {
        /// <summary>
        /// Registered with a change callback, so assigning a different document rebuilds the card's
        /// styling and immunization list.
        /// </summary>
        internal static readonly BindableProperty DocumentProperty =
            BindableProperty.Create(nameof(Document), typeof(SmartHealthCardDocument), typeof(SmartHealthCardView), propertyChanged: DocumentPropertyChanged);

        internal SmartHealthCardDocument Document
        {
            get => (SmartHealthCardDocument)GetValue(DocumentProperty);
            set => SetValue(DocumentProperty, value);
        }


        public SmartHealthCardView()
        {
            InitializeComponent();
            // Set after InitializeComponent because ImmunizationsList only exists once the XAML
            // has loaded.
            ImmunizationsList.ItemTemplate = CreateImmunizationTemplate();
        }

        private static DataTemplate CreateImmunizationTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();
                // Binding TabIndex to Index makes tab order follow each entry's position in the
                // document.
                layout.SetBinding(VisualElement.TabIndexProperty, nameof(ImmunizationViewModel.Index));
                layout.Children.Add(CreateImmunizationLabel(nameof(ImmunizationViewModel.Name), nameof(ImmunizationViewModel.HasName)));
                layout.Children.Add(CreateImmunizationLabel(nameof(ImmunizationViewModel.LotNumber), nameof(ImmunizationViewModel.HasLotNumber)));
                layout.Children.Add(CreateImmunizationLabel(nameof(ImmunizationViewModel.Location), nameof(ImmunizationViewModel.HasLocation)));
                layout.Children.Add(CreateImmunizationLabel(nameof(ImmunizationViewModel.OccurrenceDate), nameof(ImmunizationViewModel.HasOccurrenceDate)));
                return layout;
            });
        }

        /// <summary>
        /// Font size comes from the item, text from textPath and IsVisible from visiblePath, so a
        /// label whose paired Has flag is false is hidden.
        /// </summary>
        private static Label CreateImmunizationLabel(string textPath, string visiblePath)
        {
            var label = new Label();
            label.SetBinding(Label.FontSizeProperty, nameof(ImmunizationViewModel.FontSize));
            label.SetBinding(Label.TextProperty, textPath);
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            return label;
        }

        private static void DocumentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var card = (SmartHealthCardView)bindable;
            // Captured by the Select lambda; since Select is lazy, it increments as the list
            // enumerates, so three vaccinations get Index 0, 1 and 2.
            int index = 0;
            var player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;
            card.toolbarPattern.Source = player.AssetPath("vaccine-patterns.png");
            // CardColor is parsed as a hex string to tint the toolbar pattern.
            card.toolbarPattern.BackgroundColor = Color.FromHex(ViewModel.MainPageModel.CardColor);
            card.BackgroundImageSource = player.AssetPath("vaccine-background.png");
            card.BackgroundColor = Color.White;
            // Each field is paired with a Has flag taken from its HasValue; the date is formatted
            // month/day/year.
            var vaccinations = ((SmartHealthCardDocument)newValue).Vaccinations.Select(v => new ImmunizationViewModel
            {
                Index = index++,
                FontSize = 13,
                Name = v.Name,
                HasName = v.Name.HasValue,
                LotNumber = v.LotNumber,
                HasLotNumber= v.LotNumber.HasValue,
                Location = v.Location,
                HasLocation = v.Location.HasValue,
                OccurrenceDate = v.OccurrenceDate.Format("MM/dd/yyyy"),
                HasOccurrenceDate= v.OccurrenceDate.HasValue
            });
            // The list receives the unmaterialized query and enumerates it itself.
            card.ImmunizationsList.ItemsSource = vaccinations;
        }
    }
}

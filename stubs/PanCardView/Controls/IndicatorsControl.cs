// Stand-in for the PanCardView package's PanCardView.Controls.IndicatorsControl: one dot (a Frame)
// per card, styled selected/unselected; by default it follows the SelectedIndex and ItemsCount of
// its BindingContext (the cards view), and tapping a dot selects that card.
using Xamarin.Forms;

namespace PanCardView.Controls
{
    public class IndicatorsControl : StackLayout
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(IndicatorsControl), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).ApplyStyles());

        public static readonly BindableProperty ItemsCountProperty = BindableProperty.Create(nameof(ItemsCount), typeof(int), typeof(IndicatorsControl), 0,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).Rebuild());

        public static readonly BindableProperty SelectedIndicatorStyleProperty = BindableProperty.Create(nameof(SelectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), null,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).ApplyStyles());

        public static readonly BindableProperty UnselectedIndicatorStyleProperty = BindableProperty.Create(nameof(UnselectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), null,
            propertyChanged: (b, o, n) => ((IndicatorsControl)b).ApplyStyles());

        public IndicatorsControl()
        {
            Orientation = StackOrientation.Horizontal;
            Spacing = 5;
            SetBinding(SelectedIndexProperty, new Binding(nameof(SelectedIndex)));
            SetBinding(ItemsCountProperty, new Binding(nameof(ItemsCount)));
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public int ItemsCount
        {
            get => (int)GetValue(ItemsCountProperty);
            set => SetValue(ItemsCountProperty, value);
        }

        public Style SelectedIndicatorStyle
        {
            get => (Style)GetValue(SelectedIndicatorStyleProperty);
            set => SetValue(SelectedIndicatorStyleProperty, value);
        }

        public Style UnselectedIndicatorStyle
        {
            get => (Style)GetValue(UnselectedIndicatorStyleProperty);
            set => SetValue(UnselectedIndicatorStyleProperty, value);
        }

        private void Rebuild()
        {
            Children.Clear();
            for (var i = 0; i < ItemsCount; i++)
            {
                var index = i;
                var dot = new Frame
                {
                    WidthRequest = 10,
                    HeightRequest = 10,
                    CornerRadius = 5,
                    Padding = 0,
                    HasShadow = false
                };
                dot.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedIndex = index) });
                Children.Add(dot);
            }
            ApplyStyles();
        }

        private void ApplyStyles()
        {
            for (var i = 0; i < Children.Count; i++)
            {
                Children[i].Style = i == SelectedIndex ? SelectedIndicatorStyle : UnselectedIndicatorStyle;
            }
        }
    }
}

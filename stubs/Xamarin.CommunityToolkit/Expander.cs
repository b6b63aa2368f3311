// Stand-in for the Xamarin.CommunityToolkit package: Expander, a header that is always shown and
// a content shown only while IsExpanded; tapping the header toggles it.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class Expander : ContentView
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(
            nameof(Header), typeof(View), typeof(Expander), null,
            propertyChanged: (b, o, n) => ((Expander)b).headerHost.Content = (View)n);

        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(
            nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Expander)b).presenter.IsVisible = (bool)n);

        readonly ContentView headerHost = new ContentView();
        readonly ContentPresenter presenter = new ContentPresenter { IsVisible = false };

        public Expander()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => IsExpanded = !IsExpanded;
            headerHost.GestureRecognizers.Add(tap);
            // Content (ContentView's own) goes through the presenter below the header.
            ControlTemplate = new ControlTemplate(() => new StackLayout { Spacing = 0, Children = { headerHost, presenter } });
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }
    }
}

// Stand-in for the Xamarin.CommunityToolkit package: ShadowEffect's attached Color and Radius.
// Without a screen no shadow is drawn; the values are kept on the view for whoever reads them.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public class ShadowEffect
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(ShadowEffect), Color.Default);

        public static readonly BindableProperty RadiusProperty =
            BindableProperty.CreateAttached("Radius", typeof(double), typeof(ShadowEffect), -1.0);

        public static Color GetColor(BindableObject bindable) => (Color)bindable.GetValue(ColorProperty);

        public static void SetColor(BindableObject bindable, Color value) => bindable.SetValue(ColorProperty, value);

        public static double GetRadius(BindableObject bindable) => (double)bindable.GetValue(RadiusProperty);

        public static void SetRadius(BindableObject bindable, double value) => bindable.SetValue(RadiusProperty, value);
    }
}

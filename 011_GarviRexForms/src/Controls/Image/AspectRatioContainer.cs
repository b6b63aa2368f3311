/*
 * Makes a content view ask for a height equal to its available width times AspectRatio, a one-way
 * bindable double that defaults to 1.0; a Clamp extension for doubles sits alongside.
 */
using System;
using Xamarin.Forms;


namespace GarviRex.Forms.Controls.Image
{
    public class AspectRatioContainer : ContentView
    {
        public static BindableProperty AspectRatioProperty = BindableProperty.Create(
            nameof(AspectRatio),
            typeof(double),
            typeof(AspectRatioContainer),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue: 1.0);

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // The height constraint is ignored: with width 300 and AspectRatio 0.5, the request is
            // 300 by 150.
            double desiredHeight = widthConstraint * AspectRatio;
            return new SizeRequest(new Size(widthConstraint, desiredHeight));
        }

        public double AspectRatio
        { 
            get => (Double)GetValue(AspectRatioProperty);
            set => SetValue(AspectRatioProperty, value);    
        }

    }
}

namespace GarviRex.Forms.Controls.Image
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// 5.0.Clamp(0, 3) gives 3; if min exceeds max, max is returned.
        /// </summary>
        public static double Clamp(this double self, double min, double max) => Math.Min(max, Math.Max(self, min));
    }
}

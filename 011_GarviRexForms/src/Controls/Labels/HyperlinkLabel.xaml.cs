/*
 * A tappable Label that stores a bindable Url string and opens it when its tap handler runs; its
 * font size depends on screen height.
 */
using GarviRex.Forms.Configuration;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HyperlinkLabel : Label
    {
        public HyperlinkLabel()
        {
            InitializeComponent();

            // Size is fixed once at construction: a ScreenHeight of 896 gives 16, while 812 or
            // less gives 14.
            FontSize = App.ScreenHeight > 812 ? 16 : 14;
        }

        public static readonly BindableProperty UrlProperty = BindableProperty.Create(propertyName: "Url", returnType: typeof(string), declaringType: typeof(HyperlinkLabel), defaultValue: default(string), propertyChanged: OnUrlPropertyChanged);
        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        static private void OnUrlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            UrlPropertyChanged(bindable, oldValue, newValue);
        }

        static private void UrlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HyperlinkLabel)bindable).Url = newValue.ToString();
        }

        void HyperlinkTapped(object sender, EventArgs args)
        {
            // The Uri constructor throws on a null or relative string, so Url must hold an
            // absolute address before a tap.
            Device.OpenUri(new Uri(Url));
        }
    }
}

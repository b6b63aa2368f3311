/*
 * A Frame-based button that shows an image above or beside a label, whose look is set through
 * bindable properties. Each property-changed handler copies the new value onto the child views
 * imgLogo and lblText. A press briefly dims vwBody and then runs the bound Command. The child
 * views come from the XAML, so the handlers rely on InitializeComponent having built them.
 */
using System;
using GarviRex.Forms.Configuration;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LogoButton : Frame
{
    /// <summary>
    /// Changes reach the image only through OnSourcePropertyChanged; a null or empty string is
    /// ignored, so the previous image stays shown.
    /// </summary>
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnSourcePropertyChanged);

    public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(nameof(IconHeight), typeof(int), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnIconHeightPropertyChanged);
    public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(nameof(IconWidth), typeof(int), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnIconWidthPropertyChanged);

    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnTextPropertyChanged);
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(string), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnTextColorPropertyChanged);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(int), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnFontSizePropertyChanged);
    /// <summary>
    /// Command has no change handler; it is read only when the control is pressed.
    /// </summary>
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(Command), typeof(LogoButton), defaultBindingMode: BindingMode.TwoWay);

    public LogoButton()
    {
        InitializeComponent();
    }

    #region Bindables

    public string Source
    {
        get => (string)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public int IconHeight
    {
        get => (int)GetValue(IconHeightProperty);
        set => SetValue(IconHeightProperty, value);
    }

    public int IconWidth
    {
        get => (int)GetValue(IconWidthProperty);
        set => SetValue(IconWidthProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string TextColor
    {
        get => (string)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public int FontSize
    {
        get => (int)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public Command Command
    {
        get => (Command)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    private static void OnSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // The same pattern is used by every handler below: a null or empty value, or a bindable
        // that is not a LogoButton, leaves the child view unchanged.
        var s = newValue as string;

        if (string.IsNullOrEmpty(s))
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        lb.imgLogo.Source = s;
    }

    private static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var s = newValue as string;

        if (string.IsNullOrEmpty(s))
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        lb.lblText.Text = s;

        // On narrow screens, under 375 units wide, the label's left margin becomes 2 and its other
        // three sides are kept. For example, at a width of 320 a margin of (10,4,10,4) becomes
        // (2,4,10,4). This runs only when Text is set to a non-empty value.
        if (GarviRex.Forms.Configuration.App.ScreenWidth < 375)
        {
            lb.lblText.Margin = new Xamarin.Forms.Thickness(2, lb.lblText.Margin.Top, lb.lblText.Margin.Right, lb.lblText.Margin.Bottom);
        }
    }

    private static void OnIconHeightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // The property is an int, so the cast yields a value here. A later value of 0 is therefore
        // applied as a height request of 0.
        var i = newValue as int?;

        if (i is null)
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        lb.imgLogo.HeightRequest = i.Value;
    }

    private static void OnIconWidthPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var i = newValue as int?;

        if (i is null)
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        lb.imgLogo.WidthRequest = i.Value;
    }

    private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var s = newValue as string;

        if (string.IsNullOrEmpty(s))
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        // The value is parsed as a hex color string; for example, "#FF0000" gives red.
        lb.lblText.TextColor = Xamarin.Forms.Color.FromHex(s);
    }

    private static void OnFontSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var i = newValue as int?;

        if (i is null)
        {
            return;
        }

        if (bindable is not LogoButton lb)
        {
            return;
        }

        lb.lblText.FontSize = i.Value;
    }

    #endregion

    /// <summary>
    /// This only runs when the event's sender is a LogoButton itself.
    /// </summary>
    private async void OnPressed(object sender, EventArgs e)
    {
        if (sender is not LogoButton lb)
        {
            return;
        }

        // The two awaited fades take about 200 ms in total: 100 ms down to half opacity, then 100
        // ms back to full. Because they are awaited, the Command starts only after the body is
        // fully opaque again.
        await lb.vwBody.FadeTo(0.5, 100);
        await lb.vwBody.FadeTo(1, 100);

        // The Command is run with a null parameter, and nothing runs if no Command is bound.
        Command?.Execute(null);
    }
}

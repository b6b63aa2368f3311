/*
 * Shows a coarse age label computed from a date-of-birth string and colors the frame by it.
 * Setting DateOfBirth runs DateOfBirthChanged, which parses the value, writes the resulting label
 * into Text and picks the background color.
 */
using System;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Redesign.Views;

public partial class AgeBadgeView : Frame
{
    /// <summary>
    /// Each change runs DateOfBirthChanged, which overwrites Text and BackgroundColor.
    /// </summary>
    public static readonly BindableProperty DateOfBirthProperty = BindableProperty.Create(
        propertyName: nameof(DateOfBirth),
        returnType: typeof(string),
        declaringType: typeof(AgeBadgeView),
        defaultValue: default(string),
        propertyChanged: DateOfBirthChanged);

    public static readonly BindableProperty TextProperty = BindableProperty.Create(
        propertyName: nameof(Text),
        returnType: typeof(string),
        declaringType: typeof(AgeBadgeView),
        defaultValue: default(string));

    public AgeBadgeView()
    {
        InitializeComponent();
    }

    public string DateOfBirth
    {
        get => (string)GetValue(DateOfBirthProperty);
        set => SetValue(DateOfBirthProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    private static void DateOfBirthChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not AgeBadgeView view)
            return;

        // A null or unparseable value returns early, so the previous Text and color stay in place.
        if (newValue == null)
            return;

        if (DateTime.TryParse(newValue.ToString(), out var dob))
        {
            var age = dob.GetCoarseAge(TimeZoneInfo.Local);

            // Only these two results are shortened; any other label from GetCoarseAge is shown
            // unchanged.
            if (age == "Over 21")
                age = "21+";
            else if (age == "Over 25")
                age = "25+";

            view.Text = age;
            // Green only for "21+" or "25+"; every other label gets red.
            view.BackgroundColor = age == "21+" || age == "25+" ? Colors.Redesign.Green : Colors.Redesign.Red;
        }
    }
}

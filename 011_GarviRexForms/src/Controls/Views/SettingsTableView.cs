/*
 * A table view that adds a bindable GroupHeaderColor, which is white until set and binds two-way.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    public class SettingsTableView : TableView
    {
        public static BindableProperty GroupHeaderColorProperty = BindableProperty.Create(nameof(GroupHeaderColor), typeof(Color), typeof(SettingsTableView),Color.White, BindingMode.TwoWay);
        public Color GroupHeaderColor
        {
            get => (Color)GetValue(GroupHeaderColorProperty);
            set => SetValue(GroupHeaderColorProperty, value);
        }
    }
}

/*
 * Gives a toolbar item a bindable IsVisible flag that shows or hides it by adding it to or
 * removing it from its parent page's toolbar items.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace GarviRex.Forms.Controls.ToolbarItem
{
    using System;

    public class BindableToolbarItem : Xamarin.Forms.ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create("IsVisible", typeof(bool), typeof(BindableToolbarItem), true, BindingMode.OneWay, null, OnIsVisibleChanged);
        public bool IsVisible
        {
            get { return  (bool)GetValue(IsVisibleProperty); }
            set { this.SetValue(IsVisibleProperty, value); }
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var c = bindable as BindableToolbarItem;
            // Without a parent there is no toolbar to change, so a value set before the item is
            // attached is ignored.
            if (c == null || c.Parent == null)
            {
                return;
            }

            // The parent must be a ContentPage, or the cast throws.
            var toolbarItems = ((ContentPage)c.Parent).ToolbarItems;
            // The Contains checks prevent duplicate adds and removes. The change itself is posted
            // to the main thread.
            if ((bool)newvalue && !toolbarItems.Contains(c))
            {
                Device.BeginInvokeOnMainThread(() => toolbarItems.Add(c));
            }
            else if (!(bool)newvalue && toolbarItems.Contains(c))
            {
                Device.BeginInvokeOnMainThread(() => toolbarItems.Remove(c));
            }
        }
    }
}

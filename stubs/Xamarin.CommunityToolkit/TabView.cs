// Stand-in for the Xamarin.CommunityToolkit package: TabView and TabViewItem. The tab strip is
// real views (background, indicator, one tappable header label per item) above or below the
// items; only the selected item is visible and selecting another tab swaps it in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement
    {
        Top,
        Bottom
    }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public int NewPosition { get; set; }
    }

    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(TabView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((TabView)b).OnSelectedIndexChanged((int)n));

        readonly Grid root = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        readonly Grid strip = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        readonly Grid pages = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        readonly List<Label> headers = new List<Label>();
        double tabStripHeight = -1;
        double tabIndicatorHeight = -1;
        TabStripPlacement tabStripPlacement;
        View tabIndicatorView;
        View tabStripBackgroundView;

        public TabView()
        {
            TabItems = new ObservableCollection<TabViewItem>();
            TabItems.CollectionChanged += OnTabItemsChanged;
            root.Children.Add(strip);
            root.Children.Add(pages);
            Content = root;
            Arrange();
        }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<TabViewItem> TabItems { get; }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// TabStripHeight is a plain property here, and so are TabIndicatorHeight,
        /// TabStripPlacement, TabIndicatorView and TabStripBackgroundView. The toolkit's TabView
        /// backs these with bindable properties, so a XAML Binding can target them there but not in
        /// this stub. Only a literal value or a code assignment works, and each one rebuilds the
        /// strip through Arrange.
        /// </summary>
        public double TabStripHeight
        {
            get => tabStripHeight;
            set { tabStripHeight = value; Arrange(); }
        }

        public double TabIndicatorHeight
        {
            get => tabIndicatorHeight;
            set { tabIndicatorHeight = value; Arrange(); }
        }

        public TabStripPlacement TabStripPlacement
        {
            get => tabStripPlacement;
            set { tabStripPlacement = value; Arrange(); }
        }

        public View TabIndicatorView
        {
            get => tabIndicatorView;
            set { tabIndicatorView = value; Arrange(); }
        }

        public View TabStripBackgroundView
        {
            get => tabStripBackgroundView;
            set { tabStripBackgroundView = value; Arrange(); }
        }

        // No touch or animation here: these only keep what the XAML sets.
        public bool IsTabTransitionEnabled { get; set; } = true;

        public bool IsSwipeEnabled { get; set; } = true;

        void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (TabViewItem item in e.OldItems ?? Array.Empty<TabViewItem>())
                item.PropertyChanged -= OnTabItemPropertyChanged;
            foreach (TabViewItem item in e.NewItems ?? Array.Empty<TabViewItem>())
                item.PropertyChanged += OnTabItemPropertyChanged;
            Arrange();
        }

        void OnTabItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TabViewItem.TextColorProperty.PropertyName
                || e.PropertyName == TabViewItem.TextColorSelectedProperty.PropertyName)
                ShowSelection();
        }

        void OnSelectedIndexChanged(int position)
        {
            ShowSelection();
            if (position >= 0 && position < TabItems.Count)
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs { NewPosition = position });
        }

        /// <summary>
        /// Lays out the strip (row by placement, one column per item) and the item pages again.
        /// </summary>
        void Arrange()
        {
            var stripRow = tabStripPlacement == TabStripPlacement.Top ? 0 : 1;
            root.RowDefinitions.Clear();
            for (var row = 0; row < 2; row++)
            {
                root.RowDefinitions.Add(new RowDefinition
                {
                    Height = row != stripRow ? GridLength.Star : tabStripHeight >= 0 ? new GridLength(tabStripHeight) : GridLength.Auto
                });
            }
            Grid.SetRow(strip, stripRow);
            Grid.SetRow(pages, 1 - stripRow);

            strip.Children.Clear();
            strip.ColumnDefinitions.Clear();
            pages.Children.Clear();
            headers.Clear();
            var columns = Math.Max(TabItems.Count, 1);
            for (var column = 0; column < columns; column++)
                strip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            if (tabStripBackgroundView != null)
            {
                strip.Children.Add(tabStripBackgroundView, 0, 0);
                Grid.SetColumnSpan(tabStripBackgroundView, columns);
            }
            if (tabIndicatorView != null)
            {
                if (tabIndicatorHeight >= 0)
                    tabIndicatorView.HeightRequest = tabIndicatorHeight;
                tabIndicatorView.VerticalOptions = LayoutOptions.End;
                strip.Children.Add(tabIndicatorView, 0, 0);
            }
            for (var index = 0; index < TabItems.Count; index++)
            {
                var item = TabItems[index];
                var header = CreateHeader(item, index);
                headers.Add(header);
                strip.Children.Add(header, index, 0);
                pages.Children.Add(item);
            }
            ShowSelection();
        }

        Label CreateHeader(TabViewItem item, int index)
        {
            var header = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            header.SetBinding(Label.TextProperty, new Binding(nameof(TabViewItem.Text), source: item));
            header.SetBinding(Label.FontSizeProperty, new Binding(nameof(TabViewItem.FontSize), source: item));
            header.SetBinding(Label.FontFamilyProperty, new Binding(nameof(TabViewItem.FontFamily), source: item));
            header.SetBinding(Label.FontAttributesProperty, new Binding(nameof(TabViewItem.FontAttributes), source: item));
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => SelectedIndex = index;
            header.GestureRecognizers.Add(tap);
            return header;
        }

        /// <summary>
        /// Shows only the selected item, moves the indicator under its header and colours the
        /// headers.
        /// </summary>
        void ShowSelection()
        {
            var selected = SelectedIndex;
            if (tabIndicatorView != null)
            {
                tabIndicatorView.IsVisible = selected >= 0 && selected < TabItems.Count;
                Grid.SetColumn(tabIndicatorView, Math.Max(0, Math.Min(selected, TabItems.Count - 1)));
            }
            for (var index = 0; index < TabItems.Count; index++)
            {
                var item = TabItems[index];
                item.IsSelected = index == selected;
                item.IsVisible = index == selected;
                headers[index].TextColor = item.IsSelected && item.TextColorSelected != Color.Default
                    ? item.TextColorSelected
                    : item.TextColor;
            }
        }
    }

    /// <summary>
    /// One tab: its header text and styling, and the content shown while it is selected.
    /// </summary>
    public class TabViewItem : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), null);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabViewItem), Color.Default);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(TabViewItem), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TabViewItem), -1.0);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TabViewItem), null);

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(TabViewItem), FontAttributes.None);

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color TextColorSelected
        {
            get => (Color)GetValue(TextColorSelectedProperty);
            set => SetValue(TextColorSelectedProperty, value);
        }

        [Xamarin.Forms.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
    }
}

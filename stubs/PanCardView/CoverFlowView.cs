// Stand-in for the PanCardView package's CoverFlowView: a card carousel that shows the selected
// item's templated content. Swipe animation and the cover-flow depth effect are not drawn; the
// visual settings are kept as set.
using System.Collections;
using System.Collections.Specialized;
using PanCardView.Extensions;
using Xamarin.Forms;

namespace PanCardView
{
    /// <summary>
    /// The package's CoverFlowView derives from CarouselView, but this one is a plain ContentView,
    /// so it has none of the CardsView members and shows one card as its Content.
    /// </summary>
    public class CoverFlowView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CoverFlowView), null,
            propertyChanged: (b, o, n) => ((CoverFlowView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(CoverFlowView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CoverFlowView)b).OnSelectedItemChanged());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CoverFlowView), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CoverFlowView)b).OnSelectedIndexChanged());

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CoverFlowView), null,
            propertyChanged: (b, o, n) => ((CoverFlowView)b).OnItemTemplateChanged());

        public static readonly BindableProperty ItemsCountProperty = BindableProperty.Create(nameof(ItemsCount), typeof(int), typeof(CoverFlowView), 0);

        public static readonly BindableProperty IsCyclicalProperty = BindableProperty.Create(nameof(IsCyclical), typeof(bool), typeof(CoverFlowView), true);

        public static readonly BindableProperty IsAutoNavigatingAnimationEnabledProperty = BindableProperty.Create(nameof(IsAutoNavigatingAnimationEnabled), typeof(bool), typeof(CoverFlowView), true);

        public static readonly BindableProperty BackViewsDepthProperty = BindableProperty.Create(nameof(BackViewsDepth), typeof(int), typeof(CoverFlowView), 1);

        public static readonly BindableProperty PositionShiftValueProperty = BindableProperty.Create(nameof(PositionShiftValue), typeof(double), typeof(CoverFlowView), 0.0);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>Number of items in ItemsSource (read by IndicatorsControl).</summary>
        public int ItemsCount
        {
            get => (int)GetValue(ItemsCountProperty);
            private set => SetValue(ItemsCountProperty, value);
        }

        /// <summary>Whether moving past the last card wraps round to the first.</summary>
        public bool IsCyclical
        {
            get => (bool)GetValue(IsCyclicalProperty);
            set => SetValue(IsCyclicalProperty, value);
        }

        public bool IsAutoNavigatingAnimationEnabled
        {
            get => (bool)GetValue(IsAutoNavigatingAnimationEnabledProperty);
            set => SetValue(IsAutoNavigatingAnimationEnabledProperty, value);
        }

        public int BackViewsDepth
        {
            get => (int)GetValue(BackViewsDepthProperty);
            set => SetValue(BackViewsDepthProperty, value);
        }

        public double PositionShiftValue
        {
            get => (double)GetValue(PositionShiftValueProperty);
            set => SetValue(PositionShiftValueProperty, value);
        }

        private bool syncing;

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldObservable) oldObservable.CollectionChanged -= OnItemsChanged;
            if (newItems is INotifyCollectionChanged newObservable) newObservable.CollectionChanged += OnItemsChanged;
            OnItemsChanged(this, null);
        }

        // Keeps the selected item when it is still there, else falls back to the card at the same
        // position (or the last one), and to none when the source is empty.
        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = ItemsSource;
            ItemsCount = items.Count();

            var index = items.FindIndex(SelectedItem);
            if (index < 0 && ItemsCount > 0)
            {
                index = SelectedIndex < 0 ? 0 : System.Math.Min(SelectedIndex, ItemsCount - 1);
            }
            Select(index < 0 ? -1 : index);
        }

        private void OnSelectedItemChanged()
        {
            if (syncing) return;
            var index = ItemsSource.FindIndex(SelectedItem);
            if (index < 0 && SelectedItem != null)
            {
                // Not (yet) among the items: shown as it is, with no position.
                syncing = true;
                SelectedIndex = -1;
                syncing = false;
                ShowSelected();
                return;
            }
            Select(index);
        }

        private void OnItemTemplateChanged()
        {
            shownItem = null;
            ShowSelected();
        }

        private void OnSelectedIndexChanged()
        {
            if (syncing) return;
            var index = SelectedIndex;
            if (ItemsCount > 0 && IsCyclical)
            {
                index = ((index % ItemsCount) + ItemsCount) % ItemsCount;
            }
            else if (index >= ItemsCount)
            {
                index = ItemsCount - 1;
            }
            Select(index);
        }

        private void Select(int index)
        {
            syncing = true;
            try
            {
                SelectedIndex = index;
                SelectedItem = ItemsSource.FindValue(index);
            }
            finally
            {
                syncing = false;
            }
            ShowSelected();
        }

        private object shownItem;

        private void ShowSelected()
        {
            var item = SelectedItem;
            if (item == null)
            {
                shownItem = null;
                Content = null;
                return;
            }
            if (Content != null && ReferenceEquals(item, shownItem)) return;

            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var view = template?.CreateContent() as View ?? new Label { Text = item.ToString() };
            view.BindingContext = item;
            shownItem = item;
            Content = view;
        }
    }
}

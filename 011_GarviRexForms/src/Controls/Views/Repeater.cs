/*
 * Keeps its children in step with a source by clearing and recreating every child view on each
 * change: a new ItemsSource, ItemTemplate, SpacerTemplate or SpacerType, or any CollectionChanged
 * raised by an observable source. OnItemsSourceChanged moves the CollectionChanged subscription
 * from the old source to the new one before populating, so only the current source can trigger a
 * rebuild. Item views get their item as BindingContext, while spacers get none set.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// A StackLayout that shows one ItemTemplate view per item of ItemsSource, with SpacerTemplate
    /// views where SpacerType asks for them (before the first item, between items, after the
    /// last). It rebuilds when the source is replaced or raises CollectionChanged.
    /// </summary>
    public class Repeater : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(Repeater), null,
            propertyChanged: (bindable, oldValue, newValue) => ((Repeater)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(Repeater), null,
            propertyChanged: (bindable, oldValue, newValue) => ((Repeater)bindable).Populate());

        public static readonly BindableProperty SpacerTemplateProperty = BindableProperty.Create(nameof(SpacerTemplate), typeof(DataTemplate), typeof(Repeater), null,
            propertyChanged: (bindable, oldValue, newValue) => ((Repeater)bindable).Populate());

        public static readonly BindableProperty SpacerTypeProperty = BindableProperty.Create(nameof(SpacerType), typeof(RepeaterSpacerType), typeof(Repeater), RepeaterSpacerType.None,
            propertyChanged: (bindable, oldValue, newValue) => ((Repeater)bindable).Populate());

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate SpacerTemplate
        {
            get => (DataTemplate)GetValue(SpacerTemplateProperty);
            set => SetValue(SpacerTemplateProperty, value);
        }

        public RepeaterSpacerType SpacerType
        {
            get => (RepeaterSpacerType)GetValue(SpacerTypeProperty);
            set => SetValue(SpacerTypeProperty, value);
        }

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Unsubscribing stops a replaced source from rebuilding this layout. It also stops the
            // old collection from keeping the Repeater alive through the handler.
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnCollectionChanged;
            }

            Populate();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Populate();
        }

        void Populate()
        {
            // All children are removed first, so a null source or a null template leaves the
            // layout empty rather than showing stale views.
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            var first = true;
            foreach (var item in ItemsSource)
            {
                // Example with Top and Inner set and three items: spacer, item, spacer, item,
                // spacer, item. Setting Bottom as well adds one more spacer after the last item.
                if (first ? SpacerType.HasFlag(RepeaterSpacerType.Top) : SpacerType.HasFlag(RepeaterSpacerType.Inner))
                {
                    AddSpacer();
                }

                Children.Add(CreateView(ItemTemplate, item));
                first = false;
            }

            // If first is still true, the loop never ran. An empty source therefore gets no
            // spacers at all, not even Top or Bottom.
            if (!first && SpacerType.HasFlag(RepeaterSpacerType.Bottom))
            {
                AddSpacer();
            }
        }

        void AddSpacer()
        {
            // A spacer that SpacerType asks for is skipped when no SpacerTemplate is set.
            if (SpacerTemplate != null)
            {
                Children.Add(CreateView(SpacerTemplate, null));
            }
        }

        View CreateView(DataTemplate template, object item)
        {
            // A selector picks the template for each item.
            if (template is DataTemplateSelector selector)
            {
                // The selector receives the item and this Repeater as its container. For spacers
                // the item is null.
                template = selector.SelectTemplate(item, this);
            }

            var content = template.CreateContent();
            // A template may produce a ViewCell, in which case its inner View is used. Any other
            // content must itself be a View, or the cast throws.
            var view = content is ViewCell cell ? cell.View : (View)content;
            // Spacers pass null, so they keep the BindingContext they inherit from this layout.
            if (item != null)
            {
                view.BindingContext = item;
            }

            return view;
        }
    }
}

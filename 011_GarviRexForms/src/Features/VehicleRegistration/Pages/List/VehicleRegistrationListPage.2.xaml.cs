/*
 * Builds the page in code as three tabs: Added, Ineligible and Removed. Each tab holds a
 * pull-to-refresh list bound to its own collection and empty flag. All three share RefreshCommand
 * and IsRefreshing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using GarviRex.Forms.Controls.Redesign.Views;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    public partial class VehicleRegistrationListPage : GarviRex.Forms.Features.Shared.BasePage
    {
        private void InitializeComponent()
        {
            slidingTabView = new SlidingTabView();

            var stylesDictionary = new ResourceDictionary();
            stylesDictionary.SetAndLoadSource(
                new Uri("/Resource/StylesNew.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute),
                "Resource/StylesNew.xaml",
                typeof(VehicleRegistrationListPage).GetTypeInfo().Assembly,
                null);

            Title = "Vehicle Registrations";
            BackgroundColor = (Color)GetStaticResource("Colors.DesignSystem.White");
            AutomationId = "vehicleRegistrationListPage";
            Resources.Add(stylesDictionary);

            var semiBoldLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("Label.P1")
            };
            semiBoldLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            semiBoldLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "PoppinsMedium" });
            semiBoldLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("Colors.DesignSystem.Black") });
            Resources.Add("Label.P1.SemiBold", semiBoldLabelStyle);

            var cardRadius = new OnPlatform<double>();
            cardRadius.iOS = 4d;
            cardRadius.Android = 4d;
            Resources.Add("Card.Radius", cardRadius);

            var menuToolbarItem = new ToolbarItem();
            menuToolbarItem.SetBinding(MenuItem.CommandProperty, new Binding("OpenMenuCommand"));
            menuToolbarItem.IconImageSource = "tabSettings.png";
            ToolbarItems.Add(menuToolbarItem);

            // Added tab
            var addedTab = new TabViewItem { Text = "Added" };
            addedTab.Style = (Style)GetStaticResource("TabViewItem");
            var addedGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 0 }
                }
            };
            var addedRefreshView = new RefreshView();
            Grid.SetRow(addedRefreshView, 0);
            addedRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            addedRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));

            var addedCollection = new CollectionView
            {
                Margin = new Thickness(0, 50, 0, 0),
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems
            };
            addedCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("AddedVehicleRegistrations"));
            addedCollection.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            var addedItemTemplate = new DataTemplate();
            var addedTemplateLoader = new jh
            {
                parentValues = new object[] { addedItemTemplate, addedCollection, addedRefreshView, addedGrid, addedTab, slidingTabView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)addedItemTemplate).LoadTemplate = addedTemplateLoader.LoadDataTemplate;
            addedCollection.ItemTemplate = addedItemTemplate;

            var addedHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var addedHeaderLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                FontSize = 10d,
                Text = "Pull down to refresh",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            addedHeaderLabel.Style = (Style)GetStaticResource("Label.P1");
            addedHeader.Children.Add(addedHeaderLabel);
            addedCollection.Header = addedHeader;

            var addedEmptyView = new ContentView();
            var addedEmptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var noVehiclesLabel = new Label();
            noVehiclesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAddedEmpty"));
            noVehiclesLabel.Margin = new Thickness(10, 25, 10, 10);
            noVehiclesLabel.FontAttributes = FontAttributes.Bold;
            noVehiclesLabel.FontSize = 18d;
            noVehiclesLabel.HorizontalOptions = LayoutOptions.Fill;
            noVehiclesLabel.HorizontalTextAlignment = TextAlignment.Center;
            noVehiclesLabel.SetBinding(Label.TextProperty, new Binding("NoVehiclesText"));
            addedEmptyLayout.Children.Add(noVehiclesLabel);

            var searchLinkLabel = new Label();
            searchLinkLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAddedEmpty"));
            searchLinkLabel.FontSize = 16d;
            searchLinkLabel.Margin = new Thickness(10, 15, 10, 10);
            searchLinkLabel.HorizontalTextAlignment = TextAlignment.Center;
            searchLinkLabel.Text = "Press here to search for your vehicle registrations.";
            searchLinkLabel.TextColor = (Color)GetStaticResource("Colors.Blue");
            var searchLinkTap = new TapGestureRecognizer();
            searchLinkTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("LinkCommand"));
            searchLinkLabel.GestureRecognizers.Add(searchLinkTap);
            addedEmptyLayout.Children.Add(searchLinkLabel);
            addedEmptyView.Content = addedEmptyLayout;
            addedCollection.EmptyView = addedEmptyView;

            addedRefreshView.Content = addedCollection;
            addedGrid.Children.Add(addedRefreshView);
            addedTab.Content = addedGrid;
            slidingTabView.TabItems.Add(addedTab);

            // Ineligible tab
            var ineligibleTab = new TabViewItem { Text = "Ineligible" };
            ineligibleTab.Style = (Style)GetStaticResource("TabViewItem");
            var ineligibleGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 0 }
                }
            };
            var ineligibleRefreshView = new RefreshView();
            Grid.SetRow(ineligibleRefreshView, 0);
            ineligibleRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            ineligibleRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));

            var ineligibleCollection = new CollectionView { Margin = new Thickness(0, 50, 0, 0) };
            ineligibleCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("IneligibleVehicleRegistrations"));
            ineligibleCollection.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            var ineligibleItemTemplate = new DataTemplate();
            var ineligibleTemplateLoader = new ji
            {
                parentValues = new object[] { ineligibleItemTemplate, ineligibleCollection, ineligibleRefreshView, ineligibleGrid, ineligibleTab, slidingTabView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)ineligibleItemTemplate).LoadTemplate = ineligibleTemplateLoader.LoadDataTemplate;
            ineligibleCollection.ItemTemplate = ineligibleItemTemplate;

            var ineligibleHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var ineligibleHeaderLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                FontSize = 10d,
                Text = "Pull down to refresh",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            ineligibleHeaderLabel.Style = (Style)GetStaticResource("Label.P1");
            ineligibleHeader.Children.Add(ineligibleHeaderLabel);
            ineligibleCollection.Header = ineligibleHeader;

            var ineligibleEmptyView = new ContentView();
            var ineligibleEmptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var noIneligibleLabel = new Label();
            noIneligibleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsIneligibleEmpty"));
            noIneligibleLabel.Margin = new Thickness(10, 25, 10, 10);
            noIneligibleLabel.FontAttributes = FontAttributes.Bold;
            noIneligibleLabel.FontSize = 18d;
            noIneligibleLabel.HorizontalOptions = LayoutOptions.Fill;
            noIneligibleLabel.HorizontalTextAlignment = TextAlignment.Center;
            noIneligibleLabel.Text = "No ineligible vehicles found.";
            ineligibleEmptyLayout.Children.Add(noIneligibleLabel);
            ineligibleEmptyView.Content = ineligibleEmptyLayout;
            ineligibleCollection.EmptyView = ineligibleEmptyView;

            ineligibleRefreshView.Content = ineligibleCollection;
            ineligibleGrid.Children.Add(ineligibleRefreshView);
            ineligibleTab.Content = ineligibleGrid;
            slidingTabView.TabItems.Add(ineligibleTab);

            // Removed tab
            var removedTab = new TabViewItem { Text = "Removed" };
            removedTab.Style = (Style)GetStaticResource("TabViewItem");
            var removedGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 0 }
                }
            };
            var removedRefreshView = new RefreshView();
            Grid.SetRow(removedRefreshView, 0);
            removedRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            removedRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));

            var removedCollection = new CollectionView { Margin = new Thickness(0, 50, 0, 0) };
            removedCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("RemovedVehicleRegistrations"));
            removedCollection.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical);
            var removedItemTemplate = new DataTemplate();
            var removedTemplateLoader = new jj
            {
                parentValues = new object[] { removedItemTemplate, removedCollection, removedRefreshView, removedGrid, removedTab, slidingTabView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)removedItemTemplate).LoadTemplate = removedTemplateLoader.LoadDataTemplate;
            removedCollection.ItemTemplate = removedItemTemplate;

            var removedHeader = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var removedHeaderLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                FontSize = 10d,
                Text = "Pull down to refresh",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            removedHeaderLabel.Style = (Style)GetStaticResource("Label.P1");
            removedHeader.Children.Add(removedHeaderLabel);
            removedCollection.Header = removedHeader;

            var removedEmptyView = new ContentView();
            var removedEmptyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var noRemovedLabel = new Label();
            noRemovedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRemovedEmpty"));
            noRemovedLabel.Margin = new Thickness(10, 25, 10, 10);
            noRemovedLabel.FontAttributes = FontAttributes.Bold;
            noRemovedLabel.FontSize = 18d;
            noRemovedLabel.HorizontalOptions = LayoutOptions.Fill;
            noRemovedLabel.HorizontalTextAlignment = TextAlignment.Center;
            noRemovedLabel.Text = "No deleted registrations found.";
            removedEmptyLayout.Children.Add(noRemovedLabel);
            removedEmptyView.Content = removedEmptyLayout;
            removedCollection.EmptyView = removedEmptyView;

            removedRefreshView.Content = removedCollection;
            removedGrid.Children.Add(removedRefreshView);
            removedTab.Content = removedGrid;
            slidingTabView.TabItems.Add(removedTab);

            Content = slidingTabView;
        }

        /// <summary>
        /// Looks in page resources first, then application resources, so a page key overrides an
        /// app key of the same name. Throws if neither has the key.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}

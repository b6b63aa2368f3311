// Stands in for the Android screen and touch: what Xamarin.Forms' Android renderers would show of
// the app is written out as text (the page on top, any popup and dialog above it, with their visible
// labels, buttons, entries and switches, numbered; one that shows no text, an icon, by the command it
// runs), and typed commands touch those numbered items.
// Images the app makes (barcodes, drawn canvases) are written to files under the data folder's
// "screen" folder (one file per image view, kept up to date), so another host's camera can scan
// them; pictures from files show by their file name. Like the renderers, it lays the pages on top
// out at the screen's size and tells pages when they appear and disappear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace GarviRex.AndroidHost
{
    public sealed class Screen
    {
        /// <summary>One numbered item: what it shows and what a tap or typed text does to it.</summary>
        sealed class Item
        {
            public Action Tap;
            public Action<string> Type;
        }

        readonly List<Item> items = new List<Item>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly ConditionalWeakTable<VisualElement, ImageFile> imageFiles = new ConditionalWeakTable<VisualElement, ImageFile>();
        readonly ConditionalWeakTable<NavigationPage, object> popsLater = new ConditionalWeakTable<NavigationPage, object>();
        int imageCount;
        List<Page> shownPages = new List<Page>();
        string lastPrinted;

        /// <summary>The innermost page on top (under any popup).</summary>
        public Page CurrentPage => shownPages.LastOrDefault();

        /// <summary>
        /// Sends Disappearing to the pages no longer on top and Appearing to the pages now on top,
        /// as the renderers do when pages are attached and detached. Returns whether any changed.
        /// </summary>
        public bool UpdateShownPages()
        {
            var now = new List<Page>();
            var app = Application.Current;
            var root = app?.MainPage;
            if (root != null)
                root = root.Navigation.ModalStack.LastOrDefault() ?? root;
            for (var page = root; page != null; page = Inner(page))
            {
                now.Add(page);
                if (page is NavigationPage navigationPage)
                    PopLater(navigationPage);
            }
            if (now.SequenceEqual(shownPages))
                return false;
            var gone = shownPages.Where(p => !now.Contains(p)).Reverse().ToList();
            var come = now.Where(p => !shownPages.Contains(p)).ToList();
            shownPages = now;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in come)
                page.SendAppearing();
            return true;
        }

        /// <summary>
        /// As the Android renderer does, a pop ends on a later turn of the main loop, so navigation
        /// asked for meanwhile (through the leaving page's Navigation, say) goes on after it.
        /// </summary>
        void PopLater(NavigationPage page)
        {
            if (popsLater.TryGetValue(page, out _))
                return;
            popsLater.Add(page, null);
            ((INavigationPageController)page).PopRequested += (sender, args) =>
            {
                var popped = new TaskCompletionSource<bool>();
                MainLoop.Current.Post(() => popped.SetResult(true));
                args.Task = popped.Task;
            };
        }

        /// <summary>
        /// As Forms' Android platform does, the pages on top are told they disappear before a modal
        /// page is pushed over them, and a popped modal page once it is off the stack, before the
        /// push or pop returns; the pages then on top appear at the next idle.
        /// </summary>
        public void Follow(Application application)
        {
            application.ModalPushing += (sender, e) => SendDisappearing();
            application.ModalPopped += (sender, e) => SendDisappearing();
        }

        void SendDisappearing()
        {
            var gone = Enumerable.Reverse(shownPages).ToList();
            shownPages = new List<Page>();
            foreach (var page in gone)
                page.SendDisappearing();
        }

        static Page Inner(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage: return navigationPage.CurrentPage;
                case FlyoutPage flyoutPage: return flyoutPage.IsPresented ? flyoutPage.Flyout : flyoutPage.Detail;
                case TabbedPage tabbedPage: return tabbedPage.CurrentPage;
                case CarouselPage carouselPage: return carouselPage.CurrentPage;
                default: return null;
            }
        }

        /// <summary>Prints the screen when it differs from what was printed last.</summary>
        public void ShowIfChanged()
        {
            var text = Render();
            if (text == lastPrinted)
                return;
            lastPrinted = text;
            Console.Write(text);
            Console.Write("> ");
            Console.Out.Flush();
        }

        /// <summary>Prints the screen again.</summary>
        public void Show()
        {
            lastPrinted = null;
            ShowIfChanged();
        }

        public string Tap(int number)
        {
            var item = Find(number);
            if (item == null)
                return $"there is no item {number}";
            if (item.Tap == null)
                return $"item {number} does nothing when tapped";
            item.Tap();
            return null;
        }

        public string Type(int number, string text)
        {
            var item = Find(number);
            if (item == null)
                return $"there is no item {number}";
            if (item.Type == null)
                return $"item {number} takes no text";
            item.Type(text);
            return null;
        }

        Item Find(int number) => number >= 1 && number <= items.Count ? items[number - 1] : null;

        /// <summary>
        /// As the phone's layout pass does, the page on top (the main page or its top modal) and
        /// each popup are laid out at the screen's size (App.ScreenWidth x App.ScreenHeight). Their
        /// elements are made platform-enabled first, as their renderers make them, without which
        /// Forms lays nothing out; when some are new (a page pushed, a view added), the layouts are
        /// laid out again from the page down.
        /// </summary>
        void LayOut(IEnumerable<Page> pages)
        {
            var bounds = new Rectangle(0, 0, GarviRex.Forms.Configuration.App.ScreenWidth, GarviRex.Forms.Configuration.App.ScreenHeight);
            foreach (var page in pages)
            {
                var elements = page.Descendants().Prepend(page).OfType<VisualElement>().ToList();
                var added = elements.Where(element => !element.IsPlatformEnabled).ToList();
                added.ForEach(element => element.IsPlatformEnabled = true);
                page.Layout(bounds);
                if (added.Count > 0)
                {
                    foreach (var element in elements)
                    {
                        (element as Page)?.ForceLayout();
                        (element as Layout)?.ForceLayout();
                    }
                }
            }
        }

        string Render()
        {
            items.Clear();
            var sb = new StringBuilder();
            sb.AppendLine(new string('-', 60));
            var popups = PopupNavigation.Instance.PopupStack;
            LayOut(shownPages.Take(1).Concat(popups));
            var dialog = PendingDialog.Current;
            var onTop = popups.Count == 0 && dialog == null;

            // The page chain: tabs and titles of the containers, then the innermost page.
            foreach (var page in shownPages)
            {
                if (page is TabbedPage tabbedPage)
                {
                    var tabs = new StringBuilder("tabs:");
                    foreach (var child in tabbedPage.Children)
                    {
                        var title = child.Title ?? (child as NavigationPage)?.CurrentPage?.Title ?? child.GetType().Name;
                        if (onTop)
                        {
                            var tab = child;
                            tabs.Append($"  {Add(new Item { Tap = () => tabbedPage.CurrentPage = tab })}.");
                        }
                        tabs.Append(child == tabbedPage.CurrentPage ? $"[{title}]" : $" {title} ");
                    }
                    sb.AppendLine(tabs.ToString());
                }
            }
            var current = CurrentPage;
            if (current == null)
            {
                sb.AppendLine("(no page)");
            }
            else
            {
                sb.AppendLine($"PAGE {current.Title} ({current.GetType().Name})".Replace("PAGE  (", "PAGE ("));
                if (onTop)
                {
                    Toolbar(sb, current);
                    Walk(sb, current, 1);
                }
            }

            for (var index = 0; index < popups.Count; index++)
            {
                var popup = popups[index];
                sb.AppendLine($"POPUP {popup.Title} ({popup.GetType().Name})".Replace("POPUP  (", "POPUP ("));
                if (dialog == null && index == popups.Count - 1)
                    Walk(sb, popup, 1);
            }

            if (dialog != null)
            {
                sb.AppendLine($"DIALOG {dialog.Title}");
                if (!string.IsNullOrEmpty(dialog.Message))
                    sb.AppendLine("     " + Oneline(dialog.Message));
                for (var index = 0; index < dialog.Buttons.Count; index++)
                {
                    var answer = index;
                    var shown = dialog;
                    Line(sb, 1, "button", dialog.Buttons[index], new Item { Tap = () => shown.Answer(answer) });
                }
            }

            if (PendingDialog.LoadingText != null)
                sb.AppendLine($"(loading: {PendingDialog.LoadingText})");
            return sb.ToString();
        }

        int Add(Item item)
        {
            items.Add(item);
            return items.Count;
        }

        void Line(StringBuilder sb, int depth, string kind, string text, Item item)
        {
            var number = Add(item);
            sb.Append(number.ToString().PadLeft(3)).Append(' ').Append(new string(' ', (depth - 1) * 2));
            sb.Append('[').Append(kind).Append("] ").AppendLine(text);
        }

        void Toolbar(StringBuilder sb, Page page)
        {
            // A page's toolbar items and title view show in the navigation bar of its NavigationPage,
            // and on a page that is not the root, the up arrow, whose tap pops the page without asking
            // its OnBackButtonPressed, as Forms' NavigationPageRenderer does.
            if (page.Parent is NavigationPage navigation && navigation.RootPage != page && NavigationPage.GetHasNavigationBar(page) && NavigationPage.GetHasBackButton(page))
                Line(sb, 1, "toolbar", "(Navigate up)", new Item { Tap = () => navigation.PopAsync() });
            foreach (var toolbarItem in page.ToolbarItems)
            {
                var menuItem = toolbarItem;
                Line(sb, 1, "toolbar", Named(menuItem.Text ?? "", menuItem, menuItem.Command, "(icon)"), new Item { Tap = () => ((IMenuItemController)menuItem).Activate() });
            }
            if (page.Parent is NavigationPage && NavigationPage.GetHasNavigationBar(page) && NavigationPage.GetTitleView(page) is View titleView)
                Walk(sb, titleView, 1);
        }

        void Walk(StringBuilder sb, Element element, int depth, bool textsShown = false)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;

            var tap = element is View view ? TapOf(view) : null;
            switch (element)
            {
                case Label label:
                    var text = LabelText(label);
                    if ((!string.IsNullOrWhiteSpace(text) && !textsShown) || tap != null)
                        Line(sb, depth, tap != null ? "label, tap" : "label", Named(Oneline(text), label, TapCommand(label)), new Item { Tap = tap });
                    if (label.FormattedText != null)
                    {
                        foreach (var span in label.FormattedText.Spans)
                        {
                            var spanTap = span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                            if (spanTap != null)
                                Line(sb, depth + 1, "link", Oneline(span.Text), new Item { Tap = () => spanTap.SendTapped(label) });
                        }
                    }
                    return;
                case Button button:
                    Line(sb, depth, "button", Named(Oneline(button.Text), button, button.Command) + Disabled(button), new Item { Tap = () => { if (button.IsEnabled) { button.SendPressed(); button.SendReleased(); button.SendClicked(); } } });
                    return;
                case ImageButton imageButton:
                    Line(sb, depth, "image button", Named(Name(imageButton), imageButton, imageButton.Command, "(image)") + Disabled(imageButton), new Item { Tap = () => { if (imageButton.IsEnabled) { imageButton.SendPressed(); imageButton.SendReleased(); imageButton.SendClicked(); } } });
                    return;
                case SearchBar searchBar:
                    Line(sb, depth, "search", Shown(searchBar.Text, searchBar.Placeholder, false), new Item
                    {
                        Type = value => searchBar.Text = value,
                        Tap = () => searchBar.OnSearchButtonPressed()
                    });
                    return;
                case Entry entry:
                    Line(sb, depth, "entry", Shown(entry.Text, entry.Placeholder, entry.IsPassword) + Disabled(entry), new Item { Type = value => { if (entry.IsEnabled && !entry.IsReadOnly) entry.Text = value; }, Tap = tap });
                    return;
                case Editor editor:
                    Line(sb, depth, "entry", Shown(editor.Text, editor.Placeholder, false) + Disabled(editor), new Item { Type = value => { if (editor.IsEnabled && !editor.IsReadOnly) editor.Text = value; } });
                    return;
                case Switch toggle:
                    Line(sb, depth, "switch", (toggle.IsToggled ? "on" : "off") + Disabled(toggle), new Item { Tap = () => { if (toggle.IsEnabled) toggle.IsToggled = !toggle.IsToggled; } });
                    return;
                case CheckBox checkBox:
                    Line(sb, depth, "checkbox", (checkBox.IsChecked ? "checked" : "unchecked") + Disabled(checkBox), new Item { Tap = () => { if (checkBox.IsEnabled) checkBox.IsChecked = !checkBox.IsChecked; } });
                    return;
                case RadioButton radioButton:
                    Line(sb, depth, "radio", $"{radioButton.Content} {(radioButton.IsChecked ? "(selected)" : "")}".TrimEnd(), new Item { Tap = () => radioButton.IsChecked = true });
                    return;
                case Picker picker:
                    var options = picker.Items.Select((option, index) => $"{index + 1}={option}");
                    Line(sb, depth, "picker", $"{picker.Title}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "(none)")}  options: {string.Join(", ", options)}",
                        new Item { Type = value => Pick(picker, PickerIndex(picker, value)) });
                    return;
                case DatePicker datePicker:
                    Line(sb, depth, "date", datePicker.Date.ToString(datePicker.Format ?? "d"), new Item { Type = value => datePicker.Date = DateTime.Parse(value) });
                    return;
                case Image image when image.Source is StreamImageSource streamSource:
                    Line(sb, depth, "image", SaveImage(image, streamSource), new Item { Tap = tap });
                    return;
                case Image image when image.Source is FileImageSource fileSource:
                    // a picture from a file or the app's resources, by its file name
                    Line(sb, depth, "image", fileSource.File, new Item { Tap = tap });
                    return;
                case GarviRex.Forms.Features.Pin.PinButton pinButton:
                    // Drawn by the Android head's PinButtonViewRenderer, which runs the key's command on a tap.
                    Line(sb, depth, "button", Oneline(pinButton.Text), new Item
                    {
                        Tap = () =>
                        {
                            if (pinButton.Command?.CanExecute(pinButton.CommandParameter) == true)
                                pinButton.Command.Execute(pinButton.CommandParameter);
                        }
                    });
                    return;
                case SKCanvasView canvas:
                    Line(sb, depth, "image", SaveCanvas(canvas), new Item { Tap = tap });
                    return;
                case WebView webView:
                    // Its URL; a tap loads the page, whose text and links show below it.
                    var web = WebViewRenderer.Of(webView);
                    Line(sb, depth, "web", web.Shown ?? "(no page)", new Item { Tap = web.Load });
                    if (!string.IsNullOrEmpty(web.Text))
                        Line(sb, depth + 1, "label", web.Text, new Item());
                    foreach (var (url, linkText) in web.Links)
                        Line(sb, depth + 1, "link", linkText, new Item { Tap = () => web.Navigate(url) });
                    return;
                case StackLayout row when row.Children.Count > 0 && row.Children.All(child => child is Image { Source: FileImageSource }):
                    // A row of pictures from the app's resources (the PIN's circles, say), by name.
                    sb.Append(new string(' ', 4 + (depth - 1) * 2)).Append("[images] ")
                        .AppendLine(string.Join(" ", row.Children.Select(child => ((FileImageSource)((Image)child).Source).File)));
                    return;
                case ListView listView:
                    ListViewItems(sb, listView, depth);
                    return;
                case TableView tableView:
                    TableViewRows(sb, tableView, depth);
                    return;
                case ItemsView itemsView:
                    ItemsViewItems(sb, itemsView, depth);
                    return;
            }

            if (tap != null)
            {
                Line(sb, depth, "tap", Heading(element), new Item { Tap = tap });
                depth++;
                textsShown = true;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is Page)
                    continue;
                Walk(sb, child, depth, textsShown);
            }
        }

        void ListViewItems(StringBuilder sb, ListView listView, int depth)
        {
            if (listView.Header is View header)
                Walk(sb, header, depth);
            var templated = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            if (listView.IsGroupingEnabled)
            {
                for (var group = 0; group < templated.Count; group++)
                {
                    Cell(sb, templated[group], depth, null);
                    var groupItems = templated.GetGroup(group);
                    for (var index = 0; index < groupItems.Count; index++)
                    {
                        var (g, i) = (group, index);
                        var cell = groupItems[index];
                        Cell(sb, cell, depth + 1, () => listView.NotifyRowTapped(g, i, cell));
                    }
                }
            }
            else
            {
                for (var index = 0; index < templated.Count; index++)
                {
                    var i = index;
                    var cell = templated[index];
                    Cell(sb, cell, depth, () => listView.NotifyRowTapped(i, cell));
                }
            }
            if (listView.Footer is View footer)
                Walk(sb, footer, depth);
        }

        /// <summary>A table's sections and rows; a tap selects the row, as the table's renderer does.</summary>
        void TableViewRows(StringBuilder sb, TableView tableView, int depth)
        {
            var model = ((ITableViewController)tableView).Model;
            for (var section = 0; section < model.GetSectionCount(); section++)
            {
                var title = model.GetSectionTitle(section);
                if (!string.IsNullOrWhiteSpace(title))
                    Line(sb, depth, "label", Oneline(title), new Item());
                for (var row = 0; row < model.GetRowCount(section); row++)
                {
                    var (s, r) = (section, row);
                    Cell(sb, model.GetCell(section, row), depth, () => model.RowSelected(s, r));
                }
            }
        }

        void Cell(StringBuilder sb, Cell cell, int depth, Action tap)
        {
            switch (cell)
            {
                case ViewCell viewCell when viewCell.View != null:
                    if (!viewCell.View.IsVisible)
                        return;
                    Line(sb, depth, "item", Heading(viewCell.View), new Item { Tap = tap });
                    Walk(sb, viewCell.View, depth + 1, true);
                    break;
                case TextCell textCell:
                    Line(sb, depth, "item", Oneline($"{textCell.Text} {textCell.Detail}".Trim()), new Item { Tap = tap });
                    break;
                case SwitchCell switchCell:
                    Line(sb, depth, "switch", $"{switchCell.Text}: {(switchCell.On ? "on" : "off")}", new Item { Tap = () => switchCell.On = !switchCell.On });
                    break;
                case EntryCell entryCell:
                    Line(sb, depth, "entry", $"{entryCell.Label}: {Shown(entryCell.Text, entryCell.Placeholder, false)}", new Item { Type = value => entryCell.Text = value });
                    break;
            }
        }

        /// <summary>
        /// CollectionView and CarouselView items, made from the item template as their renderers
        /// make them, and kept for as long as the item is in the list.
        /// </summary>
        void ItemsViewItems(StringBuilder sb, ItemsView itemsView, int depth)
        {
            var source = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var views = itemView(itemsView);
            foreach (var stale in views.Keys.Where(key => !source.Contains(key)).ToList())
                views.Remove(stale);

            if (source.Count == 0)
            {
                switch (itemsView.EmptyView)
                {
                    case View emptyView:
                        // As the renderer does, the empty view binds to what the list binds to.
                        if (emptyView.BindingContext != itemsView.BindingContext)
                            BindableObject.SetInheritedBindingContext(emptyView, itemsView.BindingContext);
                        Walk(sb, emptyView, depth);
                        break;
                    case string emptyText:
                        Line(sb, depth, "label", Oneline(emptyText), new Item());
                        break;
                }
                return;
            }

            foreach (var item in source)
            {
                if (!views.TryGetValue(item, out var view))
                {
                    var template = itemsView.ItemTemplate is DataTemplateSelector selector
                        ? selector.SelectTemplate(item, itemsView)
                        : itemsView.ItemTemplate;
                    var content = template?.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    view.Parent = itemsView;
                    views[item] = view;
                }
                // A carousel that takes no swipes shows only its current item.
                if (!view.IsVisible || (itemsView is CarouselView { IsSwipeEnabled: false } fixedCarousel && fixedCarousel.CurrentItem != item))
                    continue;
                Action tap = null;
                if (itemsView is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    tap = () => selectable.SelectedItem = item;
                else if (itemsView is CarouselView carousel)
                    tap = () => carousel.CurrentItem = item;
                else
                    tap = TapOf(view); // a touch on the item lands on its view
                Line(sb, depth, "item", Heading(view), new Item { Tap = tap });
                Walk(sb, view, depth + 1, true);
            }
        }

        Dictionary<object, View> itemView(ItemsView itemsView) =>
            itemViews.GetValue(itemsView, _ => new Dictionary<object, View>(ReferenceEqualityComparer.Instance));

        /// <summary>An image made in memory (a barcode, say), as its view's file.</summary>
        string SaveImage(Image view, StreamImageSource source)
        {
            var shown = imageFiles.GetValue(view, _ => new ImageFile());
            if (shown.Source != source)
            {
                using var stream = source.Stream(CancellationToken.None).GetAwaiter().GetResult();
                using var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                shown.Source = source;
                Write(shown, bytes.ToArray());
            }
            return shown.Path;
        }

        /// <summary>
        /// A canvas drawn as the platform draws it (SKCanvasView paints at its size in pixels, or 300
        /// when it has none), as its view's PNG file, with a white border: a camera pointed at the
        /// screen sees the page around the view (a code drawn to the canvas's edges has its quiet zone).
        /// </summary>
        string SaveCanvas(SKCanvasView canvas)
        {
            const int border = 24;
            canvas.InvalidateSurface();
            // the view's white background shows through where the canvas is not painted
            using var surface = SKSurface.Create(new SKImageInfo(canvas.LastImage.Width + 2 * border, canvas.LastImage.Height + 2 * border));
            surface.Canvas.Clear(SKColors.White);
            surface.Canvas.DrawImage(canvas.LastImage, border, border);
            using var image = surface.Snapshot();
            using var png = image.Encode(SKEncodedImageFormat.Png, 100);
            var shown = imageFiles.GetValue(canvas, _ => new ImageFile());
            Write(shown, png.ToArray());
            return shown.Path;
        }

        /// <summary>
        /// Each image view has one file (screen/image-N.png under the data folder), rewritten
        /// whole when what it shows changes.
        /// </summary>
        void Write(ImageFile shown, byte[] bytes)
        {
            var hash = SHA256.HashData(bytes);
            if (shown.Path == null)
            {
                var folder = Path.Combine(Xamarin.Essentials.Platform.DataFolder, "screen");
                Directory.CreateDirectory(folder);
                shown.Path = Path.Combine(folder, $"image-{++imageCount}.png");
            }
            else if (shown.Hash != null && hash.AsSpan().SequenceEqual(shown.Hash))
            {
                return;
            }
            var temporary = shown.Path + ".tmp";
            File.WriteAllBytes(temporary, bytes);
            File.Move(temporary, shown.Path, true);
            shown.Hash = hash;
        }

        sealed class ImageFile
        {
            public string Path;
            public byte[] Hash;
            public ImageSource Source;
        }

        /// <summary>The tap of a view's tap gesture recognizers, or null when it has none.</summary>
        static Action TapOf(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0)
                return null;
            var singles = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            var chosen = singles.Count > 0 ? singles : taps;
            return () =>
            {
                if (!view.IsEnabled)
                    return;
                foreach (var recognizer in chosen)
                    recognizer.SendTapped(view);
            };
        }

        /// <summary>
        /// As the picker's renderer does: a tap focuses it and opens its list, the pick sets the
        /// selected index, and the list's closing unfocuses it.
        /// </summary>
        static void Pick(Picker picker, int index)
        {
            ((IElementController)picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            picker.SelectedIndex = index;
            ((IElementController)picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        static int PickerIndex(Picker picker, string value)
        {
            var byText = picker.Items.IndexOf(value);
            if (byText >= 0)
                return byText;
            if (int.TryParse(value, out var number) && number >= 1 && number <= picker.Items.Count)
                return number - 1;
            throw new ArgumentException($"\"{value}\" is not one of the picker's options");
        }

        static string LabelText(Label label) =>
            label.FormattedText != null
                ? string.Concat(label.FormattedText.Spans.Select(span => span.Text))
                : label.TextType == TextType.Html
                    // as Android's TextView shows HTML: line breaks kept, tags dropped
                    ? WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(label.Text ?? "", @"<br\s*/?>", "\n"), "<[^>]*>", ""))
                    : label.Text;

        /// <summary>A container's one-line heading: its texts, else what it is.</summary>
        static string Heading(Element element)
        {
            var summary = Summary(element);
            if (summary.Length > 0)
                return summary;
            var id = (element as VisualElement)?.AutomationId;
            var command = element is View view ? Named("", view, TapCommand(view)).Trim('(', ')') : "";
            return $"({element.GetType().Name}{(string.IsNullOrEmpty(id) ? "" : " " + id)}{(command.Length > 0 ? " " + command : "")})";
        }

        /// <summary>The texts a container shows.</summary>
        static string Summary(Element element)
        {
            var texts = new List<string>();
            Collect(element, texts);
            return string.Join(" | ", texts.Select(Oneline).Where(text => text.Length > 0));
        }

        static void Collect(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label when !string.IsNullOrWhiteSpace(LabelText(label)):
                    texts.Add(LabelText(label));
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Collect(child, texts);
        }

        static string Shown(string text, string placeholder, bool password)
        {
            if (string.IsNullOrEmpty(text))
                return $"({placeholder ?? ""})";
            return password ? new string('*', text.Length) : Oneline(text);
        }

        static string Name(VisualElement element) => element.AutomationId ?? element.StyleId ?? "";

        /// <summary>
        /// What a view shows, or when it shows no text (an icon, or an icon font's glyph from
        /// Unicode's private use area), the name of the view model's command it runs, as a screen
        /// reader names an icon by its description: "(ShareCommand)".
        /// </summary>
        static string Named(string shown, BindableObject element, ICommand command, string unnamed = "")
        {
            if (shown.Any(c => c < '\uE000' || c > '\uF8FF'))
                return shown;
            var context = element.BindingContext;
            var property = command == null || context == null ? null : context.GetType().GetProperties()
                .FirstOrDefault(p => typeof(ICommand).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.GetValue(context) == command);
            return property != null ? $"({property.Name})" : shown.Length > 0 ? shown : unnamed;
        }

        static ICommand TapCommand(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault()?.Command;

        static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        static string Oneline(string text) => (text ?? "").Replace("\r", "").Replace("\n", " / ").Trim();
    }
}

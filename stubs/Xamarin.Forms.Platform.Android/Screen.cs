// The text screen that stands in for Android's display. It prints the page on top (a popup or
// modal page, else the flyout menu when presented, else the detail's current page): its title,
// title view, toolbar and tabs, then every visible element in order. Every element a user can act
// on gets a number [N]. Open dialogs and the loading line are printed after the page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    // A command's value that does not fit the element; the host reports it as a note.
    internal sealed class UserInputException : Exception
    {
        public UserInputException(string message) : base(message)
        {
        }
    }

    // Something on the screen that a command can act on.
    internal sealed class UiAction
    {
        public int Number;
        public object Target;
        public string Kind;
        public string Text;
        public Action Tap;
        public Action<string> Type;
        public Action<string> Set;
    }

    internal sealed class Screen
    {
        readonly Platform platform;
        readonly List<string> lines = new List<string>();
        public readonly List<UiAction> Actions = new List<UiAction>();
        // The pages attached to the window (they have appeared).
        public readonly List<Page> Visible = new List<Page>();
        public bool Changed;
        // Prints each label's font size and each image's height after it (show sizes).
        public bool Sizes;
        public string Text;
        int indent;
        int noInput;

        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public Screen(Platform platform)
        {
            this.platform = platform;
        }

        public void Build()
        {
            var application = platform.Application;
            Page main = application.MainPage;
            var modals = application.NavigationProxy.ModalStack;

            // A popup leaves the page under it on the window; any other modal page covers it.
            bool covered = false;
            for (int i = modals.Count - 1; i >= 0 && !covered; i--)
            {
                AddAttached(modals[i]);
                covered = !IsPopup(modals[i]);
            }
            if (!covered && main != null)
                AddAttached(main);

            Page top = main;
            string how = null;
            if (modals.Count > 0)
            {
                top = modals[modals.Count - 1];
                how = IsPopup(top) ? "popup" : "modal";
            }
            else if (main is FlyoutPage flyoutPage && flyoutPage.IsPresented && flyoutPage.Flyout != null)
            {
                top = flyoutPage.Flyout;
                how = "menu";
            }

            if (top == null)
                Line("page: (none)");
            else
                DrawPage(top, how);
            DrawOverlays();
            Text = string.Join("\n", lines);
        }

        static bool IsPopup(Page page)
        {
            for (Type type = page.GetType(); type != null; type = type.BaseType)
                if (type.FullName == "Rg.Plugins.Popup.Pages.PopupPage")
                    return true;
            return false;
        }

        void AddAttached(Page page)
        {
            if (page == null || Visible.Contains(page))
                return;
            Visible.Add(page);
            switch (page)
            {
                case FlyoutPage flyoutPage:
                    AddAttached(flyoutPage.Flyout);
                    AddAttached(flyoutPage.Detail);
                    break;
                case IPageContainer<Page> container:
                    AddAttached(container.CurrentPage);
                    break;
            }
        }

        // ---- output

        void Line(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            foreach (var part in text.Replace("\r\n", "\n").Split('\n'))
            {
                var trimmed = part.Trim();
                if (trimmed.Length > 0)
                    lines.Add(new string(' ', indent) + trimmed);
            }
        }

        UiAction NewAction(object target, string kind)
        {
            var action = new UiAction { Number = Actions.Count + 1, Target = target, Kind = kind };
            Actions.Add(action);
            return action;
        }

        // An action with one line of text.
        void ActionLine(UiAction action, string text)
        {
            action.Text = text.TrimEnd();
            lines.Add(new string(' ', indent) + "[" + action.Number + "] " + action.Text);
        }

        // An action over a block of lines: the first line gets the number, the rest are indented.
        void Block(UiAction action, Action body, string emptyText, bool selected = false)
        {
            int start = lines.Count;
            indent += 4;
            try { body(); }
            finally { indent -= 4; }
            string prefix = new string(' ', indent) + "[" + action.Number + "] ";
            if (lines.Count == start)
                lines.Add(prefix + emptyText);
            else
                lines[start] = prefix + lines[start].TrimStart();
            if (selected)
                lines[start] += " (selected)";
            action.Text = string.Join("\n", lines.Skip(start).Select(l => Regex.Replace(l.Trim(), @"^\[\d+\] ", "")));
        }

        bool CanAct(VisualElement element) => noInput == 0 && !element.InputTransparent && element.IsEnabled;

        // ---- pages

        void DrawPage(Page top, string how)
        {
            // From the shown page down through its containers to the page whose content shows.
            var chain = new List<Page>();
            for (Page page = top; page != null;)
            {
                chain.Add(page);
                Attach(page);
                if (page is FlyoutPage flyoutPage)
                    page = flyoutPage.Detail;
                else if (page is IPageContainer<Page> container)
                    page = container.CurrentPage;
                else
                    page = null;
            }
            Page inner = chain[chain.Count - 1];
            Line("page: " + inner.GetType().Name + (how != null ? " (" + how + ")" : ""));

            if (!string.IsNullOrEmpty(inner.Title))
                Line("title: " + inner.Title);
            // The title view and the toolbar items are in the navigation bar.
            bool navigationBar = chain.Any(p => p is NavigationPage) && NavigationPage.GetHasNavigationBar(inner);
            if (navigationBar)
            {
                var titleView = NavigationPage.GetTitleView(inner);
                if (titleView != null)
                    Visit(titleView);
                DrawToolbar(chain);
            }
            if (chain.Any(p => p.IsBusy))
                Line("(busy)");
            foreach (var tabbed in chain.OfType<TabbedPage>())
                DrawTabs(tabbed);

            if (inner is ContentPage contentPage && contentPage.ControlTemplate == null)
                Visit(contentPage.Content);
            else if (!(inner is IPageContainer<Page>) && !(inner is FlyoutPage))
                foreach (var child in ((IElementController)inner).LogicalChildren.OfType<VisualElement>())
                    if (!(child is Page))
                        Visit(child);
        }

        void DrawToolbar(List<Page> chain)
        {
            var items = chain.SelectMany(p => p.ToolbarItems).ToList();
            items = items.Where(i => i.Order != ToolbarItemOrder.Secondary).Concat(items.Where(i => i.Order == ToolbarItemOrder.Secondary)).ToList();
            var parts = new List<string>();
            foreach (var item in items)
            {
                string text = !string.IsNullOrEmpty(item.Text) ? item.Text : "icon " + ImageText(item.IconImageSource);
                if (!item.IsEnabled)
                {
                    parts.Add(text + " (disabled)");
                    continue;
                }
                var action = NewAction(item, "toolbar");
                action.Text = text;
                var toolbarItem = item;
                action.Tap = () => ((IMenuItemController)toolbarItem).Activate();
                parts.Add("[" + action.Number + "] " + text);
            }
            if (parts.Count > 0)
                Line("toolbar: " + string.Join(" | ", parts));
        }

        void DrawTabs(TabbedPage tabbed)
        {
            var parts = new List<string>();
            foreach (var child in tabbed.Children)
            {
                string text = child.Title + (child == tabbed.CurrentPage ? "*" : "");
                var action = NewAction(child, "tab");
                action.Text = child.Title;
                var page = child;
                action.Tap = () => tabbed.CurrentPage = page;
                parts.Add("[" + action.Number + "] " + text);
            }
            if (parts.Count > 0)
                Line("tabs: " + string.Join(" | ", parts));
        }

        void Attach(VisualElement element)
        {
            if (platform.Attach(element))
                Changed = true;
        }

        // ---- views

        void Visit(VisualElement element)
        {
            if (element == null || !element.IsVisible)
                return;
            Attach(element);
            bool transparent = element.InputTransparent;
            if (transparent)
                noInput++;
            try { VisitElement(element); }
            catch (Exception e) when (!(e is UserInputException))
            {
                // Android would fail to draw it; the error is reported once per element.
                platform.ReportOnce(element, e);
            }
            finally
            {
                if (transparent)
                    noInput--;
            }
        }

        void VisitElement(VisualElement element)
        {
            switch (element)
            {
                case Label label:
                    Gestured(label, () => LabelLines(label));
                    break;
                case Button button:
                    Control(button, "button", Transform(button.Text, button.TextTransform) ?? "icon " + ImageText(button.ImageSource), () => Click(button));
                    break;
                case ImageButton imageButton:
                    Control(imageButton, "button", "image button: " + ImageText(imageButton.Source), () => Click(imageButton));
                    break;
                case Entry entry:
                    Input(entry, "entry", entry.Placeholder, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text, text =>
                    {
                        // The whole text arrives in one assignment, so TextChanged fires once, and
                        // Completed is sent every time. On Android the text changes with each
                        // keystroke, and Completed comes only from the keyboard's action key.
                        entry.Text = Limit(text, entry.MaxLength);
                        ((IEntryController)entry).SendCompleted();
                    });
                    break;
                case Editor editor:
                    Input(editor, "editor", editor.Placeholder, editor.Text, text =>
                    {
                        editor.Text = Limit(text, editor.MaxLength);
                        ((IEditorController)editor).SendCompleted();
                    });
                    break;
                case SearchBar searchBar:
                    Input(searchBar, "search", searchBar.Placeholder, searchBar.Text, text =>
                    {
                        // Every typed value also presses the search button, which on Android
                        // happens only when the user submits from the keyboard.
                        searchBar.Text = Limit(text, searchBar.MaxLength);
                        ((ISearchBarController)searchBar).OnSearchButtonPressed();
                    });
                    break;
                case Switch toggle:
                    Control(toggle, "switch", "switch: " + (toggle.IsToggled ? "on" : "off"), () => toggle.IsToggled = !toggle.IsToggled, value => toggle.IsToggled = ParseBool(value));
                    break;
                case CheckBox checkBox:
                    Control(checkBox, "checkbox", "checkbox: " + (checkBox.IsChecked ? "[x]" : "[ ]"), () => checkBox.IsChecked = !checkBox.IsChecked, value => checkBox.IsChecked = ParseBool(value));
                    break;
                case RadioButton radio:
                    Control(radio, "radio", "radio " + (radio.IsChecked ? "(x) " : "( ) ") + radio.Content, () => radio.IsChecked = true, value => radio.IsChecked = ParseBool(value));
                    break;
                case Slider slider:
                    Control(slider, "slider", "slider: " + Number(slider.Value) + " (" + Number(slider.Minimum) + ".." + Number(slider.Maximum) + ")", null,
                        value => slider.Value = Math.Max(slider.Minimum, Math.Min(slider.Maximum, ParseNumber(value))));
                    break;
                case Stepper stepper:
                    Control(stepper, "stepper", "stepper: " + Number(stepper.Value) + " (" + Number(stepper.Minimum) + ".." + Number(stepper.Maximum) + ")", null,
                        value => stepper.Value = Math.Max(stepper.Minimum, Math.Min(stepper.Maximum, ParseNumber(value))));
                    break;
                case Picker picker:
                    DrawPicker(picker);
                    break;
                case DatePicker datePicker:
                    Control(datePicker, "date", "date: " + datePicker.Date.ToString("yyyy-MM-dd", Invariant), null,
                        value => datePicker.Date = Parse(value, v => DateTime.Parse(v, Invariant)));
                    break;
                case TimePicker timePicker:
                    Control(timePicker, "time", "time: " + timePicker.Time.ToString(@"hh\:mm", Invariant), null,
                        value => timePicker.Time = Parse(value, v => TimeSpan.Parse(v, Invariant)));
                    break;
                case Image image:
                    if (image.Source != null)
                        Gestured(image, () => Line("image: " + ImageText(image.Source) + (Sizes ? " (height " + Number(image.HeightRequest) + ")" : "")));
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        Line("(busy)");
                    break;
                case ProgressBar progressBar:
                    Line("progress: " + Math.Round(progressBar.Progress * 100).ToString(Invariant) + "%");
                    break;
                case WebView webView:
                    Gestured(webView, () => WebLines(webView));
                    break;
                case ListView listView:
                    DrawListView(listView);
                    break;
                case CarouselView carousel:
                    DrawCarousel(carousel);
                    break;
                case ItemsView itemsView:
                    DrawItemsView(itemsView);
                    break;
                case TableView tableView:
                    DrawTableView(tableView);
                    break;
                default:
                    Gestured(element, () => Children(element));
                    break;
            }
        }

        void Children(Element element)
        {
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            // A grid shows its cells row by row.
            if (element is Grid)
                children = children.OrderBy(c => c is BindableObject b ? Grid.GetRow(b) : 0).ThenBy(c => c is BindableObject b ? Grid.GetColumn(b) : 0);
            // An input-transparent layout that does not cascade leaves its children tappable.
            bool release = element is Layout layout && layout.InputTransparent && !layout.CascadeInputTransparent;
            if (release)
                noInput--;
            try
            {
                foreach (var child in children.ToList())
                    if (child is VisualElement visual && !(child is Page))
                        Visit(visual);
            }
            finally
            {
                if (release)
                    noInput++;
            }
        }

        // A view with tap gestures is one action over its lines.
        void Gestured(VisualElement element, Action body)
        {
            var view = element as View;
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps == null || taps.Count == 0 || !CanAct(element))
            {
                body();
                return;
            }
            var action = NewAction(element, "tap");
            action.Tap = () => SendTapped(view, taps);
            Block(action, body, "(" + element.GetType().Name + ")");
        }

        // A tap fires the single-tap recognizers (or, when there are none, the others).
        static void SendTapped(View view, List<TapGestureRecognizer> taps)
        {
            // When no single-tap recognizer is present, a recognizer that needs two taps fires on
            // this one tap, which on Android would take two real taps.
            var single = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            foreach (var tap in single.Count > 0 ? single : taps)
                tap.SendTapped(view);
        }

        void Control(VisualElement element, string kind, string text, Action tap, Action<string> set = null)
        {
            if (!CanAct(element))
            {
                Line(text + (element.IsEnabled ? "" : " (disabled)"));
                return;
            }
            var action = NewAction(element, kind);
            action.Tap = tap;
            action.Set = set;
            ActionLine(action, text);
        }

        void Input(InputView input, string kind, string placeholder, string text, Action<string> type)
        {
            string shown = kind + (string.IsNullOrEmpty(placeholder) ? "" : " \"" + placeholder + "\"") + ": " + OneLine(text);
            if (!CanAct(input) || input.IsReadOnly)
            {
                Line(shown + (input.IsEnabled ? "" : " (disabled)"));
                return;
            }
            var action = NewAction(input, kind);
            action.Type = value =>
            {
                platform.Focus(input);
                type(value);
            };
            ActionLine(action, shown);
        }

        void DrawPicker(Picker picker)
        {
            var items = picker.Items.ToList();
            string selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? items[picker.SelectedIndex] : "(none)";
            string text = "picker" + (string.IsNullOrEmpty(picker.Title) ? "" : " \"" + picker.Title + "\"") + ": " + selected + " {" + string.Join("|", items) + "}";
            Control(picker, "picker", text, null, value =>
            {
                int index = items.IndexOf(value);
                if (index < 0)
                    index = items.FindIndex(i => string.Equals(i?.Trim(), value.Trim(), StringComparison.OrdinalIgnoreCase));
                if (index < 0 && int.TryParse(value, out int number) && number >= 1 && number <= items.Count)
                    index = number - 1;
                if (index < 0)
                    throw new UserInputException("the picker has no item \"" + value + "\"");
                picker.SelectedIndex = index;
            });
        }

        static void Click(VisualElement button)
        {
            var controller = (IButtonController)button;
            controller.SendPressed();
            controller.SendReleased();
            controller.SendClicked();
        }

        void LabelLines(Label label)
        {
            var formatted = label.FormattedText;
            if (formatted != null && formatted.Spans.Count > 0)
            {
                var text = new StringBuilder();
                foreach (var span in formatted.Spans)
                {
                    var taps = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    if (taps.Count > 0 && CanAct(label))
                    {
                        var action = NewAction(span, "tap");
                        action.Text = span.Text;
                        action.Tap = () => SendTapped(label, taps);
                        text.Append("[" + action.Number + "] ");
                    }
                    text.Append(Transform(span.Text, span.TextTransform));
                }
                LabelLine(text.ToString(), label);
                return;
            }
            string plain = Transform(label.Text, label.TextTransform);
            if (label.TextType == TextType.Html)
                plain = HtmlText.ToText(plain, null);
            LabelLine(plain, label);
        }

        // The label's text, with its font size after it under show sizes.
        void LabelLine(string text, Label label) =>
            Line(Sizes && !string.IsNullOrEmpty(text) ? text + " (font " + Number(label.FontSize) + ")" : text);

        // ---- lists

        // The list's cells are kept (a recycling ListView makes new ones on each read).
        void DrawListView(ListView listView)
        {
            var controller = (IListViewController)listView;
            if (controller.HeaderElement is VisualElement header)
                Visit(header);
            var templated = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            var cells = platform.ItemViewsOf(listView);
            bool canAct = CanAct(listView);
            try
            {
                if (listView.IsGroupingEnabled)
                {
                    for (int g = 0; g < templated.Count; g++)
                    {
                        var group = templated.GetGroup(g);
                        DrawCell((Cell)cells.Get(1, group.BindingContext, null, () => group.HeaderContent));
                        for (int i = 0; i < group.Count; i++)
                        {
                            int index = i;
                            var cell = (Cell)cells.Get(0, group.ListProxy[i], null, () => group[index]);
                            ListRow(listView, cell, g, i, canAct);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < templated.Count; i++)
                    {
                        int index = i;
                        var cell = (Cell)cells.Get(0, templated.ListProxy[i], null, () => templated[index]);
                        ListRow(listView, cell, -1, i, canAct);
                    }
                }
            }
            finally
            {
                cells.Sweep();
            }
            if (controller.FooterElement is VisualElement footer)
                Visit(footer);
        }

        // A row tap is what the native list reports: ItemTapped, and ItemSelected unless the
        // list's SelectionMode is None.
        void ListRow(ListView listView, Cell cell, int group, int index, bool canAct)
        {
            if (!canAct || !cell.IsEnabled)
            {
                DrawCell(cell);
                return;
            }
            var action = NewAction(cell, "row");
            var controller = (IListViewController)listView;
            action.Tap = () =>
            {
                if (group < 0)
                    controller.NotifyRowTapped(index, cell);
                else
                    controller.NotifyRowTapped(group, index, cell);
            };
            bool selected = listView.SelectionMode != ListViewSelectionMode.None && listView.SelectedItem != null && Equals(listView.SelectedItem, cell.BindingContext);
            Block(action, () => DrawCell(cell), "(row)", selected);
        }

        void DrawCell(Cell cell)
        {
            switch (cell)
            {
                case ViewCell viewCell:
                    Visit(viewCell.View);
                    break;
                case ImageCell imageCell:
                    if (imageCell.ImageSource != null)
                        Line("image: " + ImageText(imageCell.ImageSource));
                    Line(imageCell.Text);
                    Line(imageCell.Detail);
                    break;
                case TextCell textCell:
                    Line(textCell.Text);
                    Line(textCell.Detail);
                    break;
                case SwitchCell switchCell:
                {
                    var action = NewAction(switchCell, "switch");
                    action.Tap = () => switchCell.On = !switchCell.On;
                    action.Set = value => switchCell.On = ParseBool(value);
                    ActionLine(action, "switch" + (string.IsNullOrEmpty(switchCell.Text) ? "" : " \"" + switchCell.Text + "\"") + ": " + (switchCell.On ? "on" : "off"));
                    break;
                }
                case EntryCell entryCell:
                {
                    string shown = "entry" + (string.IsNullOrEmpty(entryCell.Label) ? "" : " \"" + entryCell.Label + "\"") + ": " + OneLine(entryCell.Text);
                    if (!entryCell.IsEnabled)
                    {
                        Line(shown + " (disabled)");
                        break;
                    }
                    var action = NewAction(entryCell, "entry");
                    action.Type = value =>
                    {
                        entryCell.Text = value;
                        ((IEntryCellController)entryCell).SendCompleted();
                    };
                    ActionLine(action, shown);
                    break;
                }
            }
        }

        void DrawItemsView(ItemsView itemsView)
        {
            var views = platform.ItemViewsOf(itemsView);
            try
            {
                var structured = itemsView as StructuredItemsView;
                if (structured != null)
                    HeaderOrFooter(itemsView, views, 3, structured.Header, structured.HeaderTemplate);
                var items = ItemViews.Items(itemsView.ItemsSource);
                var groupable = itemsView as GroupableItemsView;
                if (items.Count == 0)
                    DrawEmptyView(itemsView, views);
                else if (groupable != null && groupable.IsGrouped)
                {
                    foreach (var group in items)
                    {
                        if (groupable.GroupHeaderTemplate != null)
                            Visit(views.Get(1, group, groupable.GroupHeaderTemplate));
                        if (group is IEnumerable groupItems)
                            foreach (var item in groupItems)
                                DrawItem(itemsView, views, item);
                        if (groupable.GroupFooterTemplate != null)
                            Visit(views.Get(2, group, groupable.GroupFooterTemplate));
                    }
                }
                else
                {
                    foreach (var item in items)
                        DrawItem(itemsView, views, item);
                }
                if (structured != null)
                    HeaderOrFooter(itemsView, views, 4, structured.Footer, structured.FooterTemplate);
            }
            finally
            {
                views.Sweep();
            }
        }

        void HeaderOrFooter(ItemsView itemsView, ItemViews views, int kind, object value, DataTemplate template)
        {
            if (value == null)
                return;
            if (value is View view)
            {
                if (view.Parent == null)
                    itemsView.AddLogicalChild(view);
                Visit(view);
            }
            else if (template != null)
                Visit(views.Get(kind, value, template));
            else
                Line(value.ToString());
        }

        void DrawEmptyView(ItemsView itemsView, ItemViews views)
        {
            var empty = itemsView.EmptyView;
            if (empty is View view)
            {
                if (view.Parent == null)
                    itemsView.AddLogicalChild(view);
                Visit(view);
            }
            else if (itemsView.EmptyViewTemplate != null)
                Visit(views.Get(5, empty, itemsView.EmptyViewTemplate));
            else if (empty != null)
                Line(empty.ToString());
        }

        // An item tap selects it as the native list does (SelectionChanged follows from Forms).
        void DrawItem(ItemsView itemsView, ItemViews views, object item)
        {
            var view = views.Get(0, item, itemsView.ItemTemplate);
            var selectable = itemsView as SelectableItemsView;
            if (selectable == null || selectable.SelectionMode == SelectionMode.None || !CanAct(itemsView))
            {
                Visit(view);
                return;
            }
            var action = NewAction(view, "item");
            action.Tap = () =>
            {
                if (selectable.SelectionMode == SelectionMode.Single)
                    selectable.SelectedItem = item;
                else if (selectable.SelectedItems.Contains(item))
                    selectable.SelectedItems.Remove(item);
                else
                    selectable.SelectedItems.Add(item);
            };
            bool selected = selectable.SelectionMode == SelectionMode.Single ? Equals(selectable.SelectedItem, item) : selectable.SelectedItems?.Contains(item) == true;
            Block(action, () => Visit(view), "(item)", selected);
        }

        // A carousel shows its current item; tap swipes to the next, set N K goes to item K.
        void DrawCarousel(CarouselView carousel)
        {
            var views = platform.ItemViewsOf(carousel);
            try
            {
                var items = ItemViews.Items(carousel.ItemsSource);
                if (items.Count == 0)
                {
                    DrawEmptyView(carousel, views);
                    return;
                }
                int position = SyncCarousel(carousel, views, items);
                var view = views.Get(0, items[position], carousel.ItemTemplate);
                if (!CanAct(carousel))
                {
                    Line("carousel " + (position + 1) + "/" + items.Count);
                    Visit(view);
                    return;
                }
                var action = NewAction(carousel, "carousel");
                action.Tap = () =>
                {
                    if (carousel.Position + 1 < items.Count)
                        carousel.Position++;
                    else if (carousel.Loop)
                        carousel.Position = 0;
                };
                action.Set = value => carousel.Position = Math.Max(0, Math.Min(items.Count - 1, (int)ParseNumber(value) - 1));
                Block(action, () =>
                {
                    Line("carousel " + (position + 1) + "/" + items.Count);
                    Visit(view);
                }, "carousel");
            }
            finally
            {
                views.Sweep();
            }
        }

        // The native carousel keeps Position and CurrentItem in step: a new Position moves the
        // current item, a new CurrentItem moves the position.
        int SyncCarousel(CarouselView carousel, ItemViews views, List<object> items)
        {
            var controller = (IElementController)carousel;
            int position = Math.Max(0, Math.Min(carousel.Position, items.Count - 1));
            int current = items.IndexOf(carousel.CurrentItem);
            if (views.Synced && carousel.Position == views.SyncedPosition && current >= 0 && !Equals(carousel.CurrentItem, views.SyncedItem))
                position = current;
            if (carousel.Position != position)
            {
                controller.SetValueFromRenderer(CarouselView.PositionProperty, position);
                Changed = true;
            }
            if (!Equals(carousel.CurrentItem, items[position]))
            {
                controller.SetValueFromRenderer(CarouselView.CurrentItemProperty, items[position]);
                Changed = true;
            }
            views.Synced = true;
            views.SyncedPosition = carousel.Position;
            views.SyncedItem = carousel.CurrentItem;
            return Math.Max(0, Math.Min(carousel.Position, items.Count - 1));
        }

        void DrawTableView(TableView tableView)
        {
            var model = ((ITableViewController)tableView).Model;
            bool canAct = CanAct(tableView);
            for (int section = 0; section < model.GetSectionCount(); section++)
            {
                Line(model.GetSectionTitle(section));
                for (int row = 0; row < model.GetRowCount(section); row++)
                {
                    var cell = model.GetCell(section, row);
                    if (!canAct || !cell.IsEnabled || cell is SwitchCell || cell is EntryCell)
                    {
                        DrawCell(cell);
                        continue;
                    }
                    var action = NewAction(cell, "row");
                    int s = section, r = row;
                    action.Tap = () => model.RowSelected(s, r);
                    Block(action, () => DrawCell(cell), "(row)");
                }
            }
        }

        // ---- web views

        void WebLines(WebView webView)
        {
            var renderer = platform.RendererOf(webView) as WebViewRenderer;
            var shown = renderer?.Current;
            if (shown == null)
                return;
            if (shown.Url != null)
            {
                Line("web: " + shown.Url);
                return;
            }
            bool canAct = CanAct(webView);
            int linkIndex = 0;
            Line(HtmlText.ToText(shown.Html, (href, text) =>
            {
                int index = linkIndex++;
                // Links to scripts or to anchors in the page get no number and stay plain text,
                // since nothing here runs scripts or scrolls a page.
                if (!canAct || href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) || href.StartsWith("#"))
                    return text;
                string url = href;
                if (Uri.TryCreate(shown.BaseUrl, UriKind.Absolute, out var baseUri) && Uri.TryCreate(baseUri, href, out var absolute))
                    url = absolute.ToString();
                var action = NewAction(Tuple.Create(renderer, index, url), "link");
                action.Text = text;
                action.Tap = () => renderer.FollowLink(url);
                return "[" + action.Number + "] " + text;
            }));
        }

        // ---- overlays

        void DrawOverlays()
        {
            var dialogs = platform.Dialogs;
            var dialog = dialogs.LastOrDefault();
            if (dialog?.Alert != null)
            {
                var alert = dialog.Alert;
                Line("-- alert --");
                Line(alert.Title);
                Line(alert.Message);
                Line("answers: " + string.Join(" | ", new[] { alert.Accept, alert.Cancel }.Where(b => !string.IsNullOrEmpty(b))));
            }
            else if (dialog?.Sheet != null)
            {
                var sheet = dialog.Sheet;
                Line("-- action sheet --");
                Line(sheet.Title);
                Line("answers: " + string.Join(" | ", SheetOptions(sheet)));
            }
            else if (dialog?.Prompt != null)
            {
                var prompt = dialog.Prompt;
                Line("-- prompt --");
                Line(prompt.Title);
                Line(prompt.Message);
                Line("text: " + (prompt.InitialValue ?? "") + (string.IsNullOrEmpty(prompt.Placeholder) ? "" : " (\"" + prompt.Placeholder + "\")"));
                Line("answers: TEXT" + (string.IsNullOrEmpty(prompt.Accept) ? "" : " (" + prompt.Accept + ")") + (string.IsNullOrEmpty(prompt.Cancel) ? "" : " | " + prompt.Cancel));
            }
            if (dialogs.Count > 1)
                Line("(" + (dialogs.Count - 1) + " more dialogs under it)");
            string loading = platform.Loading;
            if (loading != null)
                Line("-- loading" + (loading.Length > 0 ? ": " + OneLine(loading) : "") + " --");
        }

        internal static List<string> SheetOptions(ActionSheetArguments sheet)
        {
            var options = new List<string>();
            if (sheet.Buttons != null)
                options.AddRange(sheet.Buttons.Where(b => b != null));
            if (!string.IsNullOrEmpty(sheet.Destruction))
                options.Add(sheet.Destruction);
            if (!string.IsNullOrEmpty(sheet.Cancel))
                options.Add(sheet.Cancel);
            return options;
        }

        // ---- text helpers

        static string Transform(string text, TextTransform transform)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            switch (transform)
            {
                case TextTransform.Uppercase: return text.ToUpperInvariant();
                case TextTransform.Lowercase: return text.ToLowerInvariant();
                default: return text;
            }
        }

        static string OneLine(string text) => (text ?? "").Replace("\r\n", "\n").Replace("\n", " / ");

        static string Number(double value) => value.ToString("0.##", Invariant);

        static string Limit(string text, int maxLength) => maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;

        static bool ParseBool(string value)
        {
            switch (value.Trim().ToLowerInvariant())
            {
                case "on": case "true": case "1": case "yes": case "x": case "[x]": return true;
                case "off": case "false": case "0": case "no": case "": case "[ ]": return false;
                default: throw new UserInputException("expected on or off, not \"" + value + "\"");
            }
        }

        static double ParseNumber(string value) => Parse(value, v => double.Parse(v, NumberStyles.Float, Invariant));

        static T Parse<T>(string value, Func<string, T> parse)
        {
            try { return parse(value.Trim()); }
            catch (FormatException) { throw new UserInputException("\"" + value + "\" is not a " + typeof(T).Name.ToLowerInvariant()); }
            catch (OverflowException) { throw new UserInputException("\"" + value + "\" is out of range"); }
        }

        internal static string ImageText(ImageSource source)
        {
            switch (source)
            {
                case null: return "(none)";
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case FontImageSource font: return "glyph " + font.Glyph;
                case StreamImageSource stream:
                    string resource = FindString(stream.Stream, 3);
                    return resource != null ? "resource " + resource : "stream";
                default: return source.GetType().Name;
            }
        }

        // ImageSource.FromResource keeps the resource name in the closure of its stream function.
        static string FindString(object value, int depth)
        {
            if (!(value is Delegate function) || function.Target == null || depth == 0)
                return null;
            foreach (var field in function.Target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var fieldValue = field.GetValue(function.Target);
                if (fieldValue is string text)
                    return text;
                var inner = FindString(fieldValue, depth - 1);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }

    // HTML to the plain text a web view shows: scripts and styles dropped, block tags as line
    // breaks, entities decoded. Links go through a callback that may number them.
    internal static class HtmlText
    {
        static readonly Regex Dropped = new Regex(@"<(script|style|head|template)\b[^>]*>.*?</\1\s*>|<!--.*?-->", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        static readonly Regex Link = new Regex(@"<a\b[^>]*?\bhref\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))[^>]*>(.*?)</a\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        static readonly Regex Breaks = new Regex(@"<br\s*/?>|</?(p|div|h[1-6]|li|ul|ol|tr|table|blockquote|pre|section|article|header|footer|hr|dd|dt)\b[^>]*>", RegexOptions.IgnoreCase);
        static readonly Regex Tags = new Regex(@"<[^>]*>");
        static readonly Regex Spaces = new Regex(@"[ \t\f\v\u00a0]+");

        public static string ToText(string html, Func<string, string, string> link)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            string text = Dropped.Replace(html, "");
            text = text.Replace("\r", "").Replace("\n", " ");
            text = Link.Replace(text, m =>
            {
                string href = System.Net.WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
                string inner = Clean(m.Groups[4].Value);
                return link != null ? link(href, inner) : inner;
            });
            text = Breaks.Replace(text, "\n");
            text = Tags.Replace(text, "");
            text = System.Net.WebUtility.HtmlDecode(text);
            return string.Join("\n", text.Split('\n').Select(l => Spaces.Replace(l, " ").Trim()).Where(l => l.Length > 0));
        }

        static string Clean(string html)
        {
            return Spaces.Replace(System.Net.WebUtility.HtmlDecode(Tags.Replace(html, " ")), " ").Trim();
        }
    }
}

/*
 * Builds a list-page layout in code: a grid with a header of icon buttons and a bound title and
 * subtitle, a filter bar, a pull-to-refresh area with two stat cards, an item list and an
 * empty-state block, and a loading overlay. LoadDataTemplate assembles the tree. Every styled
 * value is resolved through FindResource, which searches the elements in parentValues, then root,
 * then the application resources, and throws if none holds the key. Item rows come from the nested
 * loader bp, which gets the same root and a parentValues chain that starts with the elements built
 * here.
 */
#pragma warning disable
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace __XamlGeneratedCode__
{
    public partial class __Type4363518C60313C3E : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        private sealed partial class bo
        {
            /// <summary>
            /// Each call builds a new, independent tree and returns its root grid. Most bindings
            /// use paths on the inherited binding context. The overlay is added last, so it draws
            /// above the earlier children that share its rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new Grid
                {
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Star),
                        new RowDefinition(GridLength.Auto))
                };
                // A name scope attached to the root lets the ContentPresenter registered below be
                // found by the name "FilterContent" within this tree only.
                var nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);

                var header = new Border();
                Grid.SetRow(header, 0);
                // FindResource throws KeyNotFoundException for a missing key, so every key used in
                // this method must exist in the lookup chain, or building the template fails.
                header.SetValue(VisualElement.StyleProperty, FindResource("PageHeaderStyle"));

                var headerGrid = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(GridLength.Auto),
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Auto)),
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto)),
                    ColumnSpacing = 12d,
                    RowSpacing = 8d
                };

                var backButton = new ImageButton();
                Grid.SetRow(backButton, 0);
                Grid.SetColumn(backButton, 0);
                backButton.SetValue(VisualElement.StyleProperty, FindResource("IconButtonStyle"));
                backButton.Source = CreateIcon("IconBack");
                backButton.SetBinding(ImageButton.CommandProperty, new Binding("VoltarCommand"));
                headerGrid.Children.Add(backButton);

                var titles = new StackLayout { VerticalOptions = LayoutOptions.Center };
                Grid.SetRow(titles, 0);
                Grid.SetColumn(titles, 1);

                var titleLabel = new Label();
                // The title and subtitle bind to the templated parent rather than to the binding
                // context, so they come from the control that uses this template.
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: RelativeBindingSource.TemplatedParent));
                titleLabel.SetValue(Label.TextColorProperty, FindResource("TextPrimary"));
                // The cast unboxes the resource, so it must be stored as a double. An int resource
                // of 20, for example, would throw InvalidCastException here.
                titleLabel.SetValue(Label.FontSizeProperty, (double)FindResource("ResponsiveHeaderFontSize"));
                titleLabel.FontAttributes = FontAttributes.Bold;
                titles.Children.Add(titleLabel);

                var subtitleLabel = new Label();
                subtitleLabel.SetBinding(Label.TextProperty, new Binding("Subtitle", source: RelativeBindingSource.TemplatedParent));
                subtitleLabel.SetValue(Label.TextColorProperty, FindResource("TextSecondary"));
                subtitleLabel.SetValue(Label.FontSizeProperty, (double)FindResource("ResponsiveFontSize"));
                titles.Children.Add(subtitleLabel);
                headerGrid.Children.Add(titles);

                var actions = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 8d };
                Grid.SetRow(actions, 0);
                Grid.SetColumn(actions, 2);

                var filterButton = new ImageButton();
                filterButton.SetValue(VisualElement.StyleProperty, FindResource("IconButtonStyle"));
                filterButton.Source = CreateIcon("IconFilter");
                filterButton.SetBinding(ImageButton.CommandProperty, new Binding("FiltrarCommand"));
                actions.Children.Add(filterButton);

                var addButton = new ImageButton();
                addButton.SetValue(VisualElement.StyleProperty, FindResource("IconButtonStyle"));
                addButton.Source = CreateIcon("IconAdd");
                addButton.SetBinding(ImageButton.CommandProperty, new Binding("CriarCommand"));
                actions.Children.Add(addButton);
                headerGrid.Children.Add(actions);

                header.Content = headerGrid;
                layout.Children.Add(header);

                var filterBar = new Border();
                Grid.SetRow(filterBar, 1);
                filterBar.SetValue(VisualElement.BackgroundColorProperty, FindResource("SurfaceVariant"));
                filterBar.SetValue(Border.StrokeProperty, FindResource("BorderLight"));
                filterBar.StrokeThickness = 1d;
                filterBar.Padding = new Thickness(16d, 12d);
                filterBar.Margin = new Thickness(16d, 0d, 16d, 8d);
                // The whole filter bar, including the presenter inside it, shows only while
                // HasFilters is true.
                filterBar.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasFilters"));

                var filterScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal };
                var filterStack = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 8d };
                var filterContent = new ContentPresenter();
                ((INameScope)nameScope).RegisterName("FilterContent", filterContent);
                if (filterContent.StyleId == null)
                    filterContent.StyleId = "FilterContent";
                filterStack.Children.Add(filterContent);
                filterScroll.Content = filterStack;
                filterBar.Content = filterScroll;
                layout.Children.Add(filterBar);

                var refreshView = new RefreshView();
                Grid.SetRow(refreshView, 2);
                // The refresh spinner follows IsRefreshing, and pulling down invokes
                // RefreshCommand.
                refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
                refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));

                var scrollView = new ScrollView();
                // As with the font sizes, this cast requires the resource to be a Thickness value.
                scrollView.SetValue(ScrollView.PaddingProperty, (Thickness)FindResource("ResponsivePadding"));
                var content = new StackLayout { Spacing = 16d };

                var stats = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star)),
                    ColumnSpacing = 12d
                };
                // The two stat cards appear only while HasStats is true. Each card shows a bound
                // count above a fixed caption.
                stats.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasStats"));

                var totalCard = new Border();
                Grid.SetColumn(totalCard, 0);
                totalCard.SetValue(VisualElement.StyleProperty, FindResource("StatsCardStyle"));
                var totalStack = new StackLayout { HorizontalOptions = LayoutOptions.Center, Spacing = 8d };
                var totalValue = new Label();
                totalValue.SetBinding(Label.TextProperty, new Binding("TotalItems"));
                totalValue.SetValue(Label.TextColorProperty, FindResource("PrimaryColor"));
                totalValue.FontSize = 24d;
                totalValue.FontAttributes = FontAttributes.Bold;
                totalValue.HorizontalTextAlignment = TextAlignment.Center;
                totalStack.Children.Add(totalValue);
                var totalCaption = new Label { Text = "Total de Itens" };
                totalCaption.SetValue(Label.TextColorProperty, FindResource("TextSecondary"));
                totalCaption.FontSize = 12d;
                totalCaption.HorizontalTextAlignment = TextAlignment.Center;
                totalStack.Children.Add(totalCaption);
                totalCard.Content = totalStack;
                stats.Children.Add(totalCard);

                var activeCard = new Border();
                Grid.SetColumn(activeCard, 1);
                activeCard.SetValue(VisualElement.StyleProperty, FindResource("StatsCardStyle"));
                var activeStack = new StackLayout { HorizontalOptions = LayoutOptions.Center, Spacing = 8d };
                var activeValue = new Label();
                activeValue.SetBinding(Label.TextProperty, new Binding("ActiveItems"));
                activeValue.SetValue(Label.TextColorProperty, FindResource("SuccessColor"));
                activeValue.FontSize = 24d;
                activeValue.FontAttributes = FontAttributes.Bold;
                activeValue.HorizontalTextAlignment = TextAlignment.Center;
                activeStack.Children.Add(activeValue);
                var activeCaption = new Label { Text = "Ativos" };
                activeCaption.SetValue(Label.TextColorProperty, FindResource("TextSecondary"));
                activeCaption.FontSize = 12d;
                activeCaption.HorizontalTextAlignment = TextAlignment.Center;
                activeStack.Children.Add(activeCaption);
                activeCard.Content = activeStack;
                stats.Children.Add(activeCard);
                content.Children.Add(stats);

                var itemsView = new CollectionView();
                itemsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Items"));
                itemsView.SelectionMode = SelectionMode.Single;
                itemsView.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding("SelectedItem"));
                itemsView.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 8d };
                // bp receives the same root dictionary, so its lookups fall back to the same
                // page-level resources as this loader.
                var itemTemplateLoader = new bp { root = root };
                var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
                // The chain is ordered nearest first: the template, list, stack, scroll view,
                // refresh view and root grid, then this loader's own parents. bp's lookups
                // therefore check inner elements before outer ones. parentValues must be non-null
                // here because Enumerable.Concat throws on a null sequence. The DataTemplate only
                // calls the loader when rows are created, so the chain set here is in place by
                // then.
                itemTemplateLoader.parentValues = new object[] { itemTemplate, itemsView, content, scrollView, refreshView, layout }.Concat(parentValues).ToArray();
                itemsView.ItemTemplate = itemTemplate;
                content.Children.Add(itemsView);

                var emptyState = new StackLayout();
                emptyState.SetValue(VisualElement.StyleProperty, FindResource("EmptyStateStyle"));
                // The empty-state block is shown by IsEmpty alone. Nothing here hides the list
                // while it is shown; that depends on the bound values.
                emptyState.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty"));
                var emptyLabel = new Label { Text = "Nenhum item encontrado" };
                emptyLabel.SetValue(Label.TextColorProperty, FindResource("TextSecondary"));
                emptyLabel.SetValue(Label.FontSizeProperty, (double)FindResource("ResponsiveFontSize"));
                emptyLabel.HorizontalTextAlignment = TextAlignment.Center;
                emptyState.Children.Add(emptyLabel);
                var createButton = new Button { Text = "Criar Novo Item" };
                createButton.SetValue(VisualElement.StyleProperty, FindResource("PrimaryButtonStyle"));
                // This button and the header's add button both bind to CriarCommand, so they
                // trigger the same action.
                createButton.SetBinding(Button.CommandProperty, new Binding("CriarCommand"));
                emptyState.Children.Add(createButton);
                content.Children.Add(emptyState);

                scrollView.Content = content;
                refreshView.Content = scrollView;
                layout.Children.Add(refreshView);

                var loadingOverlay = new Grid();
                // Starting at row 0 and spanning three rows, the overlay covers the header, filter
                // bar and refresh area while IsLoading is true.
                Grid.SetRow(loadingOverlay, 0);
                Grid.SetRowSpan(loadingOverlay, 3);
                loadingOverlay.SetValue(VisualElement.StyleProperty, FindResource("LoadingOverlayStyle"));
                loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
                var activityIndicator = new ActivityIndicator();
                // IsRunning binds to the same IsLoading flag as the overlay's visibility, so the
                // indicator runs only while it is visible.
                activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoading"));
                activityIndicator.SetValue(ActivityIndicator.ColorProperty, FindResource("PrimaryColor"));
                activityIndicator.WidthRequest = 40d;
                activityIndicator.HeightRequest = 40d;
                loadingOverlay.Children.Add(activityIndicator);
                layout.Children.Add(loadingOverlay);

                return layout;
            }

            /// <summary>
            /// Builds an icon from a glyph stored under a resource key, using the font family named
            /// here. A missing key throws from FindResource.
            /// </summary>
            private FontImageSource CreateIcon(string glyphKey)
            {
                var icon = new FontImageSource { FontFamily = "FluentUI" };
                icon.SetValue(FontImageSource.GlyphProperty, FindResource(glyphKey));
                return icon;
            }

            /// <summary>
            /// Returns the first match in a fixed order. It checks each VisualElement in
            /// parentValues in array order, then the root dictionary, then
            /// Application.Current.Resources. Entries that are not VisualElements, such as a
            /// DataTemplate, and elements with null Resources are skipped. If "TextSecondary" is
            /// defined both on an element in the chain and in the application, the element's value
            /// wins. A null parentValues or root simply skips that stage.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                            return elementValue;
                    }
                }
                if (root != null && root.TryGetValue(key, out var rootValue))
                    return rootValue;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;
                // Reached only when no stage has the key. The message names the key so the missing
                // resource can be identified.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}

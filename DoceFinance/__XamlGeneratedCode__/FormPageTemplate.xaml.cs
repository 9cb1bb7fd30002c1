/*
 * Builds, on each call, a new visual tree for a form page: a three-row Grid with a header Border,
 * a scrolling middle that wraps a ContentPresenter inside an InputKit FormView, and a footer
 * Border with cancel and save buttons. LoadDataTemplate first creates every element, then ties
 * them all to one new NameScope rooted at the outer grid, then fills in properties, bindings and
 * children row by row before returning the grid. Title, subtitle and header icon bind to the
 * templated parent, while the three commands bind by name against the binding context. Styles,
 * colours, font sizes and padding come from keyed static resources through SetStaticResource.
 */
using InputKit.Shared.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;

namespace __XamlGeneratedCode__ {
    public partial class __Type4363518C60313C3E : ResourceDictionary {

        private sealed partial class bn
        {
            /// <summary>
            /// Returns the root Grid typed as object; every call allocates new elements and a new
            /// NameScope, so two instances never share controls or registered names.
            /// </summary>
            internal object LoadDataTemplate() {
                var backIcon = new FontImageSource();
                var backButton = new ImageButton();
                var titleLabel = new Label();
                var subtitleLabel = new Label();
                var titleStack = new StackLayout();
                var headerIconButton = new ImageButton();
                var headerGrid = new Grid();
                var header = new Border();
                var contentPresenter = new ContentPresenter();
                var contentStack = new StackLayout();
                var rootForm = new FormView();
                var formStack = new StackLayout();
                var scrollView = new ScrollView();
                var cancelButton = new Button();
                var saveButton = new Button();
                var footerGrid = new Grid();
                var footer = new Border();
                var layout = new Grid();
                // This scope is attached to the root grid and set as transientNamescope on each
                // element, so the name RootForm resolves within this instance only.
                var nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);
                header.transientNamescope = nameScope;
                headerGrid.transientNamescope = nameScope;
                backButton.transientNamescope = nameScope;
                backIcon.transientNamescope = nameScope;
                titleStack.transientNamescope = nameScope;
                titleLabel.transientNamescope = nameScope;
                subtitleLabel.transientNamescope = nameScope;
                headerIconButton.transientNamescope = nameScope;
                scrollView.transientNamescope = nameScope;
                formStack.transientNamescope = nameScope;
                rootForm.transientNamescope = nameScope;
                ((INameScope)nameScope).RegisterName("RootForm", rootForm);
                // StyleId takes the registered name only when nothing has set it, so an existing
                // StyleId is kept.
                if (rootForm.StyleId == null) { rootForm.StyleId = "RootForm"; }
                contentStack.transientNamescope = nameScope;
                contentPresenter.transientNamescope = nameScope;
                footer.transientNamescope = nameScope;
                footerGrid.transientNamescope = nameScope;
                cancelButton.transientNamescope = nameScope;
                saveButton.transientNamescope = nameScope;

                // Auto, Star, Auto rows keep the header and footer at their natural height while
                // the scroll view in row 1 takes the remaining space.
                layout.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection(new RowDefinition[] { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }));

                Grid.SetRow(header, 0);
                // The two numbers after the key go to the line-info provider as line and column;
                // the trailing arguments are the ancestors from nearest to outermost, here only
                // the root grid.
                SetStaticResource(header, VisualElement.StyleProperty, "PageHeaderStyle", 15, 34, nameScope, layout);
                headerGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(new ColumnDefinition[] { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }));
                headerGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollection(new RowDefinition[] { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) }));
                headerGrid.ColumnSpacing = 12;
                headerGrid.RowSpacing = 8;

                Grid.SetRow(backButton, 0);
                Grid.SetColumn(backButton, 0);
                // The back button is three levels down, so its ancestor chain is headerGrid,
                // header, layout.
                SetStaticResource(backButton, VisualElement.StyleProperty, "IconButtonStyle", 20, 34, nameScope, headerGrid, header, layout);
                backIcon.FontFamily = "FluentUI";
                SetStaticResource(backIcon, FontImageSource.GlyphProperty, "IconBack", 21, 34, nameScope, backButton, headerGrid, header, layout);
                backButton.Source = backIcon;
                // No source is given, so VoltarCommand is looked up on the button's binding
                // context, not on the templated parent.
                backButton.SetBinding(ImageButton.CommandProperty, new Binding("VoltarCommand"));
                headerGrid.Children.Add(backButton);

                Grid.SetRow(titleStack, 0);
                Grid.SetColumn(titleStack, 1);
                titleStack.VerticalOptions = LayoutOptions.Center;
                // TemplatedParent reads Title from the control this template is applied to, so
                // each page sets its heading through its own property.
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: RelativeBindingSource.TemplatedParent));
                SetStaticResource(titleLabel, Label.TextColorProperty, "TextPrimary", 27, 32, nameScope, titleStack, headerGrid, header, layout);
                SetStaticResource(titleLabel, Label.FontSizeProperty, "ResponsiveHeaderFontSize", 28, 32, nameScope, titleStack, headerGrid, header, layout);
                titleLabel.FontAttributes = FontAttributes.Bold;
                titleStack.Children.Add(titleLabel);
                subtitleLabel.SetBinding(Label.TextProperty, new Binding("Subtitle", source: RelativeBindingSource.TemplatedParent));
                SetStaticResource(subtitleLabel, Label.TextColorProperty, "TextSecondary", 31, 32, nameScope, titleStack, headerGrid, header, layout);
                SetStaticResource(subtitleLabel, Label.FontSizeProperty, "ResponsiveFontSize", 32, 32, nameScope, titleStack, headerGrid, header, layout);
                titleStack.Children.Add(subtitleLabel);
                headerGrid.Children.Add(titleStack);

                Grid.SetRow(headerIconButton, 0);
                Grid.SetColumn(headerIconButton, 2);
                SetStaticResource(headerIconButton, VisualElement.StyleProperty, "IconButtonStyle", 37, 34, nameScope, headerGrid, header, layout);
                // The right-hand icon also comes from the templated parent, so a page that leaves
                // HeaderIcon unset shows no image there.
                headerIconButton.SetBinding(ImageButton.SourceProperty, new Binding("HeaderIcon", source: RelativeBindingSource.TemplatedParent));
                headerGrid.Children.Add(headerIconButton);
                header.Content = headerGrid;
                layout.Children.Add(header);

                Grid.SetRow(scrollView, 1);
                SetStaticResource(scrollView, ScrollView.PaddingProperty, "ResponsivePadding", 43, 38, nameScope, layout);
                formStack.Spacing = 16;
                // Submitting the FormView and tapping the save button both bind to SalvarCommand,
                // so the same command runs by either path.
                rootForm.SetBinding(FormView.SubmitCommandProperty, new Binding("SalvarCommand"));
                rootForm.Spacing = 0;
                contentStack.Spacing = 16;
                // The ContentPresenter shows the templated parent's content, which places each
                // page's fields inside RootForm and therefore inside the scroll view.
                contentStack.Children.Add(contentPresenter);
                rootForm.Children.Add(contentStack);
                formStack.Children.Add(rootForm);
                scrollView.Content = formStack;
                layout.Children.Add(scrollView);

                // Row 2 pins the footer below the scroll view, so the buttons stay visible however
                // long the form grows.
                Grid.SetRow(footer, 2);
                SetStaticResource(footer, VisualElement.BackgroundColorProperty, "SurfaceColor", 60, 21, nameScope, layout);
                SetStaticResource(footer, Border.StrokeProperty, "BorderLight", 61, 21, nameScope, layout);
                footer.StrokeThickness = 1;
                SetStaticResource(footer, Border.PaddingProperty, "ResponsivePadding", 63, 21, nameScope, layout);
                // Two star columns split the footer width evenly between the buttons, with 12
                // units of spacing between them.
                footerGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(new ColumnDefinition[] { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) }));
                footerGrid.ColumnSpacing = 12;

                Grid.SetColumn(cancelButton, 0);
                // Button captions are fixed strings here; only their commands come from bindings.
                cancelButton.Text = "Cancelar";
                SetStaticResource(cancelButton, VisualElement.StyleProperty, "OutlineButtonStyle", 67, 29, nameScope, footerGrid, footer, layout);
                cancelButton.SetBinding(Button.CommandProperty, new Binding("CancelarCommand"));
                footerGrid.Children.Add(cancelButton);

                Grid.SetColumn(saveButton, 1);
                saveButton.Text = "Salvar";
                SetStaticResource(saveButton, VisualElement.StyleProperty, "PrimaryButtonStyle", 71, 29, nameScope, footerGrid, footer, layout);
                saveButton.SetBinding(Button.CommandProperty, new Binding("SalvarCommand"));
                footerGrid.Children.Add(saveButton);

                footer.Content = footerGrid;
                layout.Children.Add(footer);
                return layout;
            }

            /// <summary>
            /// Resolves one keyed resource for a single property. It packs the target and its
            /// ancestors into a SimpleValueTargetProvider, adds the line and column, and assigns
            /// whatever StaticResourceExtension.ProvideValue returns.
            /// </summary>
            private void SetStaticResource(BindableObject target, BindableProperty property, string key, int line, int column, NameScope nameScope, params object[] parents) {
                var extension = new StaticResourceExtension { Key = key };
                // The target comes first, then the parents in the order passed, then the entries
                // of parentValues; with three parents and two parentValues that is 1 + 3 + 2 = 6
                // slots.
                var values = new object[parents.Length + 1 + parentValues.Length];
                values[0] = target;
                parents.CopyTo(values, 1);
                parentValues.CopyTo(values, parents.Length + 1);
                // With three parents the array has 7 slots: indices 0 through 4 hold nameScope,
                // index 5 holds _scope1 and index 6 holds _scope0.
                var scopes = new NameScope[parents.Length + 4];
                for (int index = 0; index < parents.Length + 2; index++) {
                    scopes[index] = nameScope;
                }
                scopes[parents.Length + 2] = _scope1;
                scopes[parents.Length + 3] = _scope0;
                // The same provider object serves the value-target, reference and root-object
                // services registered below.
                var valueTarget = new SimpleValueTargetProvider(values, property, scopes, root);
                var services = new XamlServiceProvider();
                services.Add(typeof(IProvideValueTarget), valueTarget);
                services.Add(typeof(IReferenceProvider), valueTarget);
                services.Add(typeof(IRootObjectProvider), valueTarget);
                services.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(line, column)));
                // The key is resolved once, at this call, and the value is set directly, so later
                // changes to that resource entry are not followed.
                target.SetValue(property, extension.ProvideValue(services));
            }
        }
    }
}

/*
 * Builds a dialog card entirely in code for a CommunityToolkit popup. The constructor sizes the
 * card from the device display and picks the colours. It then stacks a header, a content area and
 * a button row into a three-row grid inside a rounded, shadowed border. The content is either a
 * wrapped label or a WebView showing the description as HTML; the WebView's height is corrected
 * after it loads by measuring the page with JavaScript. Every button plays a short press
 * animation, then runs its own action, then closes the popup, always in that order.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Shapes;

namespace DoceFinance_MVVM.Dialogs;

public class DynamicPopup : Popup
{
    /// <summary>
    /// Only the icon, title, description and primary text are used unconditionally; each secondary
    /// or tertiary button appears only when its text is given, and accentColor replaces the default
    /// blue for the icon tint and the primary button.
    /// </summary>
    public DynamicPopup(string icon, string title, string description, string primaryButtonText, Action? primaryAction = null,
     string? secondaryButtonText = null, Action? secondaryAction = null, Color? accentColor = null, bool isHtmlContent = false,
     string? tertiaryButtonText = null, Action? tertiaryAction = null)
    {
        //obter o tamanho do ecra do telemovel
        var screenHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
        var screenWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        //Ajustas o tamanho maximo da popup
        var maxHeight = screenHeight * 0.9;
        // Width is 92% of the screen but never above 450 units: a 400-unit phone gets 368, while a
        // 1000-unit tablet is capped at 450.
        var maxWidth = Math.Min(screenWidth * 0.92, 450);
        //Mantendo tema azul e de logo original
        var pColor = accentColor ?? Color.FromArgb("#1A4F8B");
        var bgColor = Colors.White;
        var textColor = Color.FromArgb("#374151");
        var mutedText = Color.FromArgb("#6B7280");
        var borderColor = Color.FromArgb("#E5E7EB");
        var transparent = Colors.Transparent;

        //Container da popup com bordes mais minimais
        var container = new Border
        {
            Background = bgColor,
            StrokeShape = new RoundRectangle { CornerRadius = 16 },
            Stroke = borderColor,
            StrokeThickness = 1,
            Shadow = new Shadow
            {
                Brush = Brush.Black,
                Opacity = 0.1f,
                Offset = new Point(0, 4),
                Radius = 16
            },
            Padding = 0,
            WidthRequest = maxWidth,
            MaximumHeightRequest = maxHeight,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        //Layout principal com rows
        var mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto }, //1º row para o titulo minimal
                new RowDefinition { Height = GridLength.Star }, //2º row para conteúdo rolável
                new RowDefinition { Height = GridLength.Auto }  //3º row para o botão retangular
            },
            WidthRequest = maxWidth
        };

        // The middle row is star-sized, so within the container's maximum height the header and
        // buttons keep their natural size and the content row takes whatever height is left.
        var header = CreateMinimalHeader(icon, title, pColor, textColor, transparent);
        Grid.SetRow(header, 0);
        mainGrid.Add(header);

        var contentArea = CreateAdaptiveContent(description, isHtmlContent, textColor, mutedText);
        Grid.SetRow(contentArea, 1);
        mainGrid.Add(contentArea);

        var actions = CreateMinimalActions(primaryButtonText, primaryAction, secondaryButtonText, secondaryAction, pColor, textColor, borderColor, transparent, tertiaryButtonText, tertiaryAction);
        Grid.SetRow(actions, 2);
        mainGrid.Add(actions);

        container.Content = mainGrid;
        // The popup's content is replaced by the card built above; the popup does nothing else
        // until a button is pressed.
        Content = container;
    }
    //Titulo e Icone
    private StackLayout CreateMinimalHeader(string icon, string title, Color primaryColor, Color textColor, Color backgroundColor)
    {
        // Vertical stack: an optional icon tile above a centred, word-wrapped title.
        var headerLayout = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Padding = new Thickness(20, 20, 20, 12),
            Spacing = 12,
            BackgroundColor = backgroundColor
        };

        // A null or empty icon leaves out the tile entirely, so the header holds only the title.
        if (!string.IsNullOrEmpty(icon))
        {
            var iconContainer = new Border
            {
                //UTiliza imagem passada por parametro
                Background = primaryColor.WithAlpha(0.1f),
                StrokeShape = new RoundRectangle { CornerRadius = 12 },
                Padding = 8,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 48,
                HeightRequest = 48
            };

            // The icon string is assigned directly as the image source and drawn at 24x24 inside
            // the 48x48 tile with 8 units of padding.
            var iconElement = new Image
            {
                Source = icon,
                WidthRequest = 24,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            iconContainer.Content = iconElement;
            headerLayout.Children.Add(iconContainer);
        }

        var titleLabel = new Label
        {
            Text = title,
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            HorizontalOptions = LayoutOptions.Center,
            TextColor = textColor,
            HorizontalTextAlignment = TextAlignment.Center,
            LineBreakMode = LineBreakMode.WordWrap,
            Margin = new Thickness(0, 0, 0, 0)
        };

        headerLayout.Children.Add(titleLabel);

        return headerLayout;
    }
    //Conteúdo principal, ajustado para HTML e texto "antigamente sem WebView"
    private View CreateAdaptiveContent(string description, bool isHtmlContent, Color textColor, Color secondaryTextColor)
    {
        // HTML content goes into a WebView; anything else goes into a plain label.
        if (isHtmlContent)
        {
            //renderizar conteúdo HTML em WebView
            var webView = new WebView
            {
                Source = new HtmlWebViewSource
                {
                    Html = $@"<html>
<head>
    <meta name='viewport' content='width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no'>
    <style>
        body {{
            background-color: transparent;
            color: #374151;
            font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif;
            margin: 0;
            padding: 0;
            word-wrap: break-word;
            overflow: hidden; /* Remove scroll interno do WebView */
}}
html {{
    overflow: hidden; /* Remove scroll interno do WebView */
}}
img, video, iframe {{
    max-width: 100%;
    height: auto;
    display: block;
}}
/* Específico para Windows WebView2 */
html, body {{
    overflow-x: hidden;
    overflow-y: hidden; /* Remove scroll vertical interno */
    -ms-text-size-adjust: 100%;
    -webkit-text-size-adjust: 100%;
}}
    </style>
</head>
<body>
    {description}
</body>
</html>"
                },
                BackgroundColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 100
            };

            // ajustar altura dinamicamente após carregar HTML
            webView.Navigated += async (sender, args) =>
            {
                // The height is fixed only after navigation, because the page must be loaded
                // before its height can be measured.
                if (sender is WebView wv)
                {
                    try
                    {
                        // The 500 ms pause gives the page time to lay out; without it,
                        // scrollHeight could be read too early.
                        await Task.Delay(500); //Aguarda renderização completa

                        //Executa JavaScript para obter a altura real do conteúdo
                        var script = "document.body.scrollHeight;";

                        // The script's result comes back as a string and may be wrapped in quotes,
                        // which is why they are trimmed below.
                        var heightResult = await wv.EvaluateJavaScriptAsync(script);
                        if (!string.IsNullOrWhiteSpace(heightResult))
                        {
                            //Remove aspas se existirem e converte para double
                            heightResult = heightResult.Trim('"');
                            // A result of "320" sets the height to 320, while 60 is raised to the
                            // 100 minimum; zero or non-numeric text instead lets the view fill its
                            // space.
                            if (double.TryParse(heightResult, out double contentHeight) && contentHeight > 0)
                            {
                                wv.HeightRequest = Math.Max(contentHeight, 100);
                            }
                            else
                            {
                                wv.VerticalOptions = LayoutOptions.FillAndExpand;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while waiting or evaluating script falls back to filling the
                        // space instead of a measured height. An empty result changes nothing, and
                        // the view keeps its 100-unit minimum.
                        wv.VerticalOptions = LayoutOptions.FillAndExpand;
                    }
                }
            };

            // The left padding of 30 is wider than the label layout's 20; the stack hugs the top
            // so the measured height is respected.
            var webContentLayout = new StackLayout
            {
            Children = { webView },
            Padding = new Thickness(30, 12, 20, 20),
            VerticalOptions = LayoutOptions.Start
            };

            //WebView encapsulado em ScrollView para rolagem do conteúdo
            var webViewScrollView = new ScrollView
            {
                Content = webContentLayout,
                VerticalScrollBarVisibility = ScrollBarVisibility.Default
            };

            //Regra das propriedades dos webViews
            webViewScrollView.VerticalOptions = LayoutOptions.Fill;

            // The CSS turns off scrolling inside the page, so long HTML scrolls in this outer
            // ScrollView once the WebView's height matches its content.
            return webViewScrollView;
        }
        else
        {
            //Renderiza texto simples
            var descLabel = new Label
            {
                Text = description,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Fill,
                TextColor = secondaryTextColor,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.5,
                Margin = new Thickness(0)
            };

            // The label sits in padded stack that is either returned as it is or wrapped in a
            // scroll view, depending on length.
            var descLayout = new StackLayout
            {
                Padding = new Thickness(20, 12, 20, 20),
                Spacing = 0,
                Children = { descLabel }
            };

            //Condição para ScrollView somente se o texto ultrapassar o limite de 200char
            if (description.Length < 200)
            {
                // For example, a 150-character message is returned unwrapped; the description must
                // not be null here, since its Length is read.
                return descLayout;
            }

            // Text of 200 characters or more scrolls within at most 400 units of height, with the
            // scroll bar hidden.
            var scrollView = new ScrollView
            {
                Content = descLayout,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                MaximumHeightRequest = 400,
                VerticalOptions = LayoutOptions.Fill
            };

            return scrollView;
        }
    }
    //Botão diferentes atributos para primario e secundários
    private View CreateMinimalActions(string primaryButtonText, Action? primaryAction, string? secondaryButtonText,
    Action? secondaryAction, Color primaryColor, Color textColor, Color borderColor, Color backgroundColor, string? tertiaryButtonText,
    Action? tertiaryAction)
    {
        // The row is centred, and buttons appear left to right as primary, secondary, tertiary.
        var actionsLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Padding = new Thickness(20, 12, 20, 20),
            Spacing = 12,
            HorizontalOptions = LayoutOptions.Center,
            BackgroundColor = backgroundColor // Background transparente igual ao header
        };

        var primaryButton = new Button
        {
            Text = primaryButtonText,
            BackgroundColor = primaryColor,
            TextColor = Colors.White,
            HeightRequest = 44,
            CornerRadius = 8, // Border radius mais suave
            FontSize = 14,
            FontAttributes = FontAttributes.Bold,
            MinimumWidthRequest = 100,
            Padding = new Thickness(16, 0)
        };

        // The popup closes after the action runs, even when no action was given, so a button
        // always dismisses the dialog.
        primaryButton.Clicked += async (_, _) =>
        {
            await AnimateButtonPress(primaryButton);
            primaryAction?.Invoke();
            await CloseAsync();
        };

        actionsLayout.Children.Add(primaryButton);

        // The secondary and then the tertiary text each give a button in the secondary style;
        // without its text there is no button, and its action is ignored even when one is given.
        foreach (var (buttonText, buttonAction) in new[] { (secondaryButtonText, secondaryAction), (tertiaryButtonText, tertiaryAction) })
        {
            if (!string.IsNullOrEmpty(buttonText))
            {
                // Secondary style is an outlined, transparent button in the body text colour,
                // unlike the filled, bold primary button.
                var secondaryButton = new Button
                {
                    Text = buttonText,
                    BackgroundColor = Colors.Transparent,
                    TextColor = textColor,
                    BorderColor = borderColor,
                    BorderWidth = 1,
                    HeightRequest = 44,
                    CornerRadius = 8, // Border radius mais suave
                    FontSize = 14,
                    MinimumWidthRequest = 100,
                    Padding = new Thickness(16, 0)
                };

                // Each loop pass captures its own buttonText and buttonAction, so the secondary
                // and tertiary buttons each run only their own action.
                secondaryButton.Clicked += async (_, _) =>
                {
                    await AnimateButtonPress(secondaryButton);
                    buttonAction?.Invoke();
                    await CloseAsync();
                };

                actionsLayout.Children.Add(secondaryButton);
            }
        }

        return actionsLayout;
    }

    /// <summary>
    /// Scales the button down to 96% and back, 50 ms each way, for roughly 100 ms in total. Any
    /// exception from the animation is swallowed, so the caller's action and close still run.
    /// </summary>
    private async Task AnimateButtonPress(Button button)
    {
        try
        {
            await button.ScaleTo(0.96, 50, Easing.CubicOut);
            await button.ScaleTo(1.0, 50, Easing.CubicOut);
        }
        catch
        {
        }
    }
}

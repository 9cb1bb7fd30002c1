/*
 * Builds a modal popup that shows a title and a caller-supplied HTML fragment in a rounded card
 * sized from the main display. The constructor measures the screen and builds a four-row grid: a
 * header with the title and a close button, a scrolling WebView, a divider, and a footer with a
 * second close button. That grid becomes the popup content. The fragment is first wrapped by
 * CreateResponsiveHtml into a full page with embedded CSS. After the WebView navigates, a handler
 * runs JavaScript to measure the page and sets the WebView height from the result, clamped between
 * 200 and the maximum popup height less 160.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace DoceFinance_MVVM.Dialogs;

/// <summary>
/// Popup from the CommunityToolkit MAUI package; the whole layout is built in code in the
/// constructor, with no XAML or bindings.
/// </summary>
public class HtmlViewerPopup : Popup
{
    /// <summary>
    /// title is shown as plain label text, while htmlContent is inserted into the generated page
    /// body unchanged.
    /// </summary>
    public HtmlViewerPopup(string title, string htmlContent)
    {
        // Obter informações do dispositivo
        var displayInfo = DeviceDisplay.MainDisplayInfo;
        // Converts physical pixels to device-independent units, the unit used by the size requests
        // below; a 2400 x 1080 pixel display at density 3 gives 800 x 360.
        var screenHeight = displayInfo.Height / displayInfo.Density;
        var screenWidth = displayInfo.Width / displayInfo.Density;

        // Configurar dimensões do popup (90% da altura da tela)
        var maxPopupHeight = screenHeight * 0.9;
        // Width is 95% of the screen, capped at 600; a 360 wide screen gives 342, while a 1000
        // wide screen gets 600.
        var popupWidth = Math.Min(screenWidth * 0.95, 600);
        // Lower bound is 40% of the screen height but never more than 300; on an 800 tall screen
        // 320 is capped to 300, and the maximum height above is 720.
        var minPopupHeight = Math.Min(screenHeight * 0.4, 300);

        // Cores do sistema
        var backgroundColor = Colors.White;
        // The same hex values appear again in the CSS of CreateResponsiveHtml (body text, table
        // borders, link and quote accent), so a theme colour change must be made in both places.
        var textColor = Color.FromArgb("#374151");
        var borderColor = Color.FromArgb("#E5E7EB");
        var primaryColor = Color.FromArgb("#8B5CF6");

        // Configurar container principal
        var mainBorder = new Border
        {
            Background = backgroundColor,
            StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
            {
                CornerRadius = 16
            },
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
            WidthRequest = popupWidth,
            MaximumHeightRequest = maxPopupHeight,
            MinimumHeightRequest = minPopupHeight,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        // Grid principal
        var mainGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Auto },    // Header
                new RowDefinition { Height = GridLength.Star },    // ScrollView
                new RowDefinition { Height = GridLength.Auto },    // Divider
                new RowDefinition { Height = GridLength.Auto }     // Footer
            }
        };

        // Header simples
        var headerGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            },
            Padding = new Thickness(20, 15, 20, 10),
            BackgroundColor = Color.FromArgb("#F8FAFC")
        };

        // Título
        var titleLabel = new Label
        {
            Text = title,
            TextColor = textColor,
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            LineBreakMode = LineBreakMode.WordWrap
        };

        // Botão fechar simples
        var closeButton = new Button
        {
            Text = "✕",
            TextColor = textColor,
            BackgroundColor = Colors.Transparent,
            FontSize = 20,
            FontAttributes = FontAttributes.Bold,
            WidthRequest = 40,
            HeightRequest = 40,
            CornerRadius = 20,
            BorderWidth = 0,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center
        };
        // Same close action as the footer button, so the popup can be dismissed from either end of
        // the card.
        closeButton.Clicked += (s, e) => CloseAsync();

        // Grid.Add takes column then row: the title takes the star column and wraps within it,
        // while the button sits in the auto-width column at the right.
        headerGrid.Add(titleLabel, 0, 0);
        headerGrid.Add(closeButton, 1, 0);

        // ScrollView principal para todo o conteúdo
        var scrollView = new ScrollView
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Always,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            Padding = new Thickness(0),
            BackgroundColor = Colors.Transparent
        };

        // WebView para o conteúdo com responsividade
        var webView = new WebView
        {
            Source = new HtmlWebViewSource
            {
                Html = CreateResponsiveHtml(htmlContent)
            },
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            MinimumHeightRequest = 200  // Altura mínima para o conteúdo
        };

        // Configurar ajuste automático de altura
        webView.Navigated += async (sender, args) =>
        {
            // Works on the sender rather than the captured webView, so the handler only touches
            // the view that raised the event.
            var wv = sender as WebView;
            if (wv == null) return;

            // Any failure in the wait, the script call or the parsing falls back to a fixed height
            // of 300 in the catch below.
            try
            {
                // Aguardar um pouco para o conteúdo carregar completamente
                await Task.Delay(300);

                // The script's last expression is its value; it takes the largest of the body and
                // root element scroll, offset and client heights so whichever element reports the
                // full content size wins.
                var script = @"
                    function getContentHeight() {
                        var body = document.body;
                        var html = document.documentElement;
                        return Math.max(
                            body.scrollHeight, body.offsetHeight,
                            html.clientHeight, html.scrollHeight, html.offsetHeight
                        );
                    }
                    getContentHeight();
                ";

                // The value comes back as a string that may be null, empty or whitespace, which
                // the check below filters out.
                var result = await wv.EvaluateJavaScriptAsync(script);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // Strips surrounding double quotes so a quoted number such as "350" still
                    // parses.
                    result = result.Trim('"');
                    // Zero, negative or non-numeric results leave the current height request
                    // untouched.
                    if (double.TryParse(result, out double contentHeight) && contentHeight > 0)
                    {
                        // With a maximum popup height of 720 this leaves 560 for the WebView.
                        var availableHeight = maxPopupHeight - 160; // Headers e footer
                        // Adds 40 of slack to the measured height; a 350 high page gives min(390,
                        // 560) = 390, and a 2000 high page is capped at 560.
                        var adjustedHeight = Math.Min(contentHeight + 40, availableHeight);
                        // Enforces the same 200 floor as MinimumHeightRequest; a 100 high page
                        // gives 140, raised to 200.
                        wv.HeightRequest = Math.Max(adjustedHeight, 200);
                    }
                }
            }
            catch (Exception)
            {
                // wv is known to be non-null here because the null check ran before the try.
                wv.HeightRequest = 300;
            }
        };

        // Wraps the WebView so the padding surrounds it inside the ScrollView.
        var contentStack = new StackLayout
        {
            Children = { webView },
            Padding = new Thickness(20, 15, 20, 25),
            BackgroundColor = Colors.Transparent
        };
        // Until the Navigated handler resizes it, the WebView's height comes from its
        // MinimumHeightRequest of 200.
        scrollView.Content = contentStack;

        // Linha divisória
        var divider = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = Color.FromArgb("#E5E7EB"),
            Margin = new Thickness(0, 10, 0, 0)
        };

        // Footer
        var footerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 15,
            Padding = new Thickness(20, 20, 20, 25),
            BackgroundColor = Color.FromArgb("#F8FAFC")
        };

        // Footer button repeats the header close action as a larger, accent-coloured target.
        var closeButtonFooter = new Button
        {
            Text = "Fechar",
            TextColor = Colors.White,
            BackgroundColor = primaryColor,
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 8,
            Padding = new Thickness(20, 12),
            HorizontalOptions = LayoutOptions.Center
        };
        // Both close buttons call CloseAsync and the handler does not wait on the returned Task.
        closeButtonFooter.Clicked += (s, e) => CloseAsync();

        // The footer stack is centred horizontally and holds only this button.
        footerStack.Add(closeButtonFooter);

        // Montar grid principal
        mainGrid.Add(headerGrid, 0, 0);
        // The scroll view takes the star row, so it gets the height left after the auto-sized
        // header, divider and footer, within the border's minimum and maximum height.
        mainGrid.Add(scrollView, 0, 1);
        // The divider's top margin of 10 separates it from the scrolling content above.
        mainGrid.Add(divider, 0, 2);
        mainGrid.Add(footerStack, 0, 3);

        // The Border's width and height limits set the popup size; assigning the finished tree as
        // Content is the last step, after all children are attached.
        mainBorder.Content = mainGrid;
        Content = mainBorder;
    }

    // CSS responsivo para imagens e elementos
    private string CreateResponsiveHtml(string content)
    {
        // Interpolated verbatim string: doubled braces produce literal CSS braces and attributes
        // use single quotes so no escaping is needed; only {content} is substituted, without
        // encoding, so it renders as markup. The viewport meta turns off user zoom, and the 480 px
        // media query shrinks body, heading and table fonts on narrow viewports.
        return $@"
        <!DOCTYPE html>
        <html>
        <head>
            <meta name='viewport' content='width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no'>
            <meta charset='UTF-8'>
            <style>
                * {{
                    box-sizing: border-box;
                }}
                
                body {{
                    background-color: transparent;
                    color: #374151;
                    font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, 'Helvetica Neue', Arial, sans-serif;
                    margin: 0;
                    padding: 0;
                    line-height: 1.6;
                    word-wrap: break-word;
                    overflow-x: hidden;
                    font-size: 16px;
                }}
                
                html {{
                    overflow-x: hidden;
                    background-color: transparent;
                }}
                
                /* Responsividade para imagens */
                img {{
                    max-width: 100%;
                    height: auto;
                    display: block;
                    margin: 10px auto;
                    border-radius: 8px;
                    box-shadow: 0 2px 8px rgba(0,0,0,0.1);
                }}
                
                /* Responsividade para vídeos */
                video, iframe {{
                    max-width: 100%;
                    height: auto;
                    display: block;
                    margin: 10px auto;
                    border-radius: 8px;
                }}
                
                /* Estilização de texto */
                h1, h2, h3, h4, h5, h6 {{
                    color: #1F2937;
                    margin-top: 20px;
                    margin-bottom: 10px;
                    line-height: 1.3;
                }}
                
                h1 {{ font-size: 24px; }}
                h2 {{ font-size: 20px; }}
                h3 {{ font-size: 18px; }}
                h4 {{ font-size: 16px; }}
                
                p {{
                    margin: 10px 0;
                    text-align: justify;
                }}
                
                ul, ol {{
                    margin: 10px 0;
                    padding-left: 20px;
                }}
                
                li {{
                    margin: 5px 0;
                }}
                
                /* Estilização de tabelas */
                table {{
                    width: 100%;
                    border-collapse: collapse;
                    margin: 15px 0;
                    font-size: 14px;
                }}
                
                th, td {{
                    border: 1px solid #E5E7EB;
                    padding: 8px 12px;
                    text-align: left;
                }}
                
                th {{
                    background-color: #F9FAFB;
                    font-weight: bold;
                    color: #374151;
                }}
                
                /* Estilização de código */
                code {{
                    background-color: #F3F4F6;
                    padding: 2px 6px;
                    border-radius: 4px;
                    font-family: 'Courier New', monospace;
                    font-size: 14px;
                }}
                
                pre {{
                    background-color: #F3F4F6;
                    padding: 15px;
                    border-radius: 8px;
                    overflow-x: auto;
                    margin: 15px 0;
                }}
                
                pre code {{
                    background-color: transparent;
                    padding: 0;
                }}
                
                /* Estilização de links */
                a {{
                    color: #8B5CF6;
                    text-decoration: none;
                }}
                
                a:hover {{
                    text-decoration: underline;
                }}
                
                /* Estilização de blocos de citação */
                blockquote {{
                    border-left: 4px solid #8B5CF6;
                    margin: 15px 0;
                    padding: 10px 20px;
                    background-color: #F8FAFC;
                    font-style: italic;
                }}
                
                /* Responsividade para telas pequenas */
                @media (max-width: 480px) {{
                    body {{
                        font-size: 14px;
                    }}
                    
                    h1 {{ font-size: 20px; }}
                    h2 {{ font-size: 18px; }}
                    h3 {{ font-size: 16px; }}
                    
                    table {{
                        font-size: 12px;
                    }}
                    
                    th, td {{
                        padding: 6px 8px;
                    }}
                }}
                
                /* Melhorias para WebView2 no Windows */
                @media screen and (-ms-high-contrast: active), (-ms-high-contrast: none) {{
                    body {{
                        -ms-text-size-adjust: 100%;
                        -webkit-text-size-adjust: 100%;
                    }}
                }}
            </style>
        </head>
        <body>
            {content}
        </body>
        </html>";
    }
}

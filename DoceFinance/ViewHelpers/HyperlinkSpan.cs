/*
 * Defines an underlined span inside formatted text that reacts to taps by navigating within the
 * Shell app or opening an external link. Two bindable properties hold the targets. The tap command
 * added in the constructor reads them only when tapped, so values bound after construction still
 * apply.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace DoceFinance.ViewHelpers;

public class HyperlinkSpan : Span
{
    public static readonly BindableProperty UrlProperty =
        BindableProperty.Create(nameof(Url), typeof(string), typeof(HyperlinkSpan), null, BindingMode.OneWay);

    public static readonly BindableProperty RouteProperty =
        BindableProperty.Create(nameof(Route), typeof(string), typeof(HyperlinkSpan), null, BindingMode.OneWay);

    public string Url
    {
        get => (string)GetValue(UrlProperty);
        set => SetValue(UrlProperty, value);
    }

    public string Route
    {
        get => (string)GetValue(RouteProperty);
        set => SetValue(RouteProperty, value);
    }

    public HyperlinkSpan()
    {
        // Estilo padrão de link
        TextDecorations = TextDecorations.Underline;

        // Comando de clique
        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(async () =>
            {
                // Route takes priority: when both are set, only the Shell navigation runs. When
                // neither holds non-whitespace text, the tap does nothing.
                if (!string.IsNullOrWhiteSpace(Route))
                {
                    // Navegação Shell
                    await Shell.Current.GoToAsync(Route);
                }
                else if (!string.IsNullOrWhiteSpace(Url))
                {
                    // Abrir navegador externo
                    await Launcher.OpenAsync(Url);
                }
            })
        });
    }
}

/*
 * Holds the value converters that XAML bindings use to turn stock states, ingredient states,
 * quantities, percentages, booleans and theme choices into colors, texts, icons, widths, delays
 * and visibility flags. Each converter stands alone and keeps no state beyond its settable output
 * properties. The ones with a static Instance can be shared through that one object, while the
 * others are created wherever they are declared. Apart from the two converters that cast straight
 * to bool, Convert answers null or unexpected input with a fixed default instead of throwing. Most
 * ConvertBack methods throw NotSupportedException, so those converters only suit one-way bindings.
 */
using System.Globalization;
using DoceFinance_Domain;

namespace DoceFinance.ViewHelpers
{
    namespace ConversorHelper
    {
        /// <summary>
        /// Colors a quantity red when it is above zero and dim grey otherwise.
        /// </summary>
        public class QuantidadeToColorConverter : IValueConverter
        {
            /// <summary>
            /// Shared instance for bindings that reference the converter statically; sharing works
            /// because the class holds no state.
            /// </summary>
            public static readonly QuantidadeToColorConverter Instance = new();

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Parses the text form of any value, so numbers and numeric strings both work. The
                // TryParse overload without a provider uses the current culture rather than the
                // culture argument, so whether "1,5" parses depends on the device locale. For
                // example, 3 gives Red, while "0", "abc" and null give DimGrey.
                if (value is not null && decimal.TryParse(value.ToString(), out var quantidade))
                {
                    return quantidade > 0 ? Colors.Red : Colors.DimGrey;
                }

                return Colors.DimGrey;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Highlights the theme item that equals the current selection, given the item and the
        /// selected theme as the two bound values.
        /// </summary>
        public class TemaSelectionConverter : IMultiValueConverter
        {
            public static readonly TemaSelectionConverter Instance = new();

            public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
            {
                // Needs exactly two values, both TemaGeral; any other count or type, including a
                // null selection, falls through to Transparent.
                if (values != null && values.Length == 2 && values[0] is TemaGeral item && values[1] is TemaGeral selected)
                {
                    // Compared with ==, so equality follows TemaGeral's own operator if it defines
                    // one, or reference identity if it does not.
                    return item == selected ? Color.FromArgb("#9FACF8") : Colors.Transparent;
                }

                return Colors.Transparent;
            }

            /// <summary>
            /// Implemented explicitly, so this method is reachable only through the
            /// IMultiValueConverter interface, which is how bindings call it.
            /// </summary>
            object?[]? IMultiValueConverter.ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class EqualConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                // A null value yields null rather than false; otherwise the value's own Equals
                // decides, so a boxed int 1 does not equal the string "1" and the parameter must
                // have the value's type to match.
                return value?.Equals(parameter);
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class InverseBoolConverter : IValueConverter
        {
            public static readonly InverseBoolConverter Instance = new();

            /// <summary>
            /// Non-bool input, including null, converts to true.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
                => value is bool b ? !b : true;

            /// <summary>
            /// Negates in both directions, so a two-way binding round-trips: true goes out as false
            /// and comes back as true. Non-bool input goes back as false.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
                => value is bool b ? !b : false;
        }

        public class BoolToObjectConverter : IValueConverter
        {
            /// <summary>
            /// Both outputs are set where the converter is declared; if left unset they return bare
            /// object instances.
            /// </summary>
            public object TrueObject { get; set; } = new();
            public object FalseObject { get; set; } = new();

            public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                // Only an actual true selects TrueObject; false, null and any non-bool value all
                // select FalseObject.
                if (value is bool b && b)
                    return TrueObject;
                else
                    return FalseObject;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class BoolToColorSecondConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The unboxing cast needs a bool: null throws NullReferenceException and any other
                // type throws InvalidCastException, so the bound property must always hold a bool.
                return (bool)value ? Color.FromArgb("#4C63D2") : Color.FromArgb("#23223f");
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class BoolToTextConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The binding must deliver a bool, or the cast throws.
                return (bool)value ? "Criado" : "Não Criado";
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        /// <summary>
        /// Gives the background fill for each stock state. EstadoStockToTextColorConverter and
        /// EstadoStockToAlertBorderConverter map the same states to text and border colors.
        /// </summary>
        public class EstadoStockToColorConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // The default arm catches enum values outside the three named states, such as a
                // number cast to the enum; non-enum input also falls to Gray.
                return value is EstadoStockMateriaPrima estado
                    ? estado switch
                    {
                        EstadoStockMateriaPrima.EmStock => Color.FromArgb("#E9FCF0"),
                        EstadoStockMateriaPrima.Baixo => Color.FromArgb("#FFFAEB"),
                        EstadoStockMateriaPrima.Esgotado => Color.FromArgb("#FFF2F4"),
                        _ => Colors.Gray
                    }
                    : Colors.Gray;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class EstadoStockToTextColorConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Uses the same state-to-result layout as the background converter, so a new stock
                // state needs an arm in each of these converters or it shows Gray.
                return value is EstadoStockMateriaPrima estado
                    ? estado switch
                    {
                        EstadoStockMateriaPrima.EmStock => Color.FromArgb("#289C5D"),
                        EstadoStockMateriaPrima.Baixo => Color.FromArgb("#B4A33A"),
                        EstadoStockMateriaPrima.Esgotado => Color.FromArgb("#F32F54"),
                        _ => Colors.Gray
                    }
                    : Colors.Gray;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class EstadoStockToAlertBorderConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // EmStock has no arm here, so it gets Transparent like unknown states, and only
                // Baixo and Esgotado draw a visible border.
                return value is EstadoStockMateriaPrima estado
                    ? estado switch
                    {
                        EstadoStockMateriaPrima.Baixo => Color.FromArgb("#F7CB4D"),
                        EstadoStockMateriaPrima.Esgotado => Color.FromArgb("#F9C3CD"),
                        _ => Colors.Transparent
                    }
                    : Colors.Transparent;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class IsGreaterThanZeroConverter : IValueConverter
        {
            public static readonly IsGreaterThanZeroConverter Instance = new();

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // value?.ToString() turns null into a null string, which TryParse rejects, so null
                // gives false. Parsing uses the current culture, as in QuantidadeToColorConverter.
                // For example, 0.01 gives true, while 0 and -2 give false.
                if (decimal.TryParse(value?.ToString(), out decimal number))
                    return number > 0;

                return false;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class IsNotNullConverter : IValueConverter
        {
            public static readonly IsNotNullConverter Instance = new();

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Reports only whether a value is present; an empty string or zero still counts as
                // present.
                return value != null;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class EstadoStockToIconConverter : IValueConverter
        {
            public static readonly EstadoStockToIconConverter Instance = new();

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Maps each stock state to a FluentUI member; any other state, or input that is
                // not the enum, gets the question-circle member.
                if (value is DoceFinance_Domain.EstadoStockMateriaPrima estado)
                {
                    return estado switch
                    {
                        DoceFinance_Domain.EstadoStockMateriaPrima.EmStock =>
                            FluentUI.checkmark_circle_20_regular,
                        DoceFinance_Domain.EstadoStockMateriaPrima.Baixo =>
                            FluentUI.warning_20_regular,
                        DoceFinance_Domain.EstadoStockMateriaPrima.Esgotado =>
                            FluentUI.dismiss_circle_20_regular,
                        _ => FluentUI.question_circle_20_regular
                    };
                }

                return FluentUI.question_circle_20_regular;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class PercentagemToColorConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Uses three bands: 0 to 20 inclusive, above 20 up to 50 inclusive, and above 50.
                // For example, 20 lands in the first band, 20.5 and 50 in the second, and 50.01 in
                // the third. Negative numbers and NaN match no band and drop to the fallback.
                // Boxed int or float values pass neither type check and also get the fallback.
                if (value is double percentagem)
                {
                    if (percentagem >= 0 && percentagem <= 20) return Color.FromArgb("#F6A7B1");
                    if (percentagem > 20 && percentagem <= 50) return Color.FromArgb("#FDE38C");
                    if (percentagem > 50) return Color.FromArgb("#75D494");
                }

                if (value is decimal percentagemDecimal)
                {
                    // Converting the decimal to double lets both branches share the same band
                    // limits.
                    var p = (double)percentagemDecimal;
                    if (p >= 0 && p <= 20) return Color.FromArgb("#F6A7B1");
                    if (p > 20 && p <= 50) return Color.FromArgb("#FDE38C");
                    if (p > 50) return Color.FromArgb("#75D494");
                }

                return Color.FromArgb("#E0E0E0"); // Cor neutra/fallback
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class EstadoStockToMessageConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Unknown states and non-enum input give an empty string, so the bound label shows
                // no text.
                return value is EstadoStockMateriaPrima estado
                    ? estado switch
                    {
                        EstadoStockMateriaPrima.EmStock => "Em stock • Suficiente para produção",
                        EstadoStockMateriaPrima.Baixo => "Atenção: Stock abaixo do mínimo",
                        EstadoStockMateriaPrima.Esgotado => "Stock esgotado • Necessário previsão",
                        _ => string.Empty
                    }
                    : string.Empty;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class FiltroToColorConverter : IValueConverter
        {
            public static readonly FiltroToColorConverter Instance = new();

            /// <summary>
            /// Works on text, so it accepts either the enum itself or a string, and matches enum
            /// names while ignoring case: "esgotado" and Esgotado give the same color. Null,
            /// EmStock and any other text all get the final color.
            /// </summary>
            public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                string? valor = value?.ToString();

                // The == true test turns the null that ?. yields for a null value into false.
                if (valor?.Equals(EstadoStockMateriaPrima.Esgotado.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                    return Color.FromArgb("#F32F54");

                if (valor?.Equals(EstadoStockMateriaPrima.Baixo.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                    return Color.FromArgb("#B4A33A");

                return Color.FromArgb("#289C5D");
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class PercentagemToWidthConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                if (value is double percentagem)
                {
                    // Garante que está entre 0 e 100, e multiplica por um width base
                    var larguraBase = 300.0; // ajusta para o tamanho desejado da ProgressBar
                    // Clamps the value to 0–100 and then scales it to the 300-unit base. For
                    // example, 45 gives 135, 150 gives 300 and -10 gives 0.
                    return Math.Max(0, Math.Min(percentagem, 100)) / 100 * larguraBase;
                }

                // Boxed int values match neither branch and return 0.0, so the binding must supply
                // a double or a decimal.
                if (value is decimal percentagemDecimal)
                {
                    var p = (double)percentagemDecimal;
                    // This base must equal the one in the double branch, or the two input types
                    // would draw bars of different lengths for the same percentage.
                    var larguraBase = 300.0;
                    return Math.Max(0, Math.Min(p, 100)) / 100 * larguraBase;
                }

                return 0.0;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class IsNotNullOrEmptyConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Tests the value's text, so whitespace-only text counts as non-empty, and an
                // object whose ToString returns an empty string counts as empty; null gives false.
                return !string.IsNullOrEmpty(value?.ToString());
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        public class StatusIngredienteConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Gives each of the four ingredient states its own status text; unknown states and
                // non-enum input give an empty string.
                return value is EstadoIngrediente estado
                    ? estado switch
                    {
                        EstadoIngrediente.PlanoFalta => "Falta (Planear Compra)",
                        EstadoIngrediente.Encomendado => "Ingrediente Reservado",
                        EstadoIngrediente.Completo => "Stock Suficiente",
                        EstadoIngrediente.CompraSugerida => "Falta Crítica: Nem stock nem plano.",
                        _ => string.Empty
                    }
                    : string.Empty;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        #region Converters

        public class EstadoToPrioridadeConverter : IValueConverter
        {
            public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Matches the state by its exact, case-sensitive name, so the bound property must
                // be a string; an enum value is not a string and gives "Desconhecido".
                if (value is string estado)
                {
                    return estado switch
                    {
                        "Critico" => "Falta Critica:",
                        "PlanoFalta" => "Falta:",
                        "Encomendado" => "Reservado:",
                        "Completo" => "Completo:",
                        "CompraSugerida" => "Falta   Critica:",
                        _ => "Desconhecido"
                    };
                }
                return "Desconhecido";
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
        }

        public class NumberToTextConverter : IValueConverter
        {
            public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Only a boxed decimal is formatted, so int, double and null inputs all produce
                // the zero text. Interpolation uses the current culture and keeps the decimal's
                // scale: 2.50m gives "Necessário 2.50" under a culture with a dot separator and
                // "Necessário 2,50" under Portuguese.
                if (value is decimal quantidade)
                    return $"Necessário {quantidade}";

                return "Necessário 0";
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
        }

        public class UrgenciaCompraConverter : IMultiValueConverter
        {
            public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
            {
                // Ignores the values and the parameter and returns one fixed color, so every
                // binding through it gets the same result.
                return Color.FromArgb("#BEC5EA");

            }

            public object?[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public class IndexToDelayConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Returns an int, so index 0 gives 0 and index 3 gives 300. Any input that is not
                // an int, including null, gives 0.
                if (value is int index)
                    return index * 100; // 100ms de atraso entre cada card

                return 0;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true when at least one of the first two values has non-blank text; for example,
        /// ("", "abc") gives true and (null, "   ") gives false. Values after the second are
        /// ignored.
        /// </summary>
        public class MultiConditionVisibilityConverter : IMultiValueConverter
        {
            public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
            {
                // A null array or fewer than two values means hidden.
                if (values == null || values.Length < 2)
                    return false;

                // Null, empty and whitespace-only text are all normalized to a single space, so
                // the final test compares against one blank marker.
                var descData = string.IsNullOrWhiteSpace(values[0]?.ToString()) ? " " : values[0]?.ToString();
                var descOperacoes = string.IsNullOrWhiteSpace(values[1]?.ToString()) ? " " : values[1]?.ToString();

                // Para já, só verificamos se NÃO ambos estão vazios
                return !(descData == " " && descOperacoes == " ");
            }

            public object?[]? ConvertBack(object? value, Type[]? targetTypes, object? parameter, System.Globalization.CultureInfo? culture)
                => throw new NotSupportedException();
        }

        public class ImageStatusConverter : IValueConverter
        {
            #region Propriedades
            /// <summary>
            /// Both image names can be overridden where the converter is declared.
            /// </summary>
            public string ImagemPrincipal { get; set; } = "fendevo_avatar.png";
            public string ImagemFallback { get; set; } = "default_image.png";
            #endregion

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                // Only a true flag selects the main image; false, null and non-bool values get the
                // fallback.
                if (value is bool temFoto && temFoto)
                    return ImagemPrincipal;

                return ImagemFallback;
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
        #endregion

    }
}

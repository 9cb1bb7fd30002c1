/*
 * Formats decimals for display with a space as the thousands separator and a comma as the decimal
 * separator, and parses such text back into a decimal. Whole numbers are shown without decimal
 * places.
 */
using System.Globalization;

namespace DoceFinance.ViewHelpers.ConversorHelper;

public class DecimalToCurrencyConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is decimal decimalValue)
        {

            // Exibe sem casas decimais se for inteiro
            var customCulture = (CultureInfo)culture.Clone();
            // The culture is cloned first because the one passed in may be read-only, and only the
            // copy's separators are changed.
            customCulture.NumberFormat.NumberGroupSeparator = " "; // usa espaço como milhar
            customCulture.NumberFormat.NumberDecimalSeparator = ","; // vírgula para decimal

            // Whole values use N0 and others use N2, so 1123 shows as "1 123" and 12.5 shows as
            // "12,50".
            if (decimalValue % 1 == 0)
            {
                return decimalValue.ToString("N0", customCulture); // ex: 1123 → "1 123"
            }
            else
            {
                return decimalValue.ToString("N2", customCulture); // ex: 1123,45 → "1 123,45"
            }

        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Remove os espaços antes mesmo de tratar os outros casos
        if (value is string strValue)
        {
            // Spaces are stripped first, so "1 123,45" reaches TryParse as "1123,45" and parses to
            // 1123.45.
            strValue = strValue.Replace(" ", string.Empty);

            // Falls back to the current culture when the binding supplies none.
            var customCulture = (CultureInfo)(culture ?? CultureInfo.CurrentCulture).Clone();
            customCulture.NumberFormat.NumberGroupSeparator = " ";
            customCulture.NumberFormat.NumberDecimalSeparator = ",";

            if (decimal.TryParse(strValue, NumberStyles.Number, customCulture, out decimal result))
            {
                return result;
            }
        }

        // Non-string input and text that does not parse both yield 0.
        return 0M;

    }
}

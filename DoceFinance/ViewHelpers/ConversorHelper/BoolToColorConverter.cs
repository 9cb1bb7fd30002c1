/*
 * Maps a bound bool to a status color that depends on the converter parameter, for one-way
 * bindings.
 */
using System.Globalization;

namespace DoceFinance.ViewHelpers.ConversorHelper;

public class BoolToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-bool values, and bools with a parameter other than the four recognized strings, fall
        // through to Colors.Transparent.
        if (value is bool boolValue)
        {
            // converter generico para alterar cores

            string param = parameter as string;

            // For "Despesa", false gives orange, while the other three parameters give red on
            // false; true gives the same green for all four.
            if (param == "Despesa")
            {
                // light theme
                if (!boolValue)
                    return Color.FromArgb("#F59E0B"); //orange

                return Color.FromArgb("#065F46"); // Green
            }

            if (param == "Stock")
            {
                // light theme
                if (!boolValue)
                    return Color.FromArgb("#DC2626"); //red

                return Color.FromArgb("#065F46"); // Green    
            }

            if (param == "Cliente")
            {
                // light theme
                if (!boolValue)
                    return Color.FromArgb("#DC2626"); //red

                return Color.FromArgb("#065F46"); // Green    
            }

            if (param == "Licenca")
            {
                // light theme
                if (!boolValue)
                    return Color.FromArgb("#DC2626"); //red

                return Color.FromArgb("#065F46"); // Green    
            }
 


        }
        return Colors.Transparent;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}

using System.Globalization;

namespace DoceFinance.ViewHelpers.ConversorHelper;

public class EstadoStockToAlertBackgroundConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Only the first bound value is read. A null or non-string value gets the default grey.
        if (values[0] is string estado)
        {
            // Matching is exact and case-sensitive. "Insuficiente" and "Sem Stock" share the same
            // red background.
            return estado switch
            {
                "Parcial" => Color.FromArgb("#FFFBEB"), // Atenção - Fundo amarelo claro
                "Insuficiente" => Color.FromArgb("#FEF2F2"), // Erro - Fundo vermelho claro
                "Sem Stock" => Color.FromArgb("#FEF2F2"), // Erro - Fundo vermelho claro
                _ => Color.FromArgb("#F8FAFC") // Padrão - Fundo cinza claro
            };
        }

        return Color.FromArgb("#F8FAFC");// Padrão - Fundo cinza claro
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}

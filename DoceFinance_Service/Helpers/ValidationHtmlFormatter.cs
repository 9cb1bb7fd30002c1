using FluentValidation;
using FluentValidation.Results;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DoceFinance_Service.Helpers;

public static class ValidationHtmlFormatter
{
    /// <summary>
    /// Versão HTML agrupada por propriedade (evita repetir o título do grupo para cada erro).
    /// </summary>
    public static string ToHtmlGroupedByProperty<TValidator>(FluentValidation.Results.ValidationResult result) where TValidator : IValidator
    {
        // Returns an empty string when there is nothing to show, so callers can test the output
        // for emptiness instead of checking IsValid.
        if (result is null || result.IsValid)
            return string.Empty;

        // Null when TValidator does not derive from AbstractValidator<T>; the title lookup then
        // skips the model attributes.
        var modelType = GetValidatorModelType(typeof(TValidator));
        // Errors with a null property name fall into one untitled group, keyed by the empty
        // string.
        var grouped = result.Errors
            .GroupBy(e => e.PropertyName ?? string.Empty)
            .ToList();

        // Inline styles are used so the block renders the same wherever the string is injected,
        // with no stylesheet needed.
        StringBuilder sb = new StringBuilder();
        sb.Append("<div style='background-color:#fff3f3;border:1px solid #e0b4b4;border-radius:6px;");
        sb.Append("padding:10px 15px;margin:8px 0;font-family:Segoe UI,Arial,sans-serif;font-size:14px;");
        sb.Append("color:#9f3a38;'>");

        foreach (var group in grouped)
        {
            string prop = group.Key;
            // Only the first error of a group decides the title, so every error sharing a property
            // name shares that heading.
            var firstError = group.FirstOrDefault();

            // Resolve o título do grupo: título customizado/CustomState -> [DisplayName]/[Display] do modelo -> fallback
            string groupTitle = GetBestDisplayName(modelType, prop, firstError);
            if (!string.IsNullOrWhiteSpace(groupTitle))
            {
                // Titles and messages are HTML-encoded because they may come from user input or
                // custom labels.
                sb.AppendFormat("<h5 style='margin:6px 0 4px;font-size:15px;font-weight:bold;color:#7d2c2c;'>{0}</h5>",
                    WebUtility.HtmlEncode(groupTitle));
            }

            sb.Append("<ul style='margin:0 0 8px 18px;padding:0;'>");
            foreach (var error in group)
            {
                sb.AppendFormat("<li style='list-style-type:disc;margin:2px 0;'>{0}</li>",
                    WebUtility.HtmlEncode(error.ErrorMessage));
            }
            sb.Append("</ul>");
        }

        sb.Append("</div>");
        return sb.ToString();
    }

    // ---------------------------
    // Helpers
    // ---------------------------

    private static Type? GetValidatorModelType(Type validatorType)
    {
        // Procura o AbstractValidator<T> na cadeia de herança
        var t = validatorType;
        // Walks up the base types until it reaches the closed AbstractValidator<T>; it ends at
        // null when no such base exists.
        while (t is not null && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(AbstractValidator<>)))
            t = t.BaseType!;
        return t?.GetGenericArguments()[0];
    }

    /// <summary>
    /// Estratégia em cascata:
    ///   1) Título customizado (WithName) ou CustomState em string.
    ///   2) Anotações [DisplayName] e [Display] na propriedade do modelo.
    ///   3) PascalCase → "Título Legível" como fallback.
    /// </summary>
    private static string? GetBestDisplayName(Type? modelType, string propertyName, ValidationFailure? error)
    {
        // Errors not tied to a property get no heading, only their list items.
        if (string.IsNullOrWhiteSpace(propertyName)) return null;

        // 1) Títulos customizados gravados em error.PropertyName (com espaços/pontuação) ou em CustomState.
        var fvCustomName = GetFluentValidationCustomName(error, propertyName);
        if (!string.IsNullOrEmpty(fvCustomName)) return fvCustomName;

        // 2) DisplayName/Display attribute on the model property.
        if (modelType is not null)
        {
            var attDisplayName = GetDisplayNameFromModelProperty(modelType, propertyName);
            if (!string.IsNullOrEmpty(attDisplayName)) return attDisplayName;
        }

        // 3) Fallback: torna o "PascalCase" em "Título com Espaços".
        return SplitPascal(propertyName);
    }

    /// <summary>
    /// Detecta títulos customizados passados por WithName, por exemplo:
    ///   RuleFor(p => p.NomeReceita).WithName("Nome da Receita") → PropertyName = "Nome da Receita"
    /// 
    /// Se o PropertyName contém espaço, traços, parênteses ou outros caracteres de pontuação,
    /// é tratado como título. Caso contrário, usa o CustomState quando for uma string.
    /// </summary>
    private static string? GetFluentValidationCustomName(ValidationFailure? error, string originalPropertyName)
    {
        // A name such as "Nome da Receita", set through WithName, counts as a title because of
        // its spaces; "NomeReceita" does not.
        if (!string.IsNullOrEmpty(error?.PropertyName))
        {
            var currentName = error.PropertyName;
            
            // Se o PropertyName tem espaços/pontuação → é um título.
            bool isCustomTitle = (currentName.Contains(" ") || 
                                 currentName.Contains("-") || 
                                 currentName.Contains("(") || 
                                 currentName.Contains(")") ||
                                 currentName.Any(c => char.IsWhiteSpace(c) || char.IsPunctuation(c)));
            
            // A dotted path such as "Itens[0].Nome" also counts as a title, because '.', '[' and
            // ']' are punctuation.
            if (isCustomTitle) return currentName;
        }

        // Fallback: verifica o error.CustomState
        if (error?.CustomState is not null)
        {
            // A CustomState that is not a string is ignored.
            var labelState = error.CustomState as string;
            if (labelState is not null) return labelState;
        }

        return null;
    }

    /// <summary>
    /// Busca o [DisplayName] ou [Display] na propriedade correspondente do modelo.
    /// </summary>
    private static string? GetDisplayNameFromModelProperty(Type modelType, string propertyName)
    {
        if (modelType is null || string.IsNullOrWhiteSpace(propertyName)) return null;

        // Procura propriedade exata; se não existir, tenta ignorando maiúsculas/minúsculas.
        var prop = modelType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance)
                    ?? modelType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                .FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
        if (prop is null) return null;

        var dn = prop.GetCustomAttribute<DisplayNameAttribute>();
        // [DisplayName] wins over [Display] when both are present.
        if (dn?.DisplayName is { Length: > 0 } s1) return s1;

        var dp = prop.GetCustomAttribute<DisplayAttribute>();
        if (dp?.GetName() is { Length: > 0 } s2) return s2;

        return null;
    }

    private static string SplitPascal(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return s;
        // Example: "ValorTotalPedido" becomes "Valor Total Pedido". Runs of capitals stay
        // together, so "UsuarioID" becomes "Usuario ID".
        var sp = Regex.Replace(s, "([a-z])([A-Z])", "$1 $2");
        sp = sp.Replace("_", " ");
        // Only the first letter is upper-cased; for example, "horas_dia" becomes "Horas dia".
        return sp.Length > 0 ? char.ToUpper(sp[0]) + (sp.Length > 1 ? sp[1..] : "") : sp;
    }
}

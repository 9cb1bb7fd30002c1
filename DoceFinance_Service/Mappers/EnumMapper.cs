/*
 * Converts display text back to enum values and lists the display text of every value in an enum,
 * both built on ToText.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoceFinance_Service.Mappers
{
    public static partial class EnumMapper
    {

        public static TEnum FromText<TEnum>(string text) where TEnum : Enum
        {
            // Input is trimmed and both sides lowercased, so case and padding are ignored; text
            // with no match throws ArgumentException.
            var search = text.Trim().ToLowerInvariant();

            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                if (ToText(value).ToLowerInvariant() == search)
                    return value;
            }

            throw new ArgumentException($"Valor '{text}' não encontrado no enum {typeof(TEnum).Name}");
        }


        public static List<string> List<TEnum>() where TEnum : Enum
        {
            return Enum.GetValues(typeof(TEnum))
                       .Cast<TEnum>()
                       .Select(e => ToText(e))
                       .ToList();
        }
    }
}

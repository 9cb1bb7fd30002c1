/*
 * Extension that reads an optional decimal from a navigation query dictionary, returning null when
 * the key is missing, the value is null, or the text cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DoceFinance.ViewHelpers
{
    public static class QueryHelper
    {
        public static decimal? ParseDecimalFromQuery(this IDictionary<string, object> query, string key)
        {
            if (!query.TryGetValue(key, out var rawValue) || rawValue == null)
                return null;

            // Numeric types convert directly. Anything else is parsed as text with the invariant
            // culture, so "1,234.5" gives 1234.5.
            return rawValue switch
            {
                decimal d => d,
                double d => Convert.ToDecimal(d),
                float f => Convert.ToDecimal(f),
                int i => i,
                long l => Convert.ToDecimal(l),
                _ => decimal.TryParse(rawValue.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var result) ? result : null
            };
        }
    }
}

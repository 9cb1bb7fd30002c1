/*
 * Converts a quantity between a fixed set of unit pairs: g and kg, ml and l, un and dz, plus the
 * identity case. Any other pair throws InvalidOperationException.
 */
using System;

namespace DoceFinance_Service.Helpers
{
    public static class UnidadeHelper
    {
        public static decimal Converter(
            decimal quantidade,
            decimal fatorConversao,
            string unidadeOrigem,
            string unidadeDestino)
        {
            // This check is case-insensitive but untrimmed. So "KG" to "kg" returns here, while "
            // kg" to "kg" falls through to the trimmed checks. Two nulls also return here, and a
            // single null throws at Trim.
            if (string.Equals(unidadeOrigem, unidadeDestino, StringComparison.OrdinalIgnoreCase))
                return quantidade;

            unidadeOrigem = unidadeOrigem.Trim().ToLower();
            unidadeDestino = unidadeDestino.Trim().ToLower();

            // Example: 2500 g gives 2.5 kg.
            if (unidadeOrigem == "g" && unidadeDestino == "kg")
                return quantidade / 1000m;

            if (unidadeOrigem == "kg" && unidadeDestino == "g")
                return quantidade * 1000m;

            if (unidadeOrigem == "ml" && unidadeDestino == "l")
                return quantidade / 1000m;

            if (unidadeOrigem == "l" && unidadeDestino == "ml")
                return quantidade * 1000m;

            // This is reached only when the units differ before trimming, such as "un " and "un".
            if (unidadeOrigem == "un" && unidadeDestino == "un")
                return quantidade;

            // No rounding is applied: 30 units give 2.5 dozen.
            if (unidadeOrigem == "un" && unidadeDestino == "dz")
                return quantidade / 12m;

            if (unidadeOrigem == "dz" && unidadeDestino == "un")
                return quantidade * 12m;

            throw new InvalidOperationException($"Conversão de unidade inválida: {unidadeOrigem} para {unidadeDestino}");
        }
    }
}

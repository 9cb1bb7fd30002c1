/*
 * Update input for an expense, keyed by DespesaID. It holds a decimal value, a bool fixed flag and
 * optional texts.
 */
using System;

namespace DoceFinance_Service.DTOs.Despesas;

public class AtualizarDespesaDTO
{
    public Guid DespesaID { get; set; }
    public string? NomeDespesa { get; set; }
    public decimal ValorDespesa { get; set; }
    public bool IsDespesaFixa { get; set; }
    public string? DescricaoDespesa { get; set; }
}

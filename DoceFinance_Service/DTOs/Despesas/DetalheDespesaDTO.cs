/*
 * Read model of an expense. Like the catalogue detail, its DataCriacao is a nullable string rather
 * than a DateTime.
 */
using System;

namespace DoceFinance_Service.DTOs.Despesas;

public class DetalheDespesaDTO
{
    public Guid DespesaID { get; set; }
    public string? NomeDespesa { get; set; }
    public bool IsDespesaFixa { get; set; }
    public string? DescricaoDespesa { get; set; }
    public decimal ValorDespesa { get; set; }
    public string? DataCriacao { get; set; }
}

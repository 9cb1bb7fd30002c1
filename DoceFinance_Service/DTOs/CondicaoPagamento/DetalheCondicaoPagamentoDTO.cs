/*
 * Read model of payment terms: the create fields plus CondicaoPagamentoID. TipoPagamento is kept
 * as text, not as an enum value.
 */
using System;

namespace DoceFinance_Service.DTOs.CondicaoPagamento;

public class DetalheCondicaoPagamentoDTO
{
    public Guid CondicaoPagamentoID { get; set; }
    public string? DescricaoCondicao { get; set; }
    public decimal DiasEntreParcelas { get; set; }
    public decimal NumeroParcelas { get; set; }
    public decimal PercentualDesconto { get; set; }
    public string TipoPagamento { get; set; } = string.Empty;
}

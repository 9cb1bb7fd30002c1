/*
 * Create input for an event, which carries its own payment terms. CriarCondicoesPagamentos starts
 * as a new, empty CriarCondicaoPagamentoDTO, so it is not null unless a caller sets it to null.
 */
using DoceFinance_Service.DTOs.CondicaoPagamento;
using System;

namespace DoceFinance_Service.DTOs.EventoPedido;

public class CriarEventoPedidoDTO
{
    public string? NomeEvento { get; set; }
    public DateTime DataEvento { get; set; }
    public int NumeroConvidados { get; set; }
    public string? LocalEvento { get; set; }
    public string TipoEvento { get; set; } = string.Empty;
    public string? ObservacoesEvento { get; set; }
    public CriarCondicaoPagamentoDTO CriarCondicoesPagamentos { get; set; } = new CriarCondicaoPagamentoDTO();
}

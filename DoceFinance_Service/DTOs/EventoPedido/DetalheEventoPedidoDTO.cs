/*
 * Read model of an event. Its payment terms are nested as a DetalheCondicaoPagamentoDTO that is
 * created up front, so reading its fields does not fail on null. TipoEvento is text, not an enum.
 */
using DoceFinance_Service.DTOs.CondicaoPagamento;
using System;

namespace DoceFinance_Service.DTOs.EventoPedido;

public class DetalheEventoPedidoDTO
{
    public Guid EventoPedidoID { get; set; }
    public string? NomeEvento { get; set; }
    public string? LocalEvento { get; set; }
    public string? ObservacoesEvento { get; set; }
    public int NumeroConvidados { get; set; }
    public string TipoEvento { get; set; } = string.Empty;
    public DateTime DataEvento { get; set; }
    public DetalheCondicaoPagamentoDTO DetalheCondicaoPagamento { get; set; } = new DetalheCondicaoPagamentoDTO();
}

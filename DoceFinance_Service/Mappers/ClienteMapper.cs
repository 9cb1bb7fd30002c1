/*
 * Builds one nested view of a client: the client's contact and profile fields, each of their
 * orders, each order's events and each event's payment condition. Enum fields at every level
 * (client classification, order state, event type, payment type) become display text through
 * EnumMapper.ToText. The mapping walks navigation properties directly, so the caller must supply a
 * client with Pedidos, each order's EventosPedido and each event's CondicaoPagamento already
 * loaded.
 */
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.EventoPedido;
using DoceFinance_Service.DTOs.Pedido;
using DoceFinance_Service.DTOs.CondicaoPagamento;
using DoceFinance_Domain.Model;


namespace DoceFinance_Service.Mappers
{
    public static class ClienteMapper
    {
        /// <summary>
        /// Both nested collections are materialised with ToList, so the returned DTO holds plain
        /// lists rather than deferred queries over the entity collections.
        /// </summary>
        public static DetalheClientePedidoDTO ToDetalheClientePedidoDTO(Tb_Clientes cliente)
        {
            // Null input gives an empty DTO instead of null.
            if (cliente == null)
                return new DetalheClientePedidoDTO();

            // Example: a client with two orders, the first holding three events, gives
            // DetalheClientePedidos with two entries and a ListaEventoPedido of three on the
            // first; every event gets its own new payment condition DTO, even when several events
            // point to the same condition.
            return new DetalheClientePedidoDTO
            {
                ClienteID = cliente.ClienteID,
                NomeCliente = cliente.NomeCliente,
                MoradaCliente = cliente.MoradaCliente,
                DetalheCliente = cliente.DetalheCliente,
                TelefoneCliente = cliente.TelefoneCliente,
                DataDeNascimento = cliente.DataDeNascimento,
                TelefoneAlternativoCliente = cliente.TelefoneAlternativoCliente,
                ClassificacaoCliente = EnumMapper.ToText(cliente.ClassificacaoCliente),

                DetalheClientePedidos = cliente.Pedidos.Select(p => new DetalhePedidoDTO
                {
                    PedidoID = p.PedidoID,
                    NomePedido = p.NomePedido,
                    EstadoPedido = EnumMapper.ToText(p.EstadoPedido),
                    DataEntrega = p.DataEntrega,
                    DescontoPedido = p.DescontoPedido,
                    ValorTotalPedido = p.ValorTotalPedido,
                    IsContinuo = p.IsContinuo,
                    ListaEventoPedido = p.EventosPedido.Select(i => new DetalheEventoPedidoDTO
                    {
                        EventoPedidoID = i.EventoPedidoID,
                        NomeEvento = i.NomeEvento,
                        LocalEvento = i.LocalEvento,
                        NumeroConvidados = i.NumeroConvidados,
                        ObservacoesEvento = i.ObservacoesEvento,
                        TipoEvento = EnumMapper.ToText(i.TipoEvento),
                        DataEvento = i.DataEvento,
                        DetalheCondicaoPagamento = new DetalheCondicaoPagamentoDTO
                        {
                            CondicaoPagamentoID = i.CondicaoPagamento.CondicaoPagamentoID,
                            DescricaoCondicao = i.CondicaoPagamento.DescricaoCondicao,
                            DiasEntreParcelas = i.CondicaoPagamento.DiasEntreParcelas,
                            NumeroParcelas = i.CondicaoPagamento.NumeroParcelas,
                            PercentualDesconto = i.CondicaoPagamento.PercentualDesconto,
                            TipoPagamento = EnumMapper.ToText(i.CondicaoPagamento.TipoPagamento)
                        }

                    }).ToList()
                }).ToList()
            };
        }
    }
}

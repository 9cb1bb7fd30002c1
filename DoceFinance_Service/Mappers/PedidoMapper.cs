/*
 * Maps order entities to and from DTOs. MapDtoToModel builds a new order graph from a creation
 * DTO: the order, its events and one payment condition per event. It gives each entity a fresh
 * Guid and converts text fields to enums through EnumMapper. MapClientToDetailClientOrderGenerated
 * flattens a client's generated order documents, across all of its orders, into one list. Both
 * methods return null for null input.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.Pedido;


namespace DoceFinance_Service.Mappers
{
    public static class PedidoMapper
    {
        public static Tb_Pedidos MapDtoToModel(Guid empresaID, Guid clienteId, CriarPedidoDTO pedidoDTO)
        {
            if (pedidoDTO == null)
            {
                return null;
            }

            // This one id serves both as the order's key and as each event's PedidoID, so the
            // event rows point at their parent before anything is saved.
            Guid pedidoId = Guid.NewGuid();


            return new Tb_Pedidos()
            {
                PedidoID = pedidoId,
                ClienteID = clienteId,
                EmpresaID = empresaID,
                NomePedido = pedidoDTO.NomePedido,
                EstadoPedido = EnumMapper.FromText<Enum_EstadoPedido>(pedidoDTO.EstadoPedido),
                DataEntrega = pedidoDTO.DataEntrega,
                DescontoPedido = pedidoDTO.DescontoPedido,
                ValorTotalPedido = pedidoDTO.ValorTotalPedido,
                IsContinuo = pedidoDTO.IsContinuo,
                EventosPedido = pedidoDTO.ListaEventoPedido.Select(s => new Tb_EventoPedido()
                {
                    EventoPedidoID = Guid.NewGuid(),
                    PedidoID = pedidoId,
                    NomeEvento = s.NomeEvento,
                    DataEvento = s.DataEvento,
                    NumeroConvidados = s.NumeroConvidados,
                    LocalEvento = s.LocalEvento,
                    TipoEvento = EnumMapper.FromText<Enum_TipoEvento>(s.TipoEvento),
                    ObservacoesEvento = s.ObservacoesEvento,
                    CondicaoPagamento = new Tb_CondicoesPagamento()
                    {
                        CondicaoPagamentoID = Guid.NewGuid(),
                        DescricaoCondicao = s.CriarCondicoesPagamentos.DescricaoCondicao,
                        DiasEntreParcelas = s.CriarCondicoesPagamentos.DiasEntreParcelas,
                        NumeroParcelas = s.CriarCondicoesPagamentos.NumeroParcelas,
                        PercentualDesconto = s.CriarCondicoesPagamentos.PercentualDesconto,
                        TipoPagamento = EnumMapper.FromText<Enum_TipoPagamento>(s.CriarCondicoesPagamentos.TipoPagamento),
                    }

                }).ToList()
            };
        }


        public static DetalheClientePedidosGeradosDTO MapClientToDetailClientOrderGenerated(Tb_Clientes cliente)
        {

            if (cliente == null)
            {
                return null;
            }

            return new()
            {

                ClienteID = cliente.ClienteID,
                NomeCliente = cliente.NomeCliente,
                MoradaCliente = cliente.MoradaCliente,
                DetalheCliente = cliente.DetalheCliente,
                TelefoneCliente = cliente.TelefoneCliente,
                DataDeNascimento = cliente.DataDeNascimento,
                TelefoneAlternativoCliente = cliente.TelefoneAlternativoCliente,
                ClassificacaoCliente = EnumMapper.ToText<Enum_ClassificacaoCliente>(cliente.ClassificacaoCliente),

                DetalheClientePedidos = cliente.Pedidos.SelectMany(p => p.PedidosGerados).Select(pg => new DTOs.PedidoGerado.DetalhePedidoGeradoDTO()
                {
                    PedidoGeradoID = pg.PedidoGeradoID,
                    NomePedido = pg.Pedido.NomePedido,
                    NomeFicheiro = pg.NomeFicheiro,
                    DataCriacao = pg.DataCriacao,
                    CaminhoArquivo = pg.CaminhoArquivo,

                }).ToList()
            };

        }
    }
}

/*
 * An event inside an order: date, place, guest count and a kind from Enum_TipoEvento, with the
 * items ordered for it in PedidoItens. Its payment terms are optional through a nullable key,
 * unlike the order's own terms, which are required.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance_Domain.Model
{
    public class Tb_EventoPedido : Tb_BaseModel
    {
        public Guid EventoPedidoID { get; set; }
        public Guid? CondicaoPagamentoID { get; set; }
        public DateTime DataEvento { get; set; }
        public string? LocalEvento { get; set; }
        public string? NomeEvento { get; set; }
        public int NumeroConvidados { get; set; }
        public string? ObservacoesEvento { get; set; }
        public Guid PedidoID { get; set; }
        public Enum_TipoEvento TipoEvento { get; set; }
        public Tb_CondicoesPagamento? CondicaoPagamento { get; set; }
        public Tb_Pedidos? Pedido { get; set; }
        public ICollection<Tb_PedidoItens> PedidoItens { get; set; } = new List<Tb_PedidoItens>();
    }
}

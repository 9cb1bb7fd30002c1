/*
 * An order of one client for a company: delivery date, discount, total value, a state from
 * Enum_EstadoPedido and required payment terms. Its events carry the ordered items, and
 * PedidosGerados lists the files generated for it. ClientesRPL stages new orders and loads a
 * client's orders with their events and payment terms, or with their generated files.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance_Domain.Model
{
    public class Tb_Pedidos : Tb_BaseModel
    {
        public Guid PedidoID { get; set; }
        public Guid ClienteID { get; set; }
        public Guid CondicaoPagamentoID { get; set; }
        public DateTime DataEntrega { get; set; }
        public decimal DescontoPedido { get; set; }
        public Guid EmpresaID { get; set; }
        public Enum_EstadoPedido EstadoPedido { get; set; }
        public bool IsContinuo { get; set; }
        public string? NomePedido { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public Tb_Clientes? Clientes { get; set; }
        public Tb_CondicoesPagamento? CondicaoPagamento { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public ICollection<Tb_EventoPedido> EventosPedido { get; set; } = new List<Tb_EventoPedido>();
        public ICollection<Tb_PedidosGerados> PedidosGerados { get; set; } = new List<Tb_PedidosGerados>();
    }
}

/*
 * One item of an order event: a product, its quantity, its unit price and a required description.
 * It belongs to an event, not directly to the order.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_PedidoItens : Tb_BaseModel
    {
        public Guid PedidoItemID { get; set; }
        public string DescricaoItem { get; set; } = string.Empty;
        public Guid EventoPedidoID { get; set; }
        public Guid ProdutoID { get; set; }
        public decimal QuantidadeItem { get; set; }
        public decimal ValorUnitarioItem { get; set; }
        public Tb_EventoPedido? EventoPedido { get; set; }
        public Tb_Produtos? Produto { get; set; }
    }
}

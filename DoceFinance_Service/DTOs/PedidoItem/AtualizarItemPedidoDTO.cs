/*
 * Input for updating an order item, linking it to an order and an order event, with description,
 * quantity and unit value.
 */
using System;

namespace DoceFinance_Service.DTOs.PedidoItem
{
    public class AtualizarItemPedidoDTO
    {
        public Guid PedidoItemID { get; set; }
        public Guid PedidoID { get; set; }
        public Guid EventoPedidoID { get; set; }
        public string? DescricaoItem { get; set; }
        public decimal QuantidadeItem { get; set; }
        public decimal ValorUnitarioItem { get; set; }
    }
}

/*
 * Input for a new order item: the same fields as the update form, without PedidoItemID.
 */
using System;

namespace DoceFinance_Service.DTOs.PedidoItem
{
    public class CriarItemPedidoDTO
    {
        public Guid PedidoID { get; set; }
        public Guid EventoPedidoID { get; set; }
        public string? DescricaoItem { get; set; }
        public decimal QuantidadeItem { get; set; }
        public decimal ValorUnitarioItem { get; set; }
    }
}

/*
 * Output view of an order item: ID, description, quantity and unit value, without parent IDs.
 */
using System;

namespace DoceFinance_Service.DTOs.PedidoItem
{
    public class DetalheItemPedidoDTO
    {
        public Guid PedidoItemID { get; set; }
        public string? DescricaoItem { get; set; }
        public decimal QuantidadeItem { get; set; }
        public decimal ValorUnitarioItem { get; set; }
    }
}

/*
 * Input for creating an order: the update fields without PedidoID, plus the IsContinuo flag and a
 * list of new order events.
 */
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Pedido
{
    public class CriarPedidoDTO
    {
        public Guid ClienteID { get; set; }
        public bool IsContinuo { get; set; }
        public string? NomePedido { get; set; }
        public string? EstadoPedido { get; set; }
        public DateTime DataEntrega { get; set; }
        public decimal DescontoPedido { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public Guid CondicaoPagamentoID { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<DTOs.EventoPedido.CriarEventoPedidoDTO> ListaEventoPedido { get; set; } = new List<EventoPedido.CriarEventoPedidoDTO>();
    }
}

/*
 * Input for updating an order identified by PedidoID, with client, state, delivery date, discount,
 * total, payment condition ID and a list of event updates.
 */
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Pedido
{
    public class AtualizarPedidoDTO
    {
        public Guid PedidoID { get; set; }
        public Guid ClienteID { get; set; }
        public string? NomePedido { get; set; }
        public string? EstadoPedido { get; set; }
        public DateTime DataEntrega { get; set; }
        public decimal DescontoPedido { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public Guid CondicaoPagamentoID { get; set; }
        /// <summary>
        /// Initialised empty, so callers can add events without checking for null.
        /// </summary>
        public List<DTOs.EventoPedido.AtualizarEventoPedidoDTO> ListaEventoPedido { get; set; } = new List<EventoPedido.AtualizarEventoPedidoDTO>();

    }
}

/*
 * Output view of an order: its fields, the IsContinuo flag, nested client details and a list of
 * event details.
 */
using DoceFinance_Service.DTOs.Cliente;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Pedido
{
    public class DetalhePedidoDTO
    {
        public Guid PedidoID { get; set; }
        public bool IsContinuo { get; set; }
        public string? NomePedido { get; set; }
        public string? EstadoPedido { get; set; }
        public DateTime DataEntrega { get; set; }
        public decimal DescontoPedido { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public Guid CondicaoPagamentoID { get; set; }
        /// <summary>
        /// Unlike ListaEventoPedido, this has no initialiser, so it stays null until assigned.
        /// </summary>
        public DetalheClienteDTO DetalheCliente { get; set; }
        public List<DTOs.EventoPedido.DetalheEventoPedidoDTO> ListaEventoPedido { get; set; } = new List<EventoPedido.DetalheEventoPedidoDTO>();
    }
}

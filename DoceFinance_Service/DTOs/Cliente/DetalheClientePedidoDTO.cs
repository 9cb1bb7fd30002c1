/*
 * A client's details together with their orders, held as a list of DetalhePedidoDTO that starts
 * empty. Unlike DetalheClienteDTO, it has no active flag and no creation date.
 */
using DoceFinance_Service.DTOs.Pedido;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Cliente;

public class DetalheClientePedidoDTO
{
    public Guid ClienteID { get; set; }
    public string? NomeCliente { get; set; }
    public string? MoradaCliente { get; set; }
    public string? DetalheCliente { get; set; }
    public string? TelefoneCliente { get; set; }
    public string? TelefoneAlternativoCliente { get; set; }
    public DateTime DataDeNascimento { get; set; }
    public string ClassificacaoCliente { get; set; } = string.Empty;
    public List<DetalhePedidoDTO> DetalheClientePedidos { get; set; } = new List<DetalhePedidoDTO>();
}

/*
 * Request to generate a file for an order, with a file name and a path.
 */
using System;

namespace DoceFinance_Service.DTOs.PedidoGerado;

public class GerarPedidoDTO
{
    public Guid PedidoID { get; set; }
    public string? NomeFicheiro { get; set; }
    public string? CaminhoArquivo { get; set; }

}

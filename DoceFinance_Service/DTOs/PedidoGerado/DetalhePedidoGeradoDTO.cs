/*
 * Describes a generated order file: its ID, order name, file name, creation time and storage path.
 */
using System;

namespace DoceFinance_Service.DTOs.PedidoGerado;

public class DetalhePedidoGeradoDTO
{
    public Guid PedidoGeradoID { get; set; }
    public string? NomePedido { get; set; }
    public string? NomeFicheiro { get; set; }
    public DateTime DataCriacao { get; set; }
    public string? CaminhoArquivo { get; set; }

}

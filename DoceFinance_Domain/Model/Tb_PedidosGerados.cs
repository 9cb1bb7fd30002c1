/*
 * A file generated for an order: a required file name and an optional path, linked to its order by
 * PedidoID.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_PedidosGerados : Tb_BaseModel
    {
        public Guid PedidoGeradoID { get; set; }
        public string? CaminhoArquivo { get; set; }
        public string NomeFicheiro { get; set; } = string.Empty;
        public Guid PedidoID { get; set; }
        public Tb_Pedidos? Pedido { get; set; }
    }
}

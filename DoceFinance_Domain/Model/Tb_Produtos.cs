/*
 * A product made from one recipe, with a total value and a value per slice. It has no EmpresaID,
 * so the dashboard finds a company's products through Receita.EmpresaID; order items refer to it.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Produtos : Tb_BaseModel
    {
        public Guid ProdutoID { get; set; }
        public string? DescricaoProduto { get; set; }
        public string NomeProduto { get; set; } = string.Empty;
        public Guid ReceitaID { get; set; }
        public decimal ValorPorFatia { get; set; }
        public decimal ValorTotalProduto { get; set; }
        public Tb_Receita? Receita { get; set; }
        public ICollection<Tb_PedidoItens> PedidoItens { get; set; } = new List<Tb_PedidoItens>();
    }
}

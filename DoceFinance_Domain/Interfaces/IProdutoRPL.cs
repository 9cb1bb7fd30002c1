/*
 * Contract for products: fetch one by key or list a company's, which Tb_Produtos reaches only
 * through its recipe.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IProdutoRPL : IShareInterface<Tb_Produtos>
    {
        Task<List<Tb_Produtos>> PegarListaProdutosAsync(Guid empresaID);
        Task<Tb_Produtos> PegarProdutoPorIdAsync(Guid produtoID);
    }
}

/*
 * Declares an asynchronous contract for product records keyed by Guid, and every member wraps its
 * outcome in a ResultDto.
 */
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Produto;
using DoceFinance_Service.DTOs.Receita;

namespace DoceFinance_Service.IService
{
    public interface IProdutoService
    {
        Task<ResultDto<bool>> ExcluirProdutoAsync(Guid produtoId);
        Task<ResultDto<Guid>> CriarProdutoAsync(CriarProdutoDTO dto);
        Task<ResultDto<List<DetalheProdutoDTO>>> ListarProdutosAsync();
        Task<ResultDto<DetalheProdutoDTO>> ObterProdutoAsync(Guid produtoId);
        /// <summary>
        /// Update returns a full DetalheProdutoDTO, whereas creation returns only the new record's
        /// Guid.
        /// </summary>
        Task<ResultDto<DetalheProdutoDTO>> AtualizarProdutoAsync(AtualizarProdutoDTO dto);
    }
}

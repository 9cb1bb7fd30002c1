/*
 * Contract for ingredients: save and update, each returning a Guid, plus remove, fetch one and
 * several list variants.
 */
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface IIngredienteService
    {
        Task<ResultDto<Guid>> AtualizarAsync(AtualizarIngredienteDTO model);
        Task<ResultDto<DetalheIngredienteDTO>> PegarAsync(Guid id);
        Task<ResultListDto<DetalheIngredienteDTO>> PegarListaAsync();
        /// <summary>
        /// Returns a tuple of the list result and an int named totalCount.
        /// </summary>
        Task<(ResultListDto<DetalheIngredienteDTO>, int totalCount)> PegarListaDashboardAsync();
        Task<ResultListDto<DetalheIngredienteDTO>> PegarListaPorIDAsync(Guid id);
        Task<ResultDto<int>> RemoverAsync(Guid id);
        Task<ResultDto<Guid>> SalvarAsync(CriarIngredienteDTO model);
    }
}

/*
 * Contract for recipe catalogues: create, update, fetch one or all, and disable by ID. Writes
 * report an int inside a ResultDto. There is no delete method, only DesabilitarCatalogoAsync.
 */
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface ICatalogoReceitaService
    {
        Task<ResultDto<int>> AtualizarAsync(AtualizarCatalogoReceitaDTO model);
        Task<ResultDto<DetalheCatalogoReceitaDTO>> PegarAsync(Guid catalogoID);
        Task<ResultListDto<DetalheCatalogoReceitaDTO>> PegarListaAsync();
        Task<ResultDto<int>> DesabilitarCatalogoAsync(Guid catalogoID);
        Task<ResultDto<int>> SalvarAsync(CriarCatalogoReceitaDTO model);
    }
}

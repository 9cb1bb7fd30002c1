/*
 * Contract for expenses: save, update, remove, fetch one by Guid or list all. Each write gives an
 * int inside a ResultDto.
 */
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface IDespesasService
    {
        Task<ResultDto<int>> AtualizarAsync(AtualizarDespesaDTO model);
        Task<ResultDto<DetalheDespesaDTO>> PegarAsync(Guid id);
        Task<ResultListDto<DetalheDespesaDTO>> PegarListaAsync();
        Task<ResultDto<int>> RemoverAsync(Guid id);
        Task<ResultDto<int>> SalvarAsync(CriarDespesaDTO model);
    }
}

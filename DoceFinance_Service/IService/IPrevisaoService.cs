/*
 * Declares an asynchronous service contract in which every member returns a Task of ResultDto or
 * ResultListDto, so callers read outcomes from the wrapper rather than raw values.
 */
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Previsao;

namespace DoceFinance_Service.IService
{
    public interface IPrevisaoService
    {
        Task<ResultDto<bool>> ExcluirTodosHistoricoAsync();
        Task<ResultDto<bool>> ExcluirPrevisaoAsync(Guid previsaoId);
        Task<ResultListDto<ResultadoPrevisaoDTO>> PegarDadosPrevisaoAsync();
        Task<ResultDto<ResultadoPrevisaoDTO>> PegarPrevisaoAsync(Guid previsaoId);
        Task<ResultDto<ResultadoPrevisaoDTO>> PreverCustosAsync(PrevisaoDTO model);
    }
}

/*
 * Declares an asynchronous contract for receita records keyed by Guid, with each result wrapped in
 * ResultDto or ResultListDto.
 */
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Receita;

namespace DoceFinance_Service.IService
{
    public interface IReceitaService
    {
        Task<ResultDto<bool>> ExcluirReceitaAsync(Guid receitaId);
        Task<ResultDto<Guid>> CriarReceitaAsync(CriarReceitaDTO dto);
        Task<ResultDto<List<DetalheReceitaDTO>>> ListarReceitasAsync();
        Task<ResultDto<DetalheReceitaDTO>> ObterReceitaAsync(Guid receitaId);
        /// <summary>
        /// Returns a tuple that pairs a ResultListDto with a separate int, so callers must take
        /// both values apart.
        /// </summary>
        Task<(ResultListDto<DetalheReceitaDTO>, int)> PegarListaParaDashboardAsync();
        Task<ResultDto<DetalheReceitaDTO>> AtualizarReceitaAsync(AtualizarReceitaDTO dto);
    }
}

/*
 * Declares an asynchronous contract for reading, listing, creating and updating unit-of-measure
 * records; it has no delete member.
 */
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.UnidadeMedida;

namespace DoceFinance_Service.IService
{
    public interface IUnidadeService
    {
        Task<ResultDto<DetalheUnidadeMedidaDTO>> PegarAsync(Guid id);
        Task<ResultListDto<DetalheUnidadeMedidaDTO>> PegarUnidadesMedidaAsync();
        Task<ResultDto<Guid>> CriarUnidadeMedidaAsync(CriarUnidadeMedidaDTO dto);
        /// <summary>
        /// Update returns a Guid, not the updated DetalheUnidadeMedidaDTO.
        /// </summary>
        Task<ResultDto<Guid>> AtualizarUnidadeMedidaAsync(AtualizarUnidadeMedidaDTO dto);
    }
}

/*
 * Contract for companies: create, update, fetch one, list, delete, and read the dashboard detail.
 * DetalheDashboardAsync takes no company ID.
 */
using DoceFinance_Service.DTOs.DashBoard;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface IEmpresaService
    {
        Task<ResultDto<Guid>> CriarEmpresaAsync(CriarEmpresaDTO dto);
        Task<ResultDto<DetalheEmpresaDTO>> AtualizarEmpresaAsync(AtualizarEmpresaDTO dto);
        Task<ResultDto<DetalheEmpresaDTO>> ObterEmpresaAsync(Guid empresaId);
        /// <summary>
        /// Returns the list inside a ResultDto, not the ResultListDto that the list methods of the
        /// other services use.
        /// </summary>
        Task<ResultDto<List<DetalheEmpresaDTO>>> ListarEmpresasAsync();
        Task<ResultDto<DashBoardDetalheDTO>> DetalheDashboardAsync();
        Task<ResultDto<bool>> ExcluirEmpresaAsync(Guid empresaId);
    }
}

/*
 * Contract for licences. It only saves one from a CriarLicencaDTO and lists them all.
 */
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface ILicencaService
    {
        Task<ResultDto<int>> SalvarAsync(CriarLicencaDTO model);
        Task<ResultListDto<DetalheLicencaDTO>> PegarListaAsync();
    }
}

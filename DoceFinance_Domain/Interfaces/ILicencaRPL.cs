/*
 * Contract for licences besides the shared operations: two ways to list the licences of one
 * company.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface ILicencaRPL : IShareInterface<Tb_Licenca>
    {
        Task<List<Tb_Licenca>> ListarLicencasPorEmpresaAsync(Guid empresaId);
        Task<List<Tb_Licenca>> ListarLicencasOrdenadasPorEmpresa(Guid empresaId);
    }
}

/*
 * Contract for companies: fetch one by key, list them, and gather one company's dashboard figures
 * into a DashboardQuery.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Querys;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IEmpresasRPL : IShareInterface<Tb_Empresa>
    {
        Task<Tb_Empresa> PegarEmpresaIdAsync(Guid empresaID);
        Task<List<Tb_Empresa>> PegarListaEmpresasAsync();
        Task<DashboardQuery> PegarDadosDashboard(Guid empresaID);
    }
}

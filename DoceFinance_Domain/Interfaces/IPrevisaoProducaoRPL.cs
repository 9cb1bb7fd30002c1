/*
 * Contract for a company's production forecasts: fetch one by key, list a company's forecasts, or
 * delete all of them at once.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IPrevisaoProducaoRPL : IShareInterface<Tb_PrevisaoProducao>
    {
        Task ExcluirTodasPrevisoesPorEmpresaIDAsync(Guid empresaID);
        Task<Tb_PrevisaoProducao> PegarPrevisaoPorIDAsync(Guid previsaoID);
        Task<List<Tb_PrevisaoProducao>> PegarPrevisaoPorEmpresaIDAsync(Guid empresaID);
    }
}

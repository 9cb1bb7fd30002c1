/*
 * Contract for a company's recipe cost calculations: fetch one by key, list a company's
 * calculations, or delete all of them at once.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface ICalculoReceitaRPL : IShareInterface<Tb_CalculoReceita>
    {
        Task ExcluirTodosCalculosPorEmpresaIDAsync(Guid empresaID);
        Task<Tb_CalculoReceita> PegarCalculoPorIDAsync(Guid calculoID);
        Task<List<Tb_CalculoReceita>> PegarCalculosPorEmpresaIDAsync(Guid empresaID);
    }
}

/*
 * Contract for a company's expenses: fetch one by key or list the company's expenses.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IDespesasRPL : IShareInterface<Tb_Despesas>
    {
        Task<Tb_Despesas> PegarDespesasPorIdAsync(Guid despesaID);
        Task<List<Tb_Despesas>> PegarListaDespesasAsync(Guid empresaID);
    }
}

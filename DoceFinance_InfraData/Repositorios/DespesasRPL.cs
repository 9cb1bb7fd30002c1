/*
 * Reads a company's expenses through the DoceContext handed to BaseRPL: one expense by key,
 * tracked so changes to it are saved, or the company's active expenses as an untracked list that
 * is empty when there are none.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
    /// <summary>
    /// Repository for a company's expenses.
    /// </summary>
    public class DespesasRPL : BaseRPL<Tb_Despesas>, IDespesasRPL, IShareInterface<Tb_Despesas>
    {
        public DespesasRPL(DoceContext context) : base(context)
        {
        }

        public async Task<Tb_Despesas> PegarDespesasPorIdAsync(Guid despesaID)
        {
            // Null when no expense has that key; an inactive expense is still found, since this
            // lookup does not filter on IsActive.
            return await _context.Despesas.FirstOrDefaultAsync(f => f.DespesaID == despesaID);
        }

        public async Task<List<Tb_Despesas>> PegarListaDespesasAsync(Guid empresaID)
        {
            return await _context.Despesas.AsNoTracking().Where(w => w.EmpresaID == empresaID && w.IsActive == true).ToListAsync();
        }
    }
}

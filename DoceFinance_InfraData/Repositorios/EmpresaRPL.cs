/*
 * Reads companies and builds one company's dashboard figures through the DoceContext handed to
 * BaseRPL. The lookup by key is tracked and returns null when nothing matches, and every list or
 * count keeps only active rows.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Querys;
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
    /// Repository for companies and the figures of their dashboard.
    /// </summary>
    public class EmpresaRPL : BaseRPL<Tb_Empresa>, IEmpresasRPL, IShareInterface<Tb_Empresa>
    {
        public EmpresaRPL(DoceContext context) : base(context)
        {
        }

        public async Task<Tb_Empresa> PegarEmpresaIdAsync(Guid empresaID)
        {
            return await _context.Empresas.FirstOrDefaultAsync(f => f.EmpresaID == empresaID);
        }

        public async Task<List<Tb_Empresa>> PegarListaEmpresasAsync()
        {
            return await _context.Empresas.AsNoTracking().Where(w => w.IsActive == true).ToListAsync();
        }

        public async Task<DashboardQuery> PegarDadosDashboard(Guid empresaID)
        {
            // Products have no EmpresaID, so they are matched through their recipe's EmpresaID;
            // the navigation in the filter becomes a join, and Receita stays unloaded on the
            // results.
            var produtos = await _context.Produtos.AsNoTracking()
                                                  .Where(w => w.Receita.EmpresaID == empresaID && w.IsActive == true)
                                                  .ToListAsync();

            // The product count comes from the loaded list, while clients and recipes are counted
            // in the database, one awaited query after another as a single DbContext requires. For
            // example, 3 active products, 10 active clients and 4 active recipes give 10, 3 and 4,
            // with the three products in ListaProdutos.
            return new DashboardQuery
            {
                NumeroClientes = await _context.Clientes.CountAsync(w => w.EmpresaID == empresaID && w.IsActive == true),
                NumeroProdutos = produtos.Count,
                NumeroReceitas = await _context.Receitas.CountAsync(w => w.EmpresaID == empresaID && w.IsActive == true),
                ListaProdutos = produtos
            };
        }
    }
}

/*
 * Reads a company's active products without tracking, always together with their Receita.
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
    public class ProdutoRPL : BaseRPL<Tb_Produtos>, IProdutoRPL, IShareInterface<Tb_Produtos>
    {
        public ProdutoRPL(DoceContext context) : base(context)
        {
        }

        /// <summary>
        /// Products have no company filter of their own here; ownership comes through
        /// Receita.EmpresaID. The task is returned unawaited, so errors surface when the caller
        /// awaits it.
        /// </summary>
        public Task<List<Tb_Produtos>> PegarListaProdutosAsync(Guid empresaID)
        {
           return  _context.Produtos.AsNoTracking().Include(i => i.Receita).Where(w => w.Receita.EmpresaID == empresaID && w.IsActive == true).ToListAsync();
        }

        /// <summary>
        /// The result is untracked, so updating it needs attaching or re-reading. It is null for
        /// unknown or inactive ids.
        /// </summary>
        public Task<Tb_Produtos> PegarProdutoPorIdAsync(Guid produtoID)
        {
            return _context.Produtos.AsNoTracking().Include(i => i.Receita).FirstOrDefaultAsync(f => f.ProdutoID == produtoID && f.IsActive == true);
        }
    }
}

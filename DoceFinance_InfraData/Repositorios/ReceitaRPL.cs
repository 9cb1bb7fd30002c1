/*
 * Reads recipes, mostly through ReceitasCompletas, which loads each recipe's catalogue and every
 * ingredient line with its ingredient and unit, and stages changes to single ingredient lines. All
 * of these methods share one context, so the line methods act on lines that a tracked fetch
 * loaded. Lookups by key return null when no recipe matches.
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
    /// Repository for recipes, loaded with their catalogue and their ingredient lines (ingredient
    /// and unit).
    /// </summary>
    public class ReceitaRPL : BaseRPL<Tb_Receita>, IReceitaRPL, IShareInterface<Tb_Receita>
    {
        public ReceitaRPL(DoceContext context) : base(context)
        {
        }

        private IQueryable<Tb_Receita> ReceitasCompletas()
        {
            // ReceitaIngredientes is included twice so that each line gets both ThenInclude
            // targets; EF Core merges the two paths into one load of the lines.
            return _context.Receitas.Include(i => i.CatalogoReceita)
                                    .Include(i => i.ReceitaIngredientes).ThenInclude(t => t.Ingrediente)
                                    .Include(i => i.ReceitaIngredientes).ThenInclude(t => t.UnidadeMedida);
        }

        /// <summary>
        /// Tracked, so the caller can change the recipe and its lines and save them.
        /// </summary>
        public async Task<Tb_Receita> PegarReceitaIdAsync(Guid receitaID)
        {
            return await ReceitasCompletas().FirstOrDefaultAsync(f => f.ReceitaID == receitaID);
        }

        public async Task<Tb_Receita> PegarReceitaIdNoTrackingAsync(Guid receitaID)
        {
            // Same graph, untracked: edits to it are not saved unless it is attached again.
            return await ReceitasCompletas().AsNoTracking().FirstOrDefaultAsync(f => f.ReceitaID == receitaID);
        }

        public async Task<List<Tb_Receita>> PegarListaReceitaAsync(Guid empresaID)
        {
            // Active recipes of the company only; the list is empty when there are none.
            return await ReceitasCompletas().AsNoTracking().Where(w => w.EmpresaID == empresaID && w.IsActive == true).ToListAsync();
        }

        public async Task<(List<Tb_Receita>, int)> PegarListaReceitasParaDashboardAsync(Guid empresaID)
        {
            // At most five active recipes with their catalogue but no ingredient lines, and
            // tracked, since AsNoTracking is not used. For example, 12 active recipes give five
            // items and a total of 12.
            var items = await _context.Receitas.Include(i => i.CatalogoReceita)
                                               .Where(w => w.EmpresaID == empresaID && w.IsActive == true)
                                               .Take(5)
                                               .ToListAsync();

            // A separate database count, so the total covers every active recipe, not only the
            // five returned.
            var total = await _context.Receitas.Where(w => w.EmpresaID == empresaID && w.IsActive == true).CountAsync();

            return (items, total);
        }

        public void RemoverEntidadeTransaction(Tb_IngredientesReceita model)
        {
            // Remove marks the line Deleted, attaching it first if it is untracked; the row is
            // deleted when the context saves.
            _context.IngredientesReceitas.Remove(model);
        }

        public void AtualizarEntidadeTransaction(Tb_IngredientesReceita model)
        {
            // Update attaches the line if needed and stages it to be written when the context
            // saves.
            _context.IngredientesReceitas.Update(model);
        }

        /// <summary>
        /// True while the line is not marked for removal in this context.
        /// </summary>
        public bool VerificarEntidadeTransaction(Tb_IngredientesReceita model)
        {
            // A line the context does not track has state Detached, so it also gives true.
            return _context.Entry(model).State != EntityState.Deleted;
        }
    }
}

/*
 * Reads ingredients and their stock rows from the shared DoceContext. Most queries load both units
 * of measure and the stock collection with each ingredient. Query methods return results straight
 * away. AtualizarStockIngrediente and SalvarStockIngrediente only stage changes in the context, so
 * a caller must save the context afterwards for them to reach the database.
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
    public class IngredientesRPL : BaseRPL<Tb_Ingredientes>, IIngredienteRPL, IShareInterface<Tb_Ingredientes>
    {
        public IngredientesRPL(DoceContext context) : base(context)
        {
        }

        /// <summary>
        /// Filters on the primary key yet returns a list, so the result holds one item or none.
        /// Unlike PegarListaIngredientesAsync, the entities stay tracked by the context.
        /// </summary>
        public async Task<List<Tb_Ingredientes>> ListDataByIDAsync(Guid id)
        {
            return await _context.Ingredientes.Include(w => w.UnidadeMedida)
                                              .Include(w => w.UnidadeMedidaCompra)
                                              .Include(w => w.Stock_Ingredientes)
                                              .Where(w => w.IngredienteID == id).ToListAsync();
        }

        public async Task<List<Tb_Ingredientes>> PegarListaIngredientesAsync(Guid companyID)
        {
            return await _context.Ingredientes.AsNoTracking().Include(w => w.UnidadeMedida)
                                              .Include(w => w.UnidadeMedidaCompra)
                                              .Include(w => w.Stock_Ingredientes)
                                              .Where(w => w.EmpresaID == companyID && w.IsActive == true).ToListAsync();
        }

        /// <summary>
        /// Take(5) has no ordering, so which five rows come back is up to the database. Total comes
        /// from a second query with the same filter, so it counts every active ingredient of the
        /// company. With 12 active ingredients this returns 5 items and a total of 12.
        /// </summary>
        public async Task<(List<Tb_Ingredientes> Items, int Total)> PegarListaIngredientesDashboardAsync(Guid companyID)
        {
            var items = await _context.Ingredientes.Include(w => w.UnidadeMedida)
                                            .Include(w => w.UnidadeMedidaCompra)
                                            .Include(w => w.Stock_Ingredientes)
                                            .Where(w => w.EmpresaID == companyID && w.IsActive == true)
                                            .Take(5) // Máximo 5 itens para o dashboard
                                            .ToListAsync();

            var total = await _context.Ingredientes.Where(w => w.EmpresaID == companyID && w.IsActive == true)
                                         .CountAsync();

            return (items, total);
        }

        /// <summary>
        /// Matches the name exactly, across all companies and including inactive rows. When nothing
        /// matches, FirstOrDefaultAsync yields Guid.Empty rather than null.
        /// </summary>
        public async Task<Guid> PegarIDIngredientePorNomeAsync(string nome)
        {
            return await _context.Ingredientes.Where(w => w.NomeIngrediente == nome)
                                              .Select(s => s.IngredienteID)
                                              .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Ignores IsActive and returns a tracked entity, or null when the id is unknown.
        /// </summary>
        public async Task<Tb_Ingredientes> PegarIngredientePorIdAsync(Guid id)
        {
            return await _context.Ingredientes.Include(w => w.Stock_Ingredientes).Include(w => w.UnidadeMedida).Include(w => w.UnidadeMedidaCompra).Where(w => w.IngredienteID == id).FirstOrDefaultAsync();
        }

        public async Task<Tb_Stock_Ingrediente> PegarStockIngredientePorIdAsync(Guid stockIngredienteID)
        {
            return await _context.Stock_Ingredientes.Where(w => w.StockIngredienteID == stockIngredienteID).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Only marks the stock row as modified; nothing is written until the context is saved.
        /// </summary>
        public void AtualizarStockIngrediente(Tb_Stock_Ingrediente model)
        {
            _context.Stock_Ingredientes.Update(model);
        }

        public async Task SalvarStockIngrediente(Tb_Stock_Ingrediente model)
        {
            await _context.Stock_Ingredientes.AddAsync(model);
        }
    }
}

/*
 * Reads and deletes a company's production forecasts, loading the linked Receita on reads and
 * skipping rows whose IsActive is false.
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
    public class PrevisaoProducaoRPL : BaseRPL<Tb_PrevisaoProducao>, IPrevisaoProducaoRPL, IShareInterface<Tb_PrevisaoProducao>
    {
        public PrevisaoProducaoRPL(DoceContext context) : base(context)
        {
        }

        /// <summary>
        /// Loads the active forecasts first so RemoveRange has tracked entities to delete. Inactive
        /// forecasts stay, and the deletes happen only when the context is saved.
        /// </summary>
        public async Task ExcluirTodasPrevisoesPorEmpresaIDAsync(Guid empresaID)
        {
            var previsoes = await _context.PrevisaoProducoes.Where(c => c.EmpresaID == empresaID && c.IsActive == true).ToListAsync();
            _context.RemoveRange(previsoes);
        }

        /// <summary>
        /// Returns null both for an unknown id and for an inactive forecast.
        /// </summary>
        public async Task<Tb_PrevisaoProducao> PegarPrevisaoPorIDAsync(Guid previsaoID)
        {
            return await _context.PrevisaoProducoes
                                    .Include(i => i.Receita)
                                     .FirstOrDefaultAsync(f => f.PrevisaoProducaoID == previsaoID && f.IsActive == true);
        }

        /// <summary>
        /// An unknown company gives an empty list, and the returned entities remain tracked.
        /// </summary>
        public async Task<List<Tb_PrevisaoProducao>> PegarPrevisaoPorEmpresaIDAsync(Guid empresaID)
        {
            return await _context.PrevisaoProducoes.Where(c => c.EmpresaID == empresaID && c.IsActive == true)
                                                   .Include(i => i.Receita) // Adicionado para buscar a Receita vinculada
                                                   .ToListAsync();  
        }
    }
}

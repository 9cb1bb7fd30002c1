/*
 * Looks up a unit of measure by its Guid through the DoceContext kept by the BaseRPL base class.
 * The class extends that base and implements IUnidadeMedidasRPL and IShareInterface for
 * Tb_UnidadeMedida.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
    /// <summary>
    /// Repository for units of measure.
    /// </summary>
    public class UnidadeMedidaRPL : BaseRPL<Tb_UnidadeMedida>, IUnidadeMedidasRPL, IShareInterface<Tb_UnidadeMedida>
    {
        /// <summary>
        /// Passes the context to BaseRPL, and the lookup below reads it as _context.
        /// </summary>
        public UnidadeMedidaRPL(DoceContext context) : base(context)
        {
        }

        public async Task<Tb_UnidadeMedida> PegarUnidadeMedidaIdAsync(Guid unidadeMedidaID)
        {
            // FirstOrDefaultAsync gives null when no row has that ID, so callers have to check the
            // result before using it.
            return await _context.UnidadeMedidas.FirstOrDefaultAsync(f => f.UnidadeMedidaID == unidadeMedidaID);
        }
    }
}

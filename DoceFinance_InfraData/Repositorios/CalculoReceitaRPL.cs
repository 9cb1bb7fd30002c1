/*
 * Repository for revenue-calculation records, querying the CalculoReceitas set through the context
 * passed to the base class; the read methods also load each record's linked Receita.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
	public class CalculoReceitaRPL : BaseRPL<Tb_CalculoReceita>, ICalculoReceitaRPL
	{
		public CalculoReceitaRPL(DoceContext context) : base(context) 
		{
		}

		public async Task ExcluirTodosCalculosPorEmpresaIDAsync(Guid empresaID)
		{
			var calculos = await _context.CalculoReceitas
				.Where(c => c.EmpresaID == empresaID && c.IsActive == true)
				.ToListAsync();

			// RemoveRange only marks the active records it loaded as deleted, so inactive ones
			// stay, and no row is gone until SaveChanges runs on this context.
			_context.RemoveRange(calculos);
		}

		public async Task<Tb_CalculoReceita> PegarCalculoPorIDAsync(Guid calculoID)
		{
			// Returns null when the ID is unknown or the record is inactive.
			return await _context.CalculoReceitas
				.Include(i => i.Receita)
				.FirstOrDefaultAsync(f => f.CalculoReceitaID == calculoID && f.IsActive == true);
		}

		public async Task<List<Tb_CalculoReceita>> PegarCalculosPorEmpresaIDAsync(Guid empresaID)
		{
			// Has no IsActive filter, so inactive records come back too; an unknown company gives
			// an empty list.
			return await _context.CalculoReceitas
				.Where(c => c.EmpresaID == empresaID)
				.Include(i => i.Receita)
				.ToListAsync(); 
		}
	}
}

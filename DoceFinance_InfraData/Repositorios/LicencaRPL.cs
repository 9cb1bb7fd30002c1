/*
 * Lists a company's licences newest first by DataCriacao, in two forms that differ only in the
 * active filter.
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
    public class LicencaRPL : BaseRPL<Tb_Licenca>, ILicencaRPL, IShareInterface<Tb_Licenca>
    {
        public LicencaRPL(DoceContext context) : base(context) { }

        /// <summary>
        /// Only active licences are returned, and an unknown company gives an empty list.
        /// </summary>
        public async Task<List<Tb_Licenca>> ListarLicencasPorEmpresaAsync(Guid empresaId)
        {
            return await _context.Licencas
                            .Where(w => w.EmpresaID == empresaId && w.IsActive == true)
                            .OrderByDescending(o => o.DataCriacao) 
                            .ToListAsync();
        }

        /// <summary>
        /// Also returns inactive licences; this is the only difference from
        /// ListarLicencasPorEmpresaAsync.
        /// </summary>
        public async Task<List<Tb_Licenca>> ListarLicencasOrdenadasPorEmpresa(Guid empresaId)
        {
            return await _context.Licencas
                            .Where(w => w.EmpresaID == empresaId)
                            .OrderByDescending(o => o.DataCriacao)
                            .ToListAsync();
        }
    }
}

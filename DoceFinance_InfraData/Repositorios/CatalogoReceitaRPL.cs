/*
 * Reads and soft-deletes recipe catalog rows through the shared DoceContext. Rows are looked up by
 * key or by name, or listed as the active ones for a company. DesabilitarDados reuses the key
 * lookup and only marks the row as modified, so the caller must save the context for the change to
 * persist.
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


namespace DoceFinance_InfraData.Repositorios;
public class CatalogoReceitaRPL : BaseRPL<Tb_CatalogoReceita>, ICatalogoReceitaRPL
{
    public CatalogoReceitaRPL(DoceContext context) : base(context)
    {
    }

    public async Task DesabilitarDados(Guid catalogoID)
    {
        // If no row has this key, nothing changes and no error is raised.
        var catalogo = await PegarCatalogoPorIDAsync(catalogoID);

        if(catalogo != null)
        {
            catalogo.IsActive = false;
            // DateTime.Today carries the date with a midnight time part.
            catalogo.DataDesativacao = DateTime.Today;

            _context.Update(catalogo);
        }
    }

    public async Task<Tb_CatalogoReceita> PegarCatalogoPorIDAsync(Guid catalogoID)
    {
        return await _context.CatalogoReceitas.FindAsync(catalogoID);
    }

    public async Task<Tb_CatalogoReceita> PegarCatalogoPorNomeAsync(string nome)
    {
        // There is no ordering, so if several rows share the name, any one of them may come back;
        // returns null when none match.
        return await _context.CatalogoReceitas.Where(w => w.NomeCatalogo == nome).FirstOrDefaultAsync();
    }

    public async Task<List<Tb_CatalogoReceita>> PegarListaCatalogosAsync(Guid companyID)
    {
        // The rows are untracked, so edits to them are not saved unless they are attached again.
        return await _context.CatalogoReceitas.AsNoTracking().Where(w =>w.EmpresaID == companyID && w.IsActive == true).ToListAsync();
    }
}

/*
 * Contract for recipe catalogues: fetch one by key, list a company's catalogues, or disable one by
 * its key.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface ICatalogoReceitaRPL : IShareInterface<Tb_CatalogoReceita>
    {
        Task DesabilitarDados(Guid catalogoID);
        Task<Tb_CatalogoReceita> PegarCatalogoPorIDAsync(Guid catalogoID);
        Task<List<Tb_CatalogoReceita>> PegarListaCatalogosAsync(Guid companyID);
    }
}

/*
 * Contract for ingredients and their stock records: company lists (one with a total, for the
 * dashboard), lookups of an ingredient or a stock record by key, and staging a stock change.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IIngredienteRPL : IShareInterface<Tb_Ingredientes>
    {
        Task<List<Tb_Ingredientes>> ListDataByIDAsync(Guid id);
        Task<List<Tb_Ingredientes>> PegarListaIngredientesAsync(Guid companyID);
        Task<(List<Tb_Ingredientes> Items, int Total)> PegarListaIngredientesDashboardAsync(Guid companyID);
        Task<Tb_Ingredientes> PegarIngredientePorIdAsync(Guid id);
        Task<Tb_Stock_Ingrediente> PegarStockIngredientePorIdAsync(Guid stockIngredienteID);
        void AtualizarStockIngrediente(Tb_Stock_Ingrediente model);
    }
}

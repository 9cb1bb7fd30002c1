/*
 * Contract for recipes: tracked and untracked fetch by key, a company's list, a dashboard
 * selection with the full count, and staging the removal or update of single ingredient lines or
 * checking a line is not marked deleted.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IReceitaRPL : IShareInterface<Tb_Receita>
    {
        Task<Tb_Receita> PegarReceitaIdAsync(Guid receitaID);
        Task<Tb_Receita> PegarReceitaIdNoTrackingAsync(Guid receitaID);
        Task<List<Tb_Receita>> PegarListaReceitaAsync(Guid empresaID);
        Task<(List<Tb_Receita>, int)> PegarListaReceitasParaDashboardAsync(Guid empresaID);
        void RemoverEntidadeTransaction(Tb_IngredientesReceita model);
        void AtualizarEntidadeTransaction(Tb_IngredientesReceita model);
        bool VerificarEntidadeTransaction(Tb_IngredientesReceita model);
    }
}

/*
 * Declares one object that exposes the repository interfaces alongside the transaction and save
 * calls. A caller can work through several repositories and then save, commit or roll back through
 * the same object.
 */
using DoceFinance_Domain.Interfaces;
using System;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Shared
{
    /// <summary>
    /// As an IDisposable, the object must be disposed by whoever holds it once the work is done.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
            ILoginRPL LoginRPL { get; }
            ILicencaRPL LicencaRPL { get; }
            IProdutoRPL ProdutoRPL { get; }
            IReceitaRPL ReceitaRPL { get; }
            IUsuarioRPL UsuarioRPL { get; }
            IEmpresasRPL EmpresasRPL { get; }
            IClientesRPL ClientesRPL { get; }
            IDespesasRPL DespesasRPL { get; }
            IIngredienteRPL IngredienteRPL { get; }
            IUnidadeMedidasRPL UnidadeMedidasRPL { get; }
            ICalculoReceitaRPL CalculoReceitaRPL { get; }
            ICatalogoReceitaRPL CatalogoReceitaRPL { get; }
            IPrevisaoProducaoRPL PrevisaoProducaoRPL { get; }

        Task CommitAsync();

        Task RollbackAsync();

        Task BeginTransactionAsync();

        Task<int> SaveChangesAsync();
    }
}

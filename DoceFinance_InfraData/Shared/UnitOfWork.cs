/*
 * Gives all repositories one shared database context so their staged changes are written together
 * by one SaveChangesAsync call. A transaction is optional: the expected order is
 * BeginTransactionAsync, repository calls, SaveChangesAsync, then CommitAsync or RollbackAsync,
 * and the last two do nothing when none is open. Dispose releases the transaction, if any, and the
 * context this instance owns.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Repositorios;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace DoceFinance_InfraData.Shared
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly DoceContext _context;
        /// <summary>
        /// Null when no transaction is open; set by BeginTransactionAsync and cleared after commit
        /// or rollback.
        /// </summary>
        private IDbContextTransaction _transaction;

        public ILoginRPL LoginRPL { get; private set; }
        public ILicencaRPL LicencaRPL { get; private set; }
        public IReceitaRPL ReceitaRPL { get; private set; }
        public IUsuarioRPL UsuarioRPL { get; private set; }
        public IProdutoRPL ProdutoRPL { get; private set; }
        public IClientesRPL ClientesRPL { get; private set; }
        public IDespesasRPL DespesasRPL { get; private set; }
        public IEmpresasRPL EmpresasRPL { get; private set; }
        public IIngredienteRPL IngredienteRPL { get; private set; }
        public IUnidadeMedidasRPL UnidadeMedidasRPL { get; private set; }
        public ICalculoReceitaRPL CalculoReceitaRPL { get; private set; }
        public ICatalogoReceitaRPL CatalogoReceitaRPL { get; private set; }
        public IPrevisaoProducaoRPL PrevisaoProducaoRPL { get; private set; }

        public UnitOfWork(IDbContextFactory<DoceContext> dbFactory)
        {
            // Created here rather than injected, so this instance owns the context; every
            // repository below gets this same instance.
            _context = dbFactory.CreateDbContext();
            LoginRPL = new LoginRPL(_context);
            ReceitaRPL = new ReceitaRPL(_context);
            UsuarioRPL = new UsuarioRPL(_context);
            ProdutoRPL = new ProdutoRPL(_context);
            LicencaRPL = new LicencaRPL(_context);
            ClientesRPL = new ClientesRPL(_context);
            DespesasRPL = new DespesasRPL(_context);
            EmpresasRPL = new EmpresaRPL(_context);
            IngredienteRPL = new IngredientesRPL(_context);
            UnidadeMedidasRPL = new UnidadeMedidaRPL(_context);
            CalculoReceitaRPL = new CalculoReceitaRPL(_context);
            CatalogoReceitaRPL = new CatalogoReceitaRPL(_context);
            PrevisaoProducaoRPL = new PrevisaoProducaoRPL(_context);
        }

        public void Dispose()
        {
            _transaction?.Dispose();
            _context.Dispose();
        }

        public async Task CommitAsync()
        {
            // Without a transaction, each SaveChangesAsync has already committed its own writes.
            if (_transaction != null)
            {
                await _transaction.CommitAsync();
                await _transaction.DisposeAsync();
                // Clearing the field makes a repeated commit or rollback a no-op.
                _transaction = null;
            }
        }

        public async Task RollbackAsync()
        {
            if (_transaction != null)
            {
                await _transaction.RollbackAsync();
                await _transaction.DisposeAsync();
                _transaction = null;
                // The changes staged for it are dropped too, so a later save does not write them.
                _context.ChangeTracker.Clear();
            }
        }

        public async Task<int> SaveChangesAsync()
        {
            // Inside an open transaction these writes stay uncommitted until CommitAsync.
            return await _context.SaveChangesAsync();
        }

        public async Task BeginTransactionAsync()
        {
            // Saves after this call run inside the transaction until it is committed or rolled
            // back.
            _transaction = await _context.Database.BeginTransactionAsync();
        }
    }
}

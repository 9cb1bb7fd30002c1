/*
 * Generic repository that stages inserts, updates and deletes for any Tb_BaseModel entity on the
 * context's DbSet. None of its methods call SaveChanges, so the changes reach the database only
 * when the shared context is saved by the caller.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;

namespace DoceFinance_InfraData.Shared
{
    public class BaseRPL<T> : IShareInterface<T> where T : Tb_BaseModel
    {
        public readonly DoceContext _context;
        private readonly DbSet<T> _dbSet;

        public BaseRPL(DoceContext context)
        {
            _context = context;
            _dbSet = _context.Set<T>();
        }

        public void AtualizarDadosAsync(T model)
        {
            // DateTime.Today keeps only the date, so the stored update time is always midnight.
            model.DataAtualizacao = DateTime.Today;
            _dbSet.Update(model);
        }

        public void ExcluirDados(T model)
        {
            _dbSet.Remove(model);
        }

        public void ExcluirLoteDados(IEnumerable<T> models)
        {
            _dbSet.RemoveRange(models);
        }

        public async Task<List<T>> Listar()
        {
            return await _dbSet.ToListAsync();
        }

        public async Task SalvarDadosAsync(T model)
        {
            // New records start active, with a date-only creation stamp; AddAsync only tracks the
            // entity for a later save.
            model.IsActive = true;
            model.DataCriacao = DateTime.Today;
            await _dbSet.AddAsync(model);
        }
    }
}

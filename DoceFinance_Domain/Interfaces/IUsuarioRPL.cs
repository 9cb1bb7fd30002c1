/*
 * Contract for users: find one by name, fetch one by key through two methods, and list the users.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IUsuarioRPL : IShareInterface<Tb_Usuario>
    {
        Task<Tb_Usuario> FindByNameAsync(string nome);
        Task<Tb_Usuario> GetByIdAsync(Guid usuarioId);
        Task<List<Tb_Usuario>> PegarListaUsuariosAsync();
        Task<Tb_Usuario> PegarUsuarioIdAsync(Guid usuarioId);
    }
}

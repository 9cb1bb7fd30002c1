/*
 * Contract for login sessions and credential checks; it lacks the shared operations because
 * Tb_Login does not derive from Tb_BaseModel.
 */
using DoceFinance_Domain.Model;

namespace DoceFinance_Domain.Interfaces
{
    public interface ILoginRPL
    {
        Task ExecutarLoginAsync(Tb_Login model);
        Task ExecutarLogoutAsync(Guid userID);
        Task<Tb_Login> PegarUltimoLoginAsync();
        Task<(string Mensagem, Guid UsuarioID, string Nome, bool IsCredenciaisValidas)> VerificarCredenciaisAsync(string userOrEmail, string senha, Guid companyId);
    }
}

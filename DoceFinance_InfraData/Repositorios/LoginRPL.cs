/*
 * Records login sessions and checks user credentials against DoceContext. ExecutarLoginAsync opens
 * a session row, and ExecutarLogoutAsync closes the latest active one for a user.
 * PegarUltimoLoginAsync reads the newest open session together with its user, company and
 * UsuarioFinanca. The session methods only stage inserts and updates, so the caller must save the
 * context.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
    public class LoginRPL : ILoginRPL
    {
        private readonly DoceContext _doceContext;
        public LoginRPL(DoceContext doceContext)
        {
            _doceContext = doceContext;
        }

        public async Task ExecutarLoginAsync(Tb_Login model)
        {
            // Overwrites whatever the caller set, so every new session starts active and is
            // stamped with local server time.
            model.IsActive = true;
            model.DataLogin = DateTime.Now;
            await _doceContext.AddAsync(model);
        }

        public async Task ExecutarLogoutAsync(Guid userID)
        {
            // EF Core needs an ordering before LastOrDefaultAsync, so ordering by DataLogin makes
            // this the most recent active session. Older active rows for the same user stay open.
            var login = await _doceContext.Logins
                .Where(w => w.UsuarioID == userID && w.IsActive == true)
                .OrderBy(o => o.DataLogin)
                .LastOrDefaultAsync();

            if (login != null)
            {
                login.IsActive = false;
                login.DataLogout = DateTime.Now;
                _doceContext.Update(login);
            }
        }

        /// <summary>
        /// Not filtered by user: it returns the newest active session of anyone, or null when none
        /// is open.
        /// </summary>
        public async Task<Tb_Login> PegarUltimoLoginAsync()
        {
            return await _doceContext.Logins
                .AsNoTracking()
                .Where(w => w.IsActive == true)
                .Include(b => b.Usuario)
                    .ThenInclude(b => b.Empresa)
                .Include(b => b.Usuario)
                    .ThenInclude(b => b.UsuarioFinanca)
                .OrderByDescending(b => b.DataLogin)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// The email match lowercases the input, but the username match is exact. Only active users
        /// are found.
        /// </summary>
        public async Task<(string Mensagem, Guid UsuarioID, string Nome, bool IsCredenciaisValidas)> VerificarCredenciaisAsync(string userOrEmail, string senha, Guid companyId)
        {
            var usuario = await _doceContext.Usuarios
                .AsNoTracking()
                .Where(w => (w.EmailUsuario == userOrEmail.ToLower() || w.UserName == userOrEmail) && w.IsActive == true)
                .FirstOrDefaultAsync();

            if (usuario != null)
            {
                // The stored hash is checked with BCrypt before the company is compared. As a
                // result, a user from another company gets the company message whether or not the
                // password matches.
                if (BCrypt.Net.BCrypt.Verify(senha, usuario.SenhaUsuario))
                {
                    if (usuario.EmpresaID != companyId)
                        return ("Este usuário não pertence a esta empresa", Guid.Empty, string.Empty, false);

                    return ("Dados válidos", usuario.UsuarioID, usuario.Nome, true);
                }
                else
                {
                    if (usuario.EmpresaID != companyId)
                        return ("Este usuário não pertence a esta empresa", Guid.Empty, string.Empty, false);

                    return ("A senha informada não corresponde. Tente novamente", Guid.Empty, string.Empty, false);
                }
            }

            return ("Usuário não encontrado", Guid.Empty, string.Empty, false);

        }
    }
}

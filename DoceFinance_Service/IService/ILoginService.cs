/*
 * Contract for logging in and out and reading the logged-in user. LogarAsync pairs its user result
 * with an extra bool.
 */
using DoceFinance_Service.DTOs.Login;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;

namespace DoceFinance_Service.IService
{
    public interface ILoginService
    {
        Task<ResultDto<int>> SairAsync();
        Task<(ResultDto<DetalheUsuarioDTO>, bool)> LogarAsync(LoginDTO model);
        Task<ResultDto<DetalheUsuarioDTO>> PegarUsuarioLogado();
    }
}

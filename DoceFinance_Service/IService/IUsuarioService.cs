/*
 * Declares an asynchronous user contract in which every member wraps its outcome in ResultDto.
 */
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;

namespace DoceFinance_Service.IService
{
    public interface IUsuarioService
    {
        Task<ResultDto<bool>> ExcluirUsuarioAsync(Guid usuarioId);
        Task<ResultDto<Guid>> CriarUsuarioAsync(CriarUsuarioDTO dto);
        Task<ResultDto<List<DetalheUsuarioDTO>>> ListarUsuariosAsync();
        Task<ResultDto<DetalheUsuarioDTO>> ObterUsuarioAsync(Guid usuarioId);
        /// <summary>
        /// The password update takes a plain string and the user's Guid separately from
        /// AtualizarUsuarioDTO, and reports only a bool.
        /// </summary>
        Task<ResultDto<bool>> AtualizarSenhaAsync(string senha, Guid usuarioId);
        Task<ResultDto<DetalheUsuarioDTO>> AtualizarUsuarioAsync(AtualizarUsuarioDTO dto);
        /// <summary>
        /// Looks a user up by a string term instead of a Guid and returns a single
        /// DetalheUsuarioDTO.
        /// </summary>
        Task<ResultDto<DetalheUsuarioDTO>> ObterUsuarioPorTermoAsync(string termoProcurado);
    }
}

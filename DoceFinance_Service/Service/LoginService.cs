/*
 * Signs users in and out and checks the company's licence during sign-in, using the unit of work's
 * login and licence repositories. LogarAsync trims the input and verifies the credentials. It then
 * ends the current session through SairAsync, checks the licence, stores a new login row and reads
 * the newest login back as the signed-in user. SairAsync and PegarUsuarioLogado both act on
 * whatever login PegarUltimoLoginAsync reports as latest. The licence check works out an expiry
 * from the licence type and creation date, and it deactivates a licence that is switched off or
 * past that date.
 */
using BCrypt.Net;
using Firebase.Database;
using Firebase.Database.Query;
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Login;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance_Service.Service
{
    public class LoginService : ILoginService
    {
        /// <summary>
        /// Firebase client that AtualizarLicencaAsync writes licence records through.
        /// </summary>
        private readonly FirebaseClient _client;
        private readonly IUnitOfWork _unitOfWork;


        private UtilitarioHelper _helper = new UtilitarioHelper();
        /// <summary>
        /// Shared result that SairAsync replaces at the start of each call so that one call's
        /// outcome does not carry into the next.
        /// </summary>
        private ResultDto<int> responseDTO = new ResultDto<int>();

        public LoginService(IUnitOfWork unitOfWork)
        {

            _unitOfWork = unitOfWork;
            // The client is built against a fixed database root, so every path passed to Child
            // hangs under it.
            _client = new FirebaseClient("https://app-rtdb.example/");
        }

        /// <summary>
        /// Logs out the user of the latest login. If no login exists, the result keeps IsSucesso at
        /// its default with no message. Exceptions are caught and their message returned.
        /// </summary>
        public async Task<ResultDto<int>> SairAsync()
        {
            responseDTO = new ResultDto<int>();
            try
            {
                Tb_Login? login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
                if (login != null)
                {
                    await _unitOfWork.LoginRPL.ExecutarLogoutAsync(login.UsuarioID);
                    await _unitOfWork.SaveChangesAsync();

                    responseDTO.IsSucesso = true;
                    responseDTO.Mensagem = "Terminando a sessão! Até a próxima...";
                }
                return responseDTO;
            }
            catch (Exception ex)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = ex.Message;
            }
            return responseDTO;
        }

        /// <summary>
        /// The bool in the tuple is true only when the credentials passed but the licence check
        /// failed. Bad credentials and exceptions both return false.
        /// </summary>
        public async Task<(ResultDto<DetalheUsuarioDTO>, bool)> LogarAsync(LoginDTO model)
        {
            ResultDto<DetalheUsuarioDTO> responseDTO = new ResultDto<DetalheUsuarioDTO>();
            try
            {
                // Trimming lets " ana " and "ana" match the same account.
                model.UserOrEmail = model.UserOrEmail.Trim();
                model.Password = model.Password.Trim();

                var credenciais = await _unitOfWork.LoginRPL.VerificarCredenciaisAsync(model.UserOrEmail, model.Password, model.CompanyID);

                if (credenciais.IsCredenciaisValidas)
                {
                    // This runs before the licence check, so a rejected licence still leaves the
                    // previous session ended.
                    await SairAsync();
                    Tb_Login login = new Tb_Login()
                    {
                        UsuarioID = credenciais.UsuarioID,
                        EmpresaID = model.CompanyID
                    };

                    var licencaResultado = await VerificarLicencaAtivaAsync(model.CompanyID);
                    // On licence failure no new login row is written.
                    if (licencaResultado.IsValido == false)
                    {
                        responseDTO.IsSucesso = licencaResultado.IsValido;
                        responseDTO.Mensagem = licencaResultado.Mensagem;
                        return (responseDTO, true);
                    }
                    await _unitOfWork.LoginRPL.ExecutarLoginAsync(login);
                    await _unitOfWork.SaveChangesAsync();

                    // Reads the newest login back rather than mapping credenciais, so it relies on
                    // ExecutarLoginAsync and SaveChangesAsync having stored the row first.
                    var usuarioLogado = await PegarUsuarioLogado();

                    responseDTO.Data = usuarioLogado.Data;
                    responseDTO.IsSucesso = true;
                    responseDTO.Mensagem = $"Dados aceitos com sucesso! Seja bem-vindo(a) {_helper.PegarPrimeiroNome(credenciais.Nome)}\n{licencaResultado.Mensagem}";
                }
                else
                {
                    responseDTO.IsSucesso = false;
                    responseDTO.Mensagem = credenciais.Mensagem;
                }
                return (responseDTO, false);
            }
            catch (Exception)
            {
                // The exception detail is dropped in favour of a generic message.
                return (new ResultDto<DetalheUsuarioDTO>() { IsSucesso = false, Mensagem = "Ocorreu um erro durante a operação" }, false);
            }
        }

        public async Task<ResultDto<DetalheUsuarioDTO>> PegarUsuarioLogado()
        {
            Tb_Login? login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            // Needs the latest login to exist and to carry its Usuario.
            DetalheUsuarioDTO detalheUsuario = UsuarioMapper.MapModelToDetail(login.Usuario!);
            return new ResultDto<DetalheUsuarioDTO>()
            {
                Data = detalheUsuario,
                IsSucesso = true,
                Mensagem = "Usuário carregado com sucesso."
            };
        }

        /// <summary>
        /// Returns whether the licence is usable, the text to show the user and the computed
        /// expiry.
        /// </summary>
        private async Task<(bool IsValido, string? Mensagem, DateTime? Expiracao)> VerificarLicencaAtivaAsync(Guid empresaId)
        {
            var licencas = await _unitOfWork.LicencaRPL.ListarLicencasPorEmpresaAsync(empresaId);

            if (licencas == null || licencas.Count == 0)
                return (false, "O usuário não possui nenhuma licença registrada.", null);

            // Only the first licence, in the repository's order, is considered.
            var licenca = licencas.First();

            // For example, UmMes gives creation plus 30 days. An unrecognised type gives zero, so
            // the expiry equals the creation time and the check below treats it as expired.
            TimeSpan duracaoLicenca = licenca.TipoLicenca switch
            {
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.SeteDias => TimeSpan.FromDays(7),
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.UmMes => TimeSpan.FromDays(30),
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.TresMeses => TimeSpan.FromDays(90),
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.SeisMeses => TimeSpan.FromDays(180),
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.UmAno => TimeSpan.FromDays(365),
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.Eterna => TimeSpan.MaxValue,
                _ => TimeSpan.Zero
            };

            // Eterna skips Add because adding TimeSpan.MaxValue to a DateTime would overflow.
            DateTime? dataExpiracao = licenca.TipoLicenca == DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.Eterna
                ? DateTime.MaxValue
                : licenca.DataCriacao.Add(duracaoLicenca);

            // Subtracts UtcNow, so DataCriacao is treated as a UTC time.
            TimeSpan? tempoRestante = dataExpiracao - DateTime.UtcNow;

            // A licence already marked inactive fails even with time left. In either case,
            // deactivation is recorded with the current UTC time and saved before returning.
            if (!licenca.IsActive || (tempoRestante ?? TimeSpan.Zero) <= TimeSpan.Zero)
            {
                licenca.IsActive = false;
                licenca.DataDesativacao = DateTime.UtcNow;
                _unitOfWork.LicencaRPL.AtualizarDadosAsync(licenca);
                await _unitOfWork.SaveChangesAsync();
                return (false, $"Licença {licenca.TipoLicenca} expirada em {dataExpiracao:dd/MM/yyyy}.", dataExpiracao);
            }

            // The seven-day licence gets the short free-licence text. Others report whole days
            // left, so 10 days and 5 hours shows 10.
            string mensagem = licenca.TipoLicenca switch
            {
                DoceFinance_Domain.ModelEnums.Enum_TipoLicenca.SeteDias => $"Licença gratuita ativa até {dataExpiracao:dd/MM/yyyy}.",
                _ => $"Licença {licenca.TipoLicenca} ativa. Expira em {dataExpiracao:dd/MM/yyyy} ({(tempoRestante!.Value.Days)} dias restantes)."
            };

            return (true, mensagem, dataExpiracao);
        }

        /// <summary>
        /// PutAsync writes the whole licence under licencas/{LicencaID}, replacing any data already
        /// at that path.
        /// </summary>
        private async Task AtualizarLicencaAsync(Tb_Licenca licenca)
        {
            await _client
                .Child("licencas")
                .Child(licenca.LicencaID.ToString())
                .PutAsync(licenca);
        }

    }
}

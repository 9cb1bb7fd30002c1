/*
 * Manages user accounts: registration together with a new company, finance settings and a free
 * licence; profile and company updates; lookups by id, by name term or as a full list; deletion;
 * and password changes. All persistence goes through the shared unit of work, and passwords are
 * stored as BCrypt hashes. Registration is the only operation that opens an explicit transaction
 * and rolls it back when an exception is caught; the other writing methods call SaveChangesAsync
 * once at the end. Outcomes are reported through ResultDto with a success flag and a user-facing
 * message.
 */
using DoceFinance_InfraData.Shared;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;
using DoceFinance_Domain.Model;

using BC = BCrypt.Net.BCrypt;
namespace DoceFinance_Service.Service
{
    public class UsuarioService : IUsuarioService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILicencaService _licencaService;

        public UsuarioService(IUnitOfWork unitOfWork, ILicencaService licencaService)
        {
            _unitOfWork = unitOfWork;
            _licencaService = licencaService;
        }

        public async Task<ResultDto<Guid>> CriarUsuarioAsync(CriarUsuarioDTO dto)
        {
            try
            {
                // A missing company DTO stops registration before any lookup or write, since every
                // new user gets a new company built from it.
                if (dto.EmpresaDTO == null)
                {
                    return new ResultDto<Guid>
                    {
                        IsSucesso = false,
                        Mensagem = "Empresa não encontrada para associar ao usuário."
                    };
                }

                // The duplicate check runs before the transaction opens, so a rejection leaves
                // nothing to roll back.
                var verificarNomeUsuario = await VerificarUsuariosSemelhantesAsync(dto.UserName, dto.EmailUsuario);

                if (!verificarNomeUsuario.IsSucesso)
                {
                    return new ResultDto<Guid>
                    {
                        IsSucesso = verificarNomeUsuario.IsSucesso,
                        Mensagem = verificarNomeUsuario.Mensagem
                    };
                }

               

                // The company id is generated here so the user and licence below can reference it
                // before anything is saved.
                var empresa = new Tb_Empresa
                {
                    EmpresaID = Guid.NewGuid(),
                    NomeEmpresa = dto.EmpresaDTO.NomeEmpresa,
                    EmailEmpresa = dto.EmpresaDTO.EmailEmpresa,
                    ImagemEmpresa = dto.EmpresaDTO.ImagemEmpresa,
                    TelefoneEmpresa = dto.EmpresaDTO.TelefoneEmpresa,
                    DataCriacao = DateTime.UtcNow,
                    IsActive = true,
                    DescricaoEmpresa = dto.EmpresaDTO.DescricaoEmpresa
                };

                await _unitOfWork.BeginTransactionAsync();

                // Usar o repositório Rpl do UnitOfWork
                await _unitOfWork.EmpresasRPL.SalvarDadosAsync(empresa);

                // The user id is generated up front because the nested finance record needs it as
                // its UsuarioID in the same initializer.
                var usuarioId = Guid.NewGuid();

                // User name and password are trimmed before storing, and the password is hashed
                // with BCrypt, which embeds its own salt in the hash. dto.UsuarioFinancaDTO is
                // read without a check, so it must be supplied.
                var usuario = new Tb_Usuario
                {
                    Nome = dto.Nome,
                    UsuarioID = usuarioId,
                    Codigo = Guid.NewGuid(),
                    UserName = dto.UserName.Trim(),
                    SenhaUsuario = BC.HashPassword(dto.SenhaUsuario.Trim()),
                    EmailUsuario = dto.EmailUsuario,
                    EmpresaID = empresa.EmpresaID,
                    DataCriacao = DateTime.UtcNow,
                    IsActive = true,
                    UsuarioFinanca = new Tb_UsuarioFinanca
                    {
                        UsuarioFinancaID = Guid.NewGuid(),
                        UsuarioID = usuarioId,
                        UsaMargemLucro = dto.UsuarioFinancaDTO.UsaMargemLucro,
                        TotalDeHoras = dto.UsuarioFinancaDTO.TotalDeHoras,
                        SalarioMensal = dto.UsuarioFinancaDTO.SalarioMensal,
                        ValorPorHora = dto.UsuarioFinancaDTO.ValorPorHora,
                        DiasDeTrabalho = dto.UsuarioFinancaDTO.DiasDeTrabalho,
                        HorasPorDia = dto.UsuarioFinancaDTO.HorasPorDia,
                        NumeroDeSemanas = dto.UsuarioFinancaDTO.NumeroDeSemanas
                    }
                };


                await _unitOfWork.UsuarioRPL.SalvarDadosAsync(usuario);

                // Every new company starts with one active, assigned Free licence whose serial is
                // generated from the type name.
                var licenca = new Tb_Licenca
                {
                    IsActive = true,
                    IsAtribuida = true,
                    LicencaID = Guid.NewGuid(),
                    DataCriacao = DateTime.Now,
                    EmpresaID = usuario.EmpresaID,
                    NomeEmpresa = empresa.NomeEmpresa,
                    TipoLicenca = Enum_TipoLicenca.Free,
                    SerieLicenca = UtilitarioHelper.GerarLicencaAsync(Enum_TipoLicenca.Free.ToString())
                };

                await _unitOfWork.LicencaRPL.SalvarDadosAsync(licenca);

                // Changes are saved before the commit so they are written inside the open
                // transaction.
                await _unitOfWork.SaveChangesAsync();
                await _unitOfWork.CommitAsync();

                return new ResultDto<Guid>()
                {
                    Data = usuario.UsuarioID,
                    IsSucesso = true,
                    Mensagem = "Usuário criado com sucesso.",
                };
            }

            catch (Exception e)
            {
                // An exception caught here rolls back the transaction and is returned as a failed
                // result carrying the exception message, not rethrown.
                await _unitOfWork.RollbackAsync();
                return new ResultDto<Guid>
                {
                    IsSucesso = false,
                    Mensagem = $"Ocorreu uma falha ao salvar o usuário: {e.Message}"
                };
            }
        }

        public async Task<ResultDto<DetalheUsuarioDTO>> AtualizarUsuarioAsync(AtualizarUsuarioDTO dto)
        {
            var usuario = await _unitOfWork.UsuarioRPL.PegarUsuarioIdAsync(dto.UsuarioID);
            if (usuario == null)
            {
                return new ResultDto<DetalheUsuarioDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Usuário não encontrado."
                };
            }

            // Atualiza só os campos que vieram no DTO
            if (!string.IsNullOrWhiteSpace(dto.Nome))
                usuario.Nome = dto.Nome;

            // User name and email are stored as given, without the trimming applied at
            // registration.
            if (!string.IsNullOrWhiteSpace(dto.UserName))
                usuario.UserName = dto.UserName;

            // The password is re-hashed only when a non-blank value fails BC.Verify against the
            // stored hash, so resubmitting the current password leaves the stored hash untouched.
            if (!string.IsNullOrWhiteSpace(dto.SenhaUsuario) && !BC.Verify(dto.SenhaUsuario, usuario.SenhaUsuario))
                usuario.SenhaUsuario = BC.HashPassword(dto.SenhaUsuario.Trim());

            if (!string.IsNullOrWhiteSpace(dto.EmailUsuario))
                usuario.EmailUsuario = dto.EmailUsuario;

            // Unlike the user fields, finance fields are overwritten without checks, so
            // dto.UsuarioFinancaDTO must be present and carry every value the caller wants to
            // keep, zeros included.
            usuario.UsuarioFinanca.TotalDeHoras = dto.UsuarioFinancaDTO.TotalDeHoras;
            usuario.UsuarioFinanca.SalarioMensal = dto.UsuarioFinancaDTO.SalarioMensal;
            usuario.UsuarioFinanca.ValorPorHora = dto.UsuarioFinancaDTO.ValorPorHora;
            usuario.UsuarioFinanca.DiasDeTrabalho = dto.UsuarioFinancaDTO.DiasDeTrabalho;
            usuario.UsuarioFinanca.HorasPorDia = dto.UsuarioFinancaDTO.HorasPorDia;
            usuario.UsuarioFinanca.NumeroDeSemanas = dto.UsuarioFinancaDTO.NumeroDeSemanas;
            usuario.UsuarioFinanca.UsaMargemLucro = dto.UsuarioFinancaDTO.UsaMargemLucro;

            // Atualiza a empresa se veio no DTO
            if (dto.EmpresaID != Guid.Empty)
            {
                // An unknown company id returns a failure before SaveChangesAsync, so the edits
                // made to the user above are not saved by this call.
                var empresaExistente = await _unitOfWork.EmpresasRPL.PegarEmpresaIdAsync(dto.EmpresaID);
                if (empresaExistente == null)
                {
                    return new ResultDto<DetalheUsuarioDTO>
                    {
                        IsSucesso = false,
                        Mensagem = "Empresa informada não existe."
                    };
                }

                usuario.EmpresaID = empresaExistente.EmpresaID;
                // The company is overwritten from dto.EmpresaDTO, which therefore must be non-null
                // whenever EmpresaID is set.
                empresaExistente.NomeEmpresa = dto.EmpresaDTO.NomeEmpresa;
                empresaExistente.EmailEmpresa = dto.EmpresaDTO.EmailEmpresa;
                empresaExistente.TelefoneEmpresa = dto.EmpresaDTO.TelefoneEmpresa;
                empresaExistente.DescricaoEmpresa = dto.EmpresaDTO.DescricaoEmpresa;
                empresaExistente.ImagemEmpresa = dto.EmpresaDTO.ImagemEmpresa;

                // Assigning the navigation keeps the response mapped below in step with the edited
                // company.
                usuario.Empresa = empresaExistente;
            }

            _unitOfWork.UsuarioRPL.AtualizarDadosAsync(usuario);

            await _unitOfWork.SaveChangesAsync();
            // MapModelToDetail reads Empresa and UsuarioFinanca, so the user loaded by
            // PegarUsuarioIdAsync must bring both.
            return new ResultDto<DetalheUsuarioDTO>
            {
                Data = UsuarioMapper.MapModelToDetail(usuario),
                IsSucesso = true,
                Mensagem = "Usuário atualizado com sucesso."
            };
        }

        public async Task<ResultDto<DetalheUsuarioDTO>> ObterUsuarioAsync(Guid usuarioId)
        {
            // The user is mapped with MapModelToDetail, so GetByIdAsync must return it with its
            // company and finance records loaded.
            var usuario = await _unitOfWork.UsuarioRPL.GetByIdAsync(usuarioId);

            if (usuario == null)
            {
                return new ResultDto<DetalheUsuarioDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Usuário não encontrado."
                };
            }

            return new ResultDto<DetalheUsuarioDTO>
            {
                Data = UsuarioMapper.MapModelToDetail(usuario),
                IsSucesso = true,
                Mensagem = "Usuário carregado com sucesso."
            };
        }

        public async Task<ResultDto<DetalheUsuarioDTO>> ObterUsuarioPorTermoAsync(string termoProcurado)
        {
            var usuario = await _unitOfWork.UsuarioRPL.FindByNameAsync(termoProcurado);

            if (usuario == null)
            {
                return new ResultDto<DetalheUsuarioDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Usuário não encontrado."
                };
            }

            // Only the user's own fields are returned, so no company or finance data needs to be
            // loaded for this lookup.
            return new ResultDto<DetalheUsuarioDTO>
            {
                Data = UsuarioMapper.MapModelToOnlyUserDetail(usuario),
                IsSucesso = true,
                Mensagem = "Usuário carregado com sucesso."
            };
        }

        public async Task<ResultDto<List<DetalheUsuarioDTO>>> ListarUsuariosAsync()
        {
            // Every user is mapped with the full detail mapper; the result reports success even
            // when the list is empty.
            var lstUsuarios = (await _unitOfWork.UsuarioRPL.PegarListaUsuariosAsync())
                .Select(UsuarioMapper.MapModelToDetail).ToList();
            return new ResultDto<List<DetalheUsuarioDTO>>
            {
                Data = lstUsuarios,
                IsSucesso = true,
                Mensagem = "Lista de usuários carregada com sucesso."
            };
        }

        public async Task<ResultDto<bool>> ExcluirUsuarioAsync(Guid usuarioId)
        {
            var usuario = await _unitOfWork.UsuarioRPL.PegarUsuarioIdAsync(usuarioId);

            if (usuario == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Usuário não encontrado."
                };
            }

            // Deletion covers the user, every licence listed for the user's company and the
            // company itself, followed by one SaveChangesAsync; usuario.Empresa must be loaded for
            // the company removal.
            _unitOfWork.UsuarioRPL.ExcluirDados(usuario);
            _unitOfWork.LicencaRPL.ExcluirLoteDados(await _unitOfWork.LicencaRPL.ListarLicencasOrdenadasPorEmpresa(usuario.EmpresaID));
            _unitOfWork.EmpresasRPL.ExcluirDados(usuario.Empresa);

            await _unitOfWork.SaveChangesAsync();

            return new()
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Sua conta foi excluída com sucesso. Obrigado por ter feito parte da família DoceFinance — esperamos vê-lo novamente no futuro!"
            };
        }

        public async Task<ResultDto<bool>> AtualizarSenhaAsync(string senha, Guid usuarioId)
        {
            var usuario = await _unitOfWork.UsuarioRPL.PegarUsuarioIdAsync(usuarioId);

            if (usuario == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Usuário não encontrado."
                };
            }

            // A blank or whitespace-only password returns a failure and nothing is saved.
            if (!string.IsNullOrWhiteSpace(senha))
            {
                usuario.SenhaUsuario = BC.HashPassword(senha.Trim());
            }
            else
            {
                return new ResultDto<bool> { IsSucesso = false, Mensagem = "Informe a nova senha." };
            }

            // Codigo gets a new Guid on every successful password change, so any earlier Codigo
            // value no longer matches this user.
            usuario.Codigo = Guid.NewGuid();

            _unitOfWork.UsuarioRPL.AtualizarDadosAsync(usuario);

            await _unitOfWork.SaveChangesAsync();

            return new()
            {
                IsSucesso = true,
                Mensagem = "Senha atualizada com sucesso."
            };
        }

        private async Task<ResultDto<bool>> VerificarUsuariosSemelhantesAsync(string userName, string email)
        {
            var result = new ResultDto<bool>();
            try
            {
                // Every user is loaded and compared in memory, so the cost of each registration
                // grows with the number of users.
                List<Tb_Usuario> usuariosExistentes = await _unitOfWork.UsuarioRPL.PegarListaUsuariosAsync();

                // A match on either field counts, ignoring case, so "Admin" collides with an
                // existing "admin"; an empty argument is skipped, so a blank email alone never
                // flags a duplicate.
                var existeUsuarioSemelhante = usuariosExistentes.Any(u =>
                    (!string.IsNullOrEmpty(userName) && u.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase)) ||
                    (!string.IsNullOrEmpty(email) && u.EmailUsuario.Equals(email, StringComparison.OrdinalIgnoreCase))
                );

                if (existeUsuarioSemelhante)
                { 
                    result.Data = false;
                    result.IsSucesso = false;
                    result.Mensagem = "Já existe um utilizador registado com este nome de utilizador ou email.";
                    return result;
                }

                result.Data = true;
                result.IsSucesso = true;
                result.Mensagem = "Não existem utilizadores semelhantes. Pode prosseguir com o registo.";
                return result;
            }
            catch (Exception ex)
            {
                // A failed lookup is reported as a failure, which stops registration rather than
                // letting it proceed unchecked.
                result.Data = false;
                result.IsSucesso = false;
                result.Mensagem = "Erro ao verificar utilizadores: " + ex.Message;
            }

            return result;
        }
    }
}

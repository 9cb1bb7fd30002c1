/*
 * Registers software licences for a company. UtilitarioHelper derives the licence type from its
 * series code, the series is checked against records in a Firebase Realtime Database, and only
 * then is the licence stored locally through the unit of work. Listing reads the local licences of
 * the latest login's company and works out each one's expiration and remaining time from its type
 * and creation date. The Firebase client is built in the constructor and read only by
 * ValidarLicencaAsync, which SalvarAsync calls before saving.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;
using Firebase.Database;
using Firebase.Database.Query;

namespace DoceFinance_Service.Service;

public class LicencaService : ILicencaService
{
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Firebase client created in the constructor against a fixed base address; in this class it is
    /// used only for reads.
    /// </summary>
    private readonly FirebaseClient _client;
    public LicencaService(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
        _client = new FirebaseClient("https://licencas-rtdb.example/");
    }

    /// <summary>
    /// Rejects a null model, resolves the type from the series, builds the entity and validates it
    /// remotely, then saves. A failed validation result is returned to the caller unchanged.
    /// </summary>
    public async Task<ResultDto<int>> SalvarAsync(CriarLicencaDTO model)
    {
        ResultDto<int> responseDTO = new ResultDto<int>();


        try
        {

            if (model is null)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";
                return responseDTO;
            }

            // A null result means the helper did not recognise the series; any non-null value is
            // cast to Enum_TipoLicenca below.
            var tipoLicenca = UtilitarioHelper.ObterTipoLicenca(model.SerieLicenca);

            if (tipoLicenca is null)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Não foi possível identificar o tipo da licença. Verifique se o código foi digitado corretamente.";
                return responseDTO;
            }

            // The local record is created already active and assigned, with DataCriacao taken from
            // local time by DateTime.Now.
            var licenca = new Tb_Licenca()
            {
                IsActive = true,
                IsAtribuida = true,
                LicencaID = Guid.NewGuid(),
                DataCriacao = DateTime.Now,
                EmpresaID = model.EmpresaID,
                NomeEmpresa = model.NomeEmpresa,
                TipoLicenca = (Enum_TipoLicenca)tipoLicenca,
                SerieLicenca = model.SerieLicenca,
            };

            var licencaValida =  await ValidarLicencaAsync(licenca);

            if (licencaValida.IsSucesso)
            {
                await _unitOfWork.LicencaRPL.SalvarDadosAsync(licenca);
                await _unitOfWork.SaveChangesAsync();
                responseDTO.Data = 0;
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Licença criada com sucesso!";
                return responseDTO;
            }
            else
            {
                return licencaValida;
            }

        }
        catch (Exception ex)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }

        return responseDTO;
    }

    public async Task<ResultListDto<DetalheLicencaDTO>> PegarListaAsync()
    {
        ResultListDto<DetalheLicencaDTO> responseDTO = new ResultListDto<DetalheLicencaDTO>();
        try
        {
            var userInfo = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            var data = await _unitOfWork.LicencaRPL.ListarLicencasOrdenadasPorEmpresa(userInfo.EmpresaID);
            if (responseDTO.Data != null && data.Count > 0)
            {
                foreach (var item in data)
                {
                    // Duration comes from the type. For example, a Limitado30Dias licence created
                    // on day D expires on D + 30 days. Premium is given DateTime.MaxValue
                    // directly, because adding TimeSpan.MaxValue to a date would overflow. An
                    // unmatched type gets zero, so it expires at its own creation time.
                    TimeSpan duracao = item.TipoLicenca switch
                    {
                        Enum_TipoLicenca.Limitado7Dias => TimeSpan.FromDays(7),
                        Enum_TipoLicenca.Limitado30Dias => TimeSpan.FromDays(30),
                        Enum_TipoLicenca.Limitado90Dias => TimeSpan.FromDays(90),
                        Enum_TipoLicenca.Limitado180Dias => TimeSpan.FromDays(180),
                        Enum_TipoLicenca.Limitado365Dias => TimeSpan.FromDays(365),
                        Enum_TipoLicenca.Premium => TimeSpan.MaxValue,
                        _ => TimeSpan.Zero
                    };

                    DateTime? dataExpiracao = item.TipoLicenca != Enum_TipoLicenca.Premium
                        ? item.DataCriacao.Add(duracao)
                        : DateTime.MaxValue;

                    // Remaining time is measured against DateTime.UtcNow and goes negative once
                    // the expiration has passed. dataExpiracao is always set above, so the .Value
                    // reads below don't throw.
                    TimeSpan? tempoRestante = dataExpiracao.HasValue
                        ? dataExpiracao.Value - DateTime.UtcNow
                        : null;

                    responseDTO.Data.Add(new DetalheLicencaDTO
                    {
                        LicencaID = item.LicencaID,
                        TempoRestante = tempoRestante.Value,
                        EstadoLicenca = item.IsActive,
                        DataDeCriacao = item.DataCriacao,
                        DataExpiracao = dataExpiracao.Value,
                        SerieLicenca = item.SerieLicenca,
                        TipoLicenca = item.TipoLicenca.ToText()
                    });
                }

                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Itens recuperados com sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Item não encontrado";
            }
            return responseDTO;
        }
        catch (Exception)
        {
            // The exception detail is dropped; callers only ever see a generic failure message.
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }

        return responseDTO;
    }

    /// <summary>
    /// Queries the "licencas" node for entries whose SerieLicenca equals the series, and checks
    /// only the first match. Company names must agree, ignoring case and surrounding spaces; two
    /// null names count as equal. The remote record must also not already be assigned.
    /// </summary>
    private async Task<ResultDto<int>> ValidarLicencaAsync(Tb_Licenca model)
    {
        try
        {
            var licenca = await _client.Child("licencas")
            .OrderBy("SerieLicenca")
            .EqualTo(model.SerieLicenca)
            .OnceAsync<Tb_Licenca>();

            if (!licenca.Any())
            {
                return new ResultDto<int>
                {
                    IsSucesso = false,
                    Mensagem = "Não foi possível validar esta licença. Por favor, solicite uma nova ou entre em contato com o suporte."
                };
            }

            var firebaseLicenca = licenca.First().Object;

            if (!string.Equals(firebaseLicenca.NomeEmpresa?.Trim(), model.NomeEmpresa?.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return new ResultDto<int>
                {
                    IsSucesso = false,
                    Mensagem = "A licença informada não corresponde à empresa selecionada. Por favor, entre em contato com o suporte para verificar os dados."
                };
            }

            // An assigned remote record means another company already holds this series, so it is
            // rejected.
            if (firebaseLicenca.IsAtribuida)
            {
                return new ResultDto<int>
                {
                    IsSucesso = false,
                    Mensagem = "A licença informada já está em uso. Para prosseguir, utilize outra licença ou entre em contato com o suporte."
                };
            }

            return new ResultDto<int>
            {
                IsSucesso = true,
                Mensagem = "Licença válida."
            };
        }
        catch (Exception)
        {
            // Network or query failures are reported as a validation failure, so SalvarAsync does
            // not save when the remote lookup cannot complete.
            return new ResultDto<int>
            {
                IsSucesso = false,
                Mensagem = "Ocorreu um erro ao validar a licença. " +
                           $"Tente novamente ou entre em contato com o suporte."
            };
        }
    }

}

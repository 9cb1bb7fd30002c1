/*
 * Computes, stores, lists, fetches and deletes production forecasts through the repositories of
 * IUnitOfWork. Methods scoped to a company (listing, bulk deletion and saving) take the company
 * from the newest login row returned by PegarUltimoLoginAsync. PreverCustosAsync validates the
 * request, then works out each ingredient's need from the recipe amount and slice count and
 * compares it with stock. It combines the results through CalculadoraHelper and hands the result
 * to SalvarPrevisao, which persists one Tb_PrevisaoProducao row. Each public method catches
 * exceptions and returns a result with IsSucesso false, and writes only take effect once
 * SaveChangesAsync completes.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Previsao;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance_Service.Service
{
    /// <summary>
    /// The only state is the injected unit of work, so calls do not share results between them;
    /// company-scoped methods read the newest login on every call and follow whichever login was
    /// stored last.
    /// </summary>
    public class PrevisaoService : IPrevisaoService
    {
        private readonly IUnitOfWork _unitOfWork;

        public PrevisaoService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Looks the forecast up by ID before deleting, so an unknown ID gives a not-found failure
        /// instead of a delete of nothing. Data is set to true only on success.
        /// </summary>
        public async Task<ResultDto<bool>> ExcluirPrevisaoAsync(Guid previsaoId)
        {
            try
            {
                var previsao = await _unitOfWork.PrevisaoProducaoRPL.PegarPrevisaoPorIDAsync(previsaoId);

                if (previsao == null)
                {
                    return new ResultDto<bool>()
                    {
                        IsSucesso = false,
                        Mensagem = "Previsão não encontrado"
                    };
                }

                // Removal only takes effect once SaveChangesAsync completes on the next line.
                _unitOfWork.PrevisaoProducaoRPL.ExcluirDados(previsao);
                await _unitOfWork.SaveChangesAsync();

                return new ResultDto<bool>
                {
                    Data = true,
                    IsSucesso = true,
                    Mensagem = "Previsão excluída com sucesso."
                };
            }
            catch (Exception)
            {

                // Exceptions from the lookup, the removal or the save all end here; the exception
                // detail is dropped and only the fixed message reaches the caller.
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Falha durante a remoção de previsão"
                };
            }
        }

        /// <summary>
        /// Deletes every forecast of the company of the newest login; with no login row the
        /// null-forgiving access throws and the failure result is returned.
        /// </summary>
        public async Task<ResultDto<bool>> ExcluirTodosHistoricoAsync()
        {
            try
            {
                var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
                await _unitOfWork.PrevisaoProducaoRPL.ExcluirTodasPrevisoesPorEmpresaIDAsync(login!.EmpresaID);
                // The bulk removal is only committed by this call; if it throws, the catch below
                // returns the failure result.
                await _unitOfWork.SaveChangesAsync();

                return new ResultDto<bool>
                {
                    Data = true,
                    IsSucesso = true,
                    Mensagem = "Histório de previsão excluído com sucesso."
                };
            }
            catch (Exception)
            {

                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Falha durante a remoção de histórico de previsão"
                };
            }
        }

        /// <summary>
        /// Lists the forecasts of the company of the newest login; a null list is reported as not
        /// found, while an empty list succeeds with no items.
        /// </summary>
        public async Task<ResultListDto<ResultadoPrevisaoDTO>> PegarDadosPrevisaoAsync()
        {
            ResultListDto<ResultadoPrevisaoDTO> response = new ResultListDto<ResultadoPrevisaoDTO>();
            try
            {
                var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
                var previsoes = await _unitOfWork.PrevisaoProducaoRPL.PegarPrevisaoPorEmpresaIDAsync(login!.EmpresaID);

                if (previsoes == null)
                {
                    response.IsSucesso = false;
                    response.Mensagem = "Dados não encontrados.";
                    return response;
                }

                // Each entity is mapped on its own through PrevisaoMapper, in the order the
                // repository returned them.
                response.Data = previsoes.Select(s => PrevisaoMapper.MapModelToDto(s)).ToList();
                response.IsSucesso = true;
                response.Mensagem = "Dados da previsão carregados com sucesso.";
            }
            catch (Exception ex)
            {
                response.IsSucesso = false;
                // Unlike the delete and single-fetch methods, this one passes the exception text
                // through to the caller.
                response.Mensagem = $"Erro ao carregar dados da previsão: {ex.Message}";
            }
            return response;
        }

        /// <summary>
        /// Follows the same not-found pattern as ExcluirPrevisaoAsync, looking up by ID only. Data
        /// is assigned only when the forecast exists.
        /// </summary>
        public async Task<ResultDto<ResultadoPrevisaoDTO>> PegarPrevisaoAsync(Guid previsaoId)
        {
            ResultDto<ResultadoPrevisaoDTO> response = new ResultDto<ResultadoPrevisaoDTO>();
            try
            {
                var previsao = await _unitOfWork.PrevisaoProducaoRPL.PegarPrevisaoPorIDAsync(previsaoId);

                if (previsao == null)
                {
                    response.IsSucesso = false;
                    response.Mensagem = "Dados não encontrados.";
                    return response;
                }

                response.Data = PrevisaoMapper.MapModelToDto(previsao);
                response.IsSucesso = true;
                response.Mensagem = "Dados para previsão carregado com sucesso.";
            }
            catch (Exception)
            {
                response.IsSucesso = false;
                response.Mensagem = "Erro ao carregar dado para previsão";
            }
            return response;
        }

        /// <summary>
        /// Validates the request, compares each ingredient's need against its stock, derives a
        /// global state and percentage, then saves the forecast. Any rejection returns before
        /// anything is saved.
        /// </summary>
        public async Task<ResultDto<ResultadoPrevisaoDTO>> PreverCustosAsync(PrevisaoDTO model)
        {
            ResultDto<ResultadoPrevisaoDTO> response = new ResultDto<ResultadoPrevisaoDTO>();

            try
            {
                // The checks run in this order and the first failure returns, so a null model or a
                // null recipe never reaches the member accesses after it.
                if (model == null)
                {
                    response.IsSucesso = false;
                    response.Mensagem = "Modelo de previsão não pode ser nulo.";
                    return response;
                }

                if (model.DetalheReceitaDTO == null)
                {
                    response.IsSucesso = false;
                    response.Mensagem = "Detalhes da receita são obrigatórios.";
                    return response;
                }

                // A positive Quantidade is also what keeps the later division quantidadeNecessaria
                // / model.Quantidade from dividing by zero.
                if (model.Quantidade <= 0)
                {
                    response.IsSucesso = false;
                    response.Mensagem = "Quantidade solicitada deve ser maior que zero.";
                    return response;
                }

                if (model.DetalheReceitaDTO.IngredientesReceita == null ||
                    !model.DetalheReceitaDTO.IngredientesReceita.Any())
                {
                    response.IsSucesso = false;
                    response.Mensagem = "A receita deve conter pelo menos um ingrediente.";
                    return response;
                }

                var resultado = new ResultadoPrevisaoDTO
                {
                    QuantidadeSolicitada = model.Quantidade,
                    DetalhePrevisaoProducoes = new List<DetalhePrevisaoProducaoDTO>()
                };

                // These start as Suficiente and 100. The loop may lower them, but the block after
                // the loop always assigns both again.
                decimal percentagemGlobal = 100m;
                string estadoGlobal = "Suficiente";
                // Receives one entry per ingredient in recipe order, including a zero for each
                // ingredient that is missing or has no stock.
                List<decimal> quantidadesProduziveis = new List<decimal>();

                foreach (var ingrediente in model.DetalheReceitaDTO.IngredientesReceita)
                {
                    // A non-positive amount on any ingredient stops the whole forecast, even if
                    // earlier ingredients were already evaluated.
                    if (ingrediente.QuantidadeIngrediente <= 0)
                    {
                        response.IsSucesso = false;
                        response.Mensagem = $"Quantidade do ingrediente {ingrediente.NomeIngrediente} deve ser maior que zero.";
                        return response;
                    }

                    decimal quantidadeNecessaria;
                    // With a slice count the recipe amount is taken as per batch of slices, e.g.
                    // 10 slices requested, 200 per recipe, 8 slices gives 10 * 200 / 8 = 250.
                    // Without slices it is per unit, 10 * 200 = 2000.
                    if (model.DetalheReceitaDTO.FatiasReceita > 0)
                    {
                        quantidadeNecessaria = (model.Quantidade * ingrediente.QuantidadeIngrediente) / model.DetalheReceitaDTO.FatiasReceita;
                    }
                    else
                    {
                        quantidadeNecessaria = model.Quantidade * ingrediente.QuantidadeIngrediente;
                    }
                    // One repository call is made per ingredient inside the loop, so a recipe with
                    // n ingredients makes n stock lookups.
                    var ingredienteStock = await _unitOfWork.IngredienteRPL
                            .PegarIngredientePorIdAsync(ingrediente.IngredienteID);
                    // The code is the first five characters of the ingredient ID in lower case, so
                    // it is only a short label and not guaranteed unique.
                    var codigo = ingrediente.IngredienteID.ToString().Length >= 5
                        ? ingrediente.IngredienteID.ToString().Substring(0, 5).ToLowerInvariant()
                        : ingrediente.IngredienteID.ToString().ToLowerInvariant();
                    // A missing ingredient or one with no stock forces the global state to
                    // Insuficiente and adds zero to the producible list, which the final
                    // calculation then takes into account.
                    if (ingredienteStock == null || ingredienteStock.Stock_Ingredientes.QuantidadeStock <= 0)
                    {
                        // The entry for an ingredient without stock leaves QuantidadeProduzivel
                        // unset, while the regular entry below fills it.
                        resultado.DetalhePrevisaoProducoes.Add(new DetalhePrevisaoProducaoDTO
                        {
                            Codigo = codigo,
                            NomeIngrediente = ingrediente.NomeIngrediente,
                            EstadoStock = "Sem Stock",
                            PercentagemPrevisao = 0m,
                            QuantidadeSolicitada = model.Quantidade,
                            QuantidadeNecessaria = quantidadeNecessaria,
                            QuantidadeDisponivel = 0m
                        });
                        quantidadesProduziveis.Add(0m);
                        percentagemGlobal = 0m;
                        estadoGlobal = "Insuficiente";

                        continue;
                    }

                    // Dividing the need by the requested quantity gives the need per unit, e.g.
                    // 250 / 10 = 25 with 8 slices, or 2000 / 10 = 200 without slices. The helper
                    // then derives the producible quantity from stock and that per-unit need.
                    var qtdProduzivel = CalculadoraHelper
                            .QtdProduzivelIngrediente(ingredienteStock.Stock_Ingredientes.QuantidadeStock, quantidadeNecessaria / model.Quantidade);

                    // The percentage is capped at 100, e.g. stock 300 against need 250 gives 120
                    // and is stored as 100.
                    var percentagemIngrediente = quantidadeNecessaria > 0
                        ? Math.Min(100m, ingredienteStock.Stock_Ingredientes.QuantidadeStock / quantidadeNecessaria * 100m)
                        : 100m;

                    quantidadesProduziveis.Add(qtdProduzivel);

                    string estadoIngrediente;
                    // At or above 100 the ingredient is Suficiente, and between 0 and 100 it is
                    // Parcial, e.g. stock 200 against need 250 gives 80 and Parcial. The unrounded
                    // percentage is used here, and rounding to two decimals happens only for the
                    // stored detail.
                    if (percentagemIngrediente >= 100m)
                        estadoIngrediente = "Suficiente";
                    else if (percentagemIngrediente > 0)
                        estadoIngrediente = "Parcial";
                    else
                        estadoIngrediente = "Insuficiente";

                    resultado.DetalhePrevisaoProducoes.Add(new DetalhePrevisaoProducaoDTO
                    {
                        Codigo = codigo,
                        NomeIngrediente = ingrediente.NomeIngrediente,
                        EstadoStock = estadoIngrediente,
                        PercentagemPrevisao = Math.Round(percentagemIngrediente, 2),
                        QuantidadeSolicitada = model.Quantidade,
                        QuantidadeNecessaria = quantidadeNecessaria,
                        QuantidadeDisponivel = ingredienteStock.Stock_Ingredientes.QuantidadeStock,
                        QuantidadeProduzivel = qtdProduzivel
                    });
                }

                // The global state is recomputed here from the producible quantities, overriding
                // what the loop set.
                var quantidadeMaximaProduzivel = CalculadoraHelper.QtdMaximaProduzivel(quantidadesProduziveis);
                // The flag comes from the helper's own rule and is stored on the result as
                // returned, separately from the comparison on the next line.
                var temStockSuficiente = CalculadoraHelper.TemStockSuficiente(quantidadeMaximaProduzivel, model.Quantidade);

                // For example, a maximum of 12 producible for 10 requested gives Suficiente and
                // 100, whatever the per-ingredient states were.
                if (quantidadeMaximaProduzivel >= model.Quantidade)
                {
                    estadoGlobal = "Suficiente";
                    percentagemGlobal = 100m;
                }
                else if (quantidadeMaximaProduzivel > 0)
                {
                    estadoGlobal = "Parcial";
                    // Partial coverage is producible over requested, e.g. 6 producible for 10
                    // requested gives 60.00. Quantidade is already known to be positive here.
                    percentagemGlobal = model.Quantidade > 0
                        ? Math.Round((quantidadeMaximaProduzivel / model.Quantidade) * 100m, 2)
                        : 0m;
                }
                else
                {
                    // Reached when the maximum producible is zero or less, which sets the state to
                    // Insuficiente with 0 percent.
                    estadoGlobal = "Insuficiente";
                    percentagemGlobal = 0m;
                }

                resultado.EstadoStock = estadoGlobal;
                resultado.PercentagemPrevisao = percentagemGlobal;
                resultado.QuantidadeMaximaProduzivel = quantidadeMaximaProduzivel;
                resultado.TemStockSuficiente = temStockSuficiente;

                // A forecast that could not be saved is reported as a failure.
                if (!await SalvarPrevisao(resultado, model.DetalheReceitaDTO.ReceitaID))
                    throw new InvalidOperationException("A previsão não foi guardada.");

                // Data is assigned only after the save succeeded. If the save fails, the thrown
                // exception lands in the catch, so the caller gets the message "Erro ao calcular
                // previsão: A previsão não foi guardada." and no data.
                response.Data = resultado;
                response.IsSucesso = true;
                response.Mensagem = $"Previsão calculada com sucesso. Estado: {estadoGlobal} ({percentagemGlobal}%)";
            }
            catch (Exception ex)
            {
                response.IsSucesso = false;
                response.Mensagem = $"Erro ao calcular previsão: {ex.Message}";
            }

            return response;
        }

        /// <summary>
        /// Reports problems as false instead of throwing: a null model or any exception while
        /// saving gives false, and PreverCustosAsync turns that into a failure. Each call creates a
        /// new row with a fresh GUID, so repeated forecasts for the same recipe are stored as
        /// separate rows.
        /// </summary>
        private async Task<bool> SalvarPrevisao(ResultadoPrevisaoDTO model, Guid receitaID)
        {
            if (model == null)
                return false;

            try
            {
                // The company comes from the newest login. With no login row, the null-forgiving
                // access below throws, and the catch turns that into false.
                var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
                // CustoTotalEstimado is copied from the result, but PreverCustosAsync never
                // assigns it, so it keeps whatever default the DTO has. Per-ingredient details are
                // not part of the saved row.
                var previsao = new Tb_PrevisaoProducao
                {
                    ReceitaID = receitaID,
                    EstadoStock = model.EstadoStock,
                    EmpresaID = login!.EmpresaID,
                    PrevisaoProducaoID = Guid.NewGuid(),
                    CustoTotalEstimado = model.CustoTotalEstimado,
                    TemStockSuficiente = model.TemStockSuficiente,
                    PercentagemPrevisao = model.PercentagemPrevisao,
                    QuantidadeSolicitada = model.QuantidadeSolicitada,
                    QuantidadeMaximaProduzivel = model.QuantidadeMaximaProduzivel,
                };

                // The row is first added through the repository and then committed by
                // SaveChangesAsync; a failure in either step returns false.
                await _unitOfWork.PrevisaoProducaoRPL.SalvarDadosAsync(previsao);
                await _unitOfWork.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                // The exception is only written to the console. The caller sees just the generic
                // "not saved" message built in PreverCustosAsync.
                Console.WriteLine(ex.ToString());
                return false;
            }

        }

    }
}

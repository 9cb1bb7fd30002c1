/*
 * Handles ingredient create, read, update and delete. Each request goes through the IngredienteRPL
 * repository on the shared unit of work and is checked first. Each public method catches its own
 * exceptions and returns a ResultDto or ResultListDto with IsSucesso and a message instead.
 * SalvarAsync and AtualizarAsync work inside an explicit transaction: BeginTransactionAsync,
 * SaveChangesAsync, then CommitAsync, with RollbackAsync in the catch. RemoverAsync only calls
 * SaveChangesAsync. PegarListaAsync and PegarListaDashboardAsync limit results to the company of
 * the latest login returned by LoginRPL, and PegarListaPorIDAsync does no such scoping.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;
using FluentValidation;

namespace DoceFinance_Service.Service;
public class IngredienteService : IIngredienteService
{
    /// <summary>
    /// Unit of work shared by every method; repository calls and the transaction calls within one
    /// method all go through this instance.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    public IngredienteService(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Overwrites every editable ingredient field and updates or creates its single stock row from
    /// the model. Returns the ingredient ID, with IsSucesso true only when SaveChangesAsync reports
    /// at least one changed row.
    /// </summary>
    public async Task<ResultDto<Guid>> AtualizarAsync(AtualizarIngredienteDTO model)
    {
        try
        {
            // A null model and an unknown ID both return before BeginTransactionAsync, so these
            // early exits open no transaction.
            if (model is null)
                return new ResultDto<Guid> { IsSucesso = false, Mensagem = "Nenhum dado informado." };

            Tb_Ingredientes ingrediente = await _unitOfWork.IngredienteRPL
                .PegarIngredientePorIdAsync(model.IngredienteID);

            if (ingrediente is null)
                return new ResultDto<Guid> { IsSucesso = false, Mensagem = "Ingrediente não encontrado." };

            // The transaction opens only once the ingredient exists; anything thrown after this
            // point reaches the catch, which rolls back.
            await _unitOfWork.BeginTransactionAsync();

            ingrediente.CustoDeCompra = model.CustoDeCompra;
            ingrediente.CustoUnitario = model.CustoUnitario;
            ingrediente.UnidadeMedidaID = model.UnidadeMedidaID;
            ingrediente.NomeIngrediente = model.NomeIngrediente;
            ingrediente.QuantidadeDeCompra = model.QuantidadeDeCompra;
            ingrediente.DescricaoIngrediente = model.DescricaoIngrediente;
            ingrediente.UnidadeMedidaCompraID = model.UnidadeMedidaCompraID;
            _unitOfWork.IngredienteRPL.AtualizarDadosAsync(ingrediente);

            // The stock row is the ingredient's own, loaded with it, whatever StockIngredienteID
            // the model sends. A null model.StockIngrediente throws below, and the catch block
            // handles it.
            Tb_Stock_Ingrediente stockIngrediente = ingrediente.Stock_Ingredientes;

            // No stock row yet: a new one is built with a fresh ID, linked to this ingredient and
            // filled with all three stock values from the model. The same
            // AtualizarStockIngrediente call is used for both the new row and the existing row.
            if (stockIngrediente is null)
            {
                stockIngrediente = new DoceFinance_Domain.Model.Tb_Stock_Ingrediente()
                {
                    StockIngredienteID = Guid.NewGuid(),
                    IngredienteID = ingrediente.IngredienteID,
                    IsValidStock = model.StockIngrediente.IsValidStock,
                    QuantidadeStock = model.StockIngrediente.QuantidadeStock,
                    QuantidadeMinima = model.StockIngrediente.QuantidadeMinima,
                };

                _unitOfWork.IngredienteRPL.AtualizarStockIngrediente(stockIngrediente);
            }
            else
            {
                // Existing row: only the three stock values change; its StockIngredienteID and
                // IngredienteID stay as loaded.
                stockIngrediente.IsValidStock = model.StockIngrediente.IsValidStock;
                stockIngrediente.QuantidadeStock = model.StockIngrediente.QuantidadeStock;
                stockIngrediente.QuantidadeMinima = model.StockIngrediente.QuantidadeMinima;
                _unitOfWork.IngredienteRPL.AtualizarStockIngrediente(stockIngrediente);
            }

            // rows is the count SaveChangesAsync reports for the ingredient and stock changes
            // together; a result of 0 is still committed but reported as IsSucesso false with
            // "Nenhuma alteração realizada.".
            var rows = await _unitOfWork.SaveChangesAsync();

            await _unitOfWork.CommitAsync();

            return new ResultDto<Guid>
            {
                Data = ingrediente.IngredienteID,
                IsSucesso = rows > 0,
                Mensagem = rows > 0
                    ? "Ingrediente e Stock atualizados com sucesso."
                    : "Nenhuma alteração realizada."
            };
        }
        catch (Exception ex)
        {
            // Any failure, including a null model.StockIngrediente, is rolled back and returned as
            // "Erro ao atualizar: " plus the exception message, with Data set to Guid.Empty;
            // nothing is rethrown.
            await _unitOfWork.RollbackAsync();
            return new ResultDto<Guid>
            {
                Data = Guid.Empty,
                IsSucesso = false,
                Mensagem = $"Erro ao atualizar: {ex.Message}"
            };
        }
    }

    /// <summary>
    /// Loads one ingredient and maps it with IngredienteMapper.MapToResponse. Guid.Empty is
    /// rejected without a query, a missing row gives IsSucesso false with Data left at its default,
    /// and an exception becomes the message.
    /// </summary>
    public async Task<ResultDto<DetalheIngredienteDTO>> PegarAsync(Guid id)
    {
        ResultDto<DetalheIngredienteDTO> responseDTO = new ResultDto<DetalheIngredienteDTO>();
        try
        {
            if (id == Guid.Empty)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";
                return responseDTO;
            }
            Tb_Ingredientes ingrediente = await _unitOfWork.IngredienteRPL.PegarIngredientePorIdAsync(id);
            if (ingrediente is not null)
            {
                responseDTO.Data = IngredienteMapper.MapToResponse(ingrediente);
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado encontrado";
            }
        }
        catch (Exception ex)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }
        return responseDTO;


    }

    /// <summary>
    /// Lists every ingredient of the company found on the latest login record, each mapped with
    /// MapToResponse. An empty list is reported as a failure ("Nenhum dado encontrado"), not as a
    /// successful empty result.
    /// </summary>
    public async Task<ResultListDto<DetalheIngredienteDTO>> PegarListaAsync()
    {
        ResultListDto<DetalheIngredienteDTO> responseDTO = new ResultListDto<DetalheIngredienteDTO>();
        try
        {
            // If this returns null, reading EmpresaID on the next line throws, and the catch turns
            // that into a failure message.
            var userInfo = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            var ingredientes = await _unitOfWork.IngredienteRPL.PegarListaIngredientesAsync(userInfo.EmpresaID);
            if (ingredientes.Count > 0)
            {
                responseDTO.Data = ingredientes.Select(s => IngredienteMapper.MapToResponse(s)).ToList();
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado encontrado";
            }
        }
        catch (Exception ex)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }
        return responseDTO;
    }

    /// <summary>
    /// Same company scoping and empty-list rule as PegarListaAsync, but the repository also returns
    /// a total. That total is passed back in the tuple as given, separately from how many rows came
    /// back. totalCount stays 0 if an exception occurs before it is set.
    /// </summary>
    public async Task<(ResultListDto<DetalheIngredienteDTO>, int totalCount)> PegarListaDashboardAsync()
    {
        ResultListDto<DetalheIngredienteDTO> responseDTO = new ResultListDto<DetalheIngredienteDTO>();
        int totalCount = 0;
        try
        {
            var userInfo = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            var (ingredientes, total) = await _unitOfWork.IngredienteRPL.PegarListaIngredientesDashboardAsync(userInfo.EmpresaID);
            totalCount = total;
            if (ingredientes.Count > 0)
            {
                foreach (var ingrediente in ingredientes)
                {
                    // Built inline instead of with MapToResponse. The unit symbols are read from
                    // the UnidadeMedida and UnidadeMedidaCompra navigations, so a missing
                    // navigation throws and the whole call fails through the catch.
                    responseDTO.Data.Add(new DetalheIngredienteDTO
                    {
                        DataCriacao = ingrediente.DataCriacao,
                        CustoDeCompra = ingrediente.CustoDeCompra,
                        CustoUnitario = ingrediente.CustoUnitario,
                        IngredienteID = ingrediente.IngredienteID,
                        NomeIngrediente = ingrediente.NomeIngrediente,
                        UnidadeMedida = ingrediente.UnidadeMedida.Sigla,
                        QuantidadeDeCompra = ingrediente.QuantidadeDeCompra,
                        DescricaoIngrediente = ingrediente.DescricaoIngrediente,
                        UnidadeMedidaCompra = ingrediente.UnidadeMedidaCompra.Sigla,
                        StockIngrediente = IngredienteMapper.MapStockIngredienteToResponse(ingrediente.Stock_Ingredientes),
                    });
                }
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado encontrado";
            }
        }
        catch (Exception ex)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }
        return (responseDTO, totalCount);
    }

    /// <summary>
    /// Passes id straight to ListDataByIDAsync, with no Guid.Empty check and no login-based company
    /// filter. Mapping and empty-list handling are the same as in PegarListaDashboardAsync.
    /// </summary>
    public async Task<ResultListDto<DetalheIngredienteDTO>> PegarListaPorIDAsync(Guid id)
    {
        ResultListDto<DetalheIngredienteDTO> responseDTO = new ResultListDto<DetalheIngredienteDTO>();
        try
        {
            var ingredientes = await _unitOfWork.IngredienteRPL.ListDataByIDAsync(id);
            if (ingredientes.Count > 0)
            {
                foreach (var ingrediente in ingredientes)
                {
                    responseDTO.Data.Add(new DetalheIngredienteDTO
                    {
                        DataCriacao = ingrediente.DataCriacao,
                        CustoDeCompra = ingrediente.CustoDeCompra,
                        CustoUnitario = ingrediente.CustoUnitario,
                        IngredienteID = ingrediente.IngredienteID,
                        NomeIngrediente = ingrediente.NomeIngrediente,
                        UnidadeMedida = ingrediente.UnidadeMedida.Sigla,
                        QuantidadeDeCompra = ingrediente.QuantidadeDeCompra,
                        DescricaoIngrediente = ingrediente.DescricaoIngrediente,
                        UnidadeMedidaCompra = ingrediente.UnidadeMedidaCompra.Sigla,
                        StockIngrediente = IngredienteMapper.MapStockIngredienteToResponse(ingrediente.Stock_Ingredientes),
                    });
                }

                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado encontrado";
            }
        }
        catch (Exception ex)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }
        return responseDTO;
    }

    /// <summary>
    /// Deletes one ingredient without an explicit transaction. Data carries the row count from
    /// SaveChangesAsync, and IsSucesso is true whenever no exception occurs, even if that count is
    /// 0.
    /// </summary>
    public async Task<ResultDto<int>> RemoverAsync(Guid id)
    {
        ResultDto<int> responseDTO = new ResultDto<int>();
        try
        {
            if (id == Guid.Empty)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";
                return responseDTO;
            }
            Tb_Ingredientes ingrediente = await _unitOfWork.IngredienteRPL.PegarIngredientePorIdAsync(id);
            // Unknown ID: the method returns before ExcluirDados, so nothing is marked for
            // deletion.
            if (ingrediente is null)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Ingrediente não encontrado.";
                return responseDTO;
            }
            _unitOfWork.IngredienteRPL.ExcluirDados(ingrediente);

            responseDTO.Data = await _unitOfWork.SaveChangesAsync();
            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Ingrediente removido com sucesso";
        }
        catch (Exception ex)
        {
            // On failure Data is reset to 0, so callers can't mistake a partial count for success.
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = ex.Message;
        }
        return responseDTO;
    }

    /// <summary>
    /// Creates an ingredient together with a new stock row in one transaction and assigns it to the
    /// company of the latest login.
    /// </summary>
    public async Task<ResultDto<Guid>> SalvarAsync(CriarIngredienteDTO model)
    {
        try
        {
            if (model is null)
                return new ResultDto<Guid> { IsSucesso = false, Mensagem = "Nenhum dado informado." };

            // The transaction opens before the login lookup, so a failure there also goes through
            // the rollback in the catch.
            await _unitOfWork.BeginTransactionAsync();

            var lastLogin = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();

            var ingrediente = new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = model.NomeIngrediente,
                UnidadeMedidaID = model.UnidadeMedidaID,
                CustoUnitario = model.CustoUnitario,
                CustoDeCompra = model.CustoDeCompra,
                QuantidadeDeCompra = model.QuantidadeDeCompra,
                UnidadeMedidaCompraID = model.UnidadeMedidaCompraID,
                DescricaoIngrediente = model.DescricaoIngrediente,
                EmpresaID = lastLogin.EmpresaID 
            };

            // New stock always starts with IsValidStock true, whatever the model says; only the
            // two quantities come from the model. A null model.StockIngrediente throws here and is
            // handled by the catch.
            var stock = new Tb_Stock_Ingrediente
            {
                StockIngredienteID = Guid.NewGuid(),
                IngredienteID = ingrediente.IngredienteID,
                IsValidStock = true,
                QuantidadeStock = model.StockIngrediente.QuantidadeStock,
                QuantidadeMinima = model.StockIngrediente.QuantidadeMinima
            };
            // The stock row is attached through the ingredient's navigation property and is not
            // passed to the repository on its own.
            ingrediente.Stock_Ingredientes = stock;

            await _unitOfWork.IngredienteRPL.SalvarDadosAsync(ingrediente);

            var rows = await _unitOfWork.SaveChangesAsync();

            await _unitOfWork.CommitAsync();

            // Data holds the new ID even when rows is 0 and IsSucesso is false.
            return new ResultDto<Guid>
            {
                Data = ingrediente.IngredienteID,
                IsSucesso = rows > 0,
                Mensagem = rows > 0 ? "Ingrediente e Stock cadastrados com sucesso." : "Falha ao salvar ingrediente."
            };
        }
        catch (Exception ex)
        {
            await _unitOfWork.RollbackAsync();
            return new ResultDto<Guid>
            {
                Data = Guid.Empty,
                IsSucesso = false,
                Mensagem = $"Erro ao salvar: {ex.Message}"
            };
        }
    }
}

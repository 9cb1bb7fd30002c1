/*
 * Runs the production-cost and pricing calculation for a recipe batch and manages the stored
 * history of those calculations. Calcular first scales the request's ingredients by Quantidade,
 * then ExecutarCalculos derives per-unit, per-lot and per-slice figures through the
 * CalcularValorTotal and CalcularValorPorFatia helpers, and ConstruirDetalheCalculoDTO turns the
 * result into the response. The other public methods read or delete stored calculations through
 * the shared unit of work, scoping company-wide queries to the company of the most recent login.
 * Each public method catches every exception and reports it as a failed ResultDto or ResultListDto
 * rather than rethrowing.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance_Service.Service;

public class CalculadoraService : ICalculadoraService
{
    /// <summary>
    /// Shared by every method; repository calls only stage changes until SaveChangesAsync commits
    /// them.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;

    public CalculadoraService(IUnitOfWork unitOfWork)
    {
        this._unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Realiza os calculos referentes a produção do produto baseado na receita,ingredientes, despesas, margem, quantidade
    /// no final realiza a persistencia dos dados no banco, e retorna os dados dos cálculos realizados
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<ResultDto<DetalheCalculoDTO>> Calcular(CalcularDTO model)
    {
        var response = new ResultDto<DetalheCalculoDTO>();
        
        try
        {
            //necessário existir por conta de atribuir o valor especifico para quantidade escolhida referente a receita
            AjustarIngredientes(model);

            // Must run after the scaling above and only once per model, because the scaling
            // changes the caller's ingredient objects; passing the same CalcularDTO to a second
            // call scales them again.
            var calculo = ExecutarCalculos(model);
            response.Data = ConstruirDetalheCalculoDTO(model,calculo);
            
            //salvar detalhecalculo na tabela
            if (model.DetalheReceita.ReceitaID != Guid.Empty)
            {
                // A Guid.Empty ReceitaID skips persistence, so an unsaved recipe still gets a
                // computed result; the row copies its figures from response.Data so the stored
                // record matches what is returned.
                var modelTable = new Tb_CalculoReceita()
                {
                    EmpresaID = model.EmpresaID,
                    DataCriacao = DateTime.UtcNow,
                    CustoFinalTotal = response.Data.CustoFinalTotal,
                    CustoFinalUnitario = response.Data.CustoFinalUnitario,
                    PrecoPorFatia = response.Data.PrecoPorFatia,
                    DespesasTotais = response.Data.DespesasTotais,
                    PrecoVendaTotal = response.Data.PrecoVendaTotal,
                    PrecoVendaUnitario = response.Data.PrecoVendaUnitario,
                    LucroUnitario = response.Data.LucroUnitario,
                    LucroTotal = response.Data.LucroTotal,
                    CalculoReceitaID = Guid.NewGuid(),
                    ReceitaID = model.DetalheReceita.ReceitaID, 
                    MargemCalculada = model.Margem,
                    ProducaoMensalCalculada = model.QuantidadeProduzida,
                    QuantidadeCalculada = model.Quantidade,
                };
                await _unitOfWork.CalculoReceitaRPL.SalvarDadosAsync(modelTable);
                // SalvarDadosAsync only stages the row; if the commit fails, response.Data stays
                // filled but the catch marks the result as failed.
                await _unitOfWork.SaveChangesAsync();
            }
            
            response.IsSucesso = true;
            response.Mensagem = "Cálculo realizado com sucesso.";
            
        }
        catch (Exception ex)
        {
            response.IsSucesso = false;
            // Any exception ends here, including the DivideByZeroException raised when Quantidade
            // is 0.
            response.Mensagem = "Erro ao calcular: " + ex.Message;
        }
        
        return response;
    }
    
    
    /// <summary>
    /// recebe os dados de calculos que estão na tabela do banco
    /// </summary>
    public async Task<ResultListDto<DetalheCalculoDTO>> PegarDadosCalculoAsync()
    {
        var response = new ResultListDto<DetalheCalculoDTO>();

        try
        {
            // A null login makes the EmpresaID access throw, which lands in the catch.
            var ultimoLogin = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            var calculoList = await _unitOfWork.CalculoReceitaRPL.PegarCalculosPorEmpresaIDAsync(ultimoLogin.EmpresaID);
            
            // Only a null list counts as not found; an empty list returns success with no items.
            if (calculoList == null)
            {
                response.IsSucesso = false;
                response.Mensagem = "Dados não encontrados.";
                return response;
            }

            response.Data = calculoList
                .Select(cal => CalculadoraMapper.MapModelToDto(cal))
                .ToList();
            response.IsSucesso = true;
            
            response.Mensagem = "Dados para cálculo carregados com sucesso.";
        }
        catch (Exception ex)
        {
            response.IsSucesso = false;
            response.Mensagem = "Erro ao carregar dados para cálculo: " + ex.Message;
        }

        return response;
    }
    /// <summary>
    /// recebe um calculo específico que está na tabela do banco
    /// </summary>
    public async Task<ResultDto<DetalheCalculoDTO>> PegarCalculoAsync(Guid calculoId)
    {
        var response = new ResultDto<DetalheCalculoDTO>();

        try
        {
            var calculo = await _unitOfWork.CalculoReceitaRPL.PegarCalculoPorIDAsync(calculoId);
            
            // The catch below drops the exception text, unlike PegarDadosCalculoAsync.
            if (calculo == null)
            {
                response.IsSucesso = false;
                response.Mensagem = "Dados não encontrados.";
                return response;
            }

            response.Data = CalculadoraMapper.MapModelToDto(calculo);
            response.IsSucesso = true;
            
            response.Mensagem = "Dados para cálculo carregado com sucesso.";
        }
        catch (Exception)
        {
            response.IsSucesso = false;
            response.Mensagem = "Erro ao carregar dado para cálculo";
        }

        return response;
    }
    
    /// <summary>
    /// remove todos os registros que estão na tabela de calculos, para a empresa que está logada
    /// </summary>
    public async Task<ResultDto<bool>> ExcluirTodosHistoricoAsync()
    {
        try
        {
            var empresa = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            
            // Removal is scoped by the latest login's EmpresaID and becomes permanent only at
            // SaveChangesAsync.
            await _unitOfWork.CalculoReceitaRPL.ExcluirTodosCalculosPorEmpresaIDAsync(empresa.EmpresaID);
            await _unitOfWork.SaveChangesAsync();
        
            return new ResultDto<bool>
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Histório de calculos excluído com sucesso."
            };
        }
        catch (Exception)
        {
            return new ResultDto<bool>
            {
                IsSucesso = false,
                Mensagem = "Falha durante a remoção de histórico"
            };
        }
    }
    
    /// <summary>
    /// remove um unico registro que está na tabela de calculos, com base no identificador do calculo
    /// </summary>
    public async Task<ResultDto<bool>> ExcluirCalculoAsync(Guid calculoId)
    {
        try
        {
            // Looking the row up first lets a missing id return a not-found result instead of
            // reaching ExcluirDados.
            var calculo = await _unitOfWork.CalculoReceitaRPL.PegarCalculoPorIDAsync(calculoId);
            if (calculo == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Calculo não encontrado"
                };        
            }
            
            _unitOfWork.CalculoReceitaRPL.ExcluirDados(calculo);
            await _unitOfWork.SaveChangesAsync();
        
            return new ResultDto<bool>
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Calculo excluído com sucesso."
            };
        }
        catch (Exception)
        {
            return new ResultDto<bool>
            {
                IsSucesso = false,
                Mensagem = "Falha durante a remoção de calculo"
            };
        }
    }
    
    
    #region Privados
    /// <summary>
    /// Each value is named after the DetalheCalculoDTO property it fills.
    /// </summary>
    private (decimal CustoFinalUnitario, decimal PrecoPorFatia, decimal DespesasTotais, decimal CustoFinalTotal,
        decimal PrecoVendaUnitario, decimal PrecoVendaTotal, decimal LucroUnitario, decimal LucroTotal) ExecutarCalculos(CalcularDTO model)
    {  
        // Calcular Custo da Produção
        decimal custoDaProducao = CalculadoraHelper.CustoTotalReceita(model.DetalheReceita.IngredientesReceita
            .Select(ingrediente => ingrediente.ValorIngrediente)
            .ToList());
            
        // DespesasTotais sums every expense regardless of type, while the next two sums split the
        // same list by IsDespesaFixa; expenses of 100 fixed and 50 variable give 150, 100 and 50,
        // and an empty list gives 0 for all three.
        var despesasTotais = model.Despesas
            .Sum(d => d.ValorDespesa);

        var despesasFixas = model.Despesas
            .Where(d => d.IsDespesaFixa)
            .Sum(d => d.ValorDespesa);

        var despesasVariaveis = model.Despesas
            .Where(d => !d.IsDespesaFixa)
            .Sum(d => d.ValorDespesa);
        
        // Divides the batch-scaled ingredient cost by Quantidade; decimal division by zero throws,
        // so a Quantidade of 0 makes Calcular return a failed result.
        var custoPorUnidade = custoDaProducao / model.Quantidade;
        // The per-unit cost, not the batch cost, feeds this step; lot totals are produced inside
        // CalcularValorTotal by multiplying by Quantidade.
        var (precoVendaUnitario, precoVendaTotal, custoFinalProduto, custoFinalTotalProduto)
            = CalcularValorTotal(
            custoPorUnidade,
            despesasFixas,
            despesasVariaveis,
            model.QuantidadeProduzida,
            model.Quantidade,
            model.Margem);
        
        // Passes the unit sale price, unit final cost and Quantidade to the helper, whose two
        // results are taken as per-unit profit and total profit in that order.
        var (lucroPorUnidade, lucroTotal) = CalculadoraHelper.LucroTotal(
            precoVendaUnitario,
            custoFinalProduto,
            model.Quantidade);
        
        // Uses the same per-unit cost and expenses as the unit price, but takes the recipe's
        // FatiasReceita as the yield instead of Quantidade.
        var valorPorFatia = CalcularValorPorFatia(
            custoPorUnidade,
            despesasFixas,
            despesasVariaveis,
            model.QuantidadeProduzida,
            model.DetalheReceita.FatiasReceita,
            model.Margem);

        // Tuple element names are bound by position, so this order must match the declared return
        // type or values land in the wrong DetalheCalculoDTO properties.
        return (custoFinalProduto, valorPorFatia, despesasTotais, custoFinalTotalProduto,
                precoVendaUnitario, precoVendaTotal, lucroPorUnidade, lucroTotal);
    }
    
    /// <summary>
    /// Changes the caller's ingredient objects in place; an ingredient worth 2.50 with quantity 200
    /// and a Quantidade of 4 becomes 10.00 and 800.
    /// </summary>
    private void AjustarIngredientes(CalcularDTO model)
    {
        foreach (var item in model.DetalheReceita.IngredientesReceita)
        {
            item.ValorIngrediente = item.ValorIngrediente * model.Quantidade;
            item.QuantidadeIngrediente = item.QuantidadeIngrediente * model.Quantidade;
        }
    }

    /// <summary>
    /// Margin, quantities and recipe name come straight from the request; every computed figure is
    /// read from the tuple by element name.
    /// </summary>
    private DetalheCalculoDTO ConstruirDetalheCalculoDTO(
        CalcularDTO model, (decimal CustoFinalUnitario, decimal PrecoPorFatia, decimal DespesasTotais, decimal CustoFinalTotal,
        decimal PrecoVendaUnitario, decimal PrecoVendaTotal, decimal LucroUnitario, decimal LucroTotal) calculo)
    {
        // The returned ingredients carry the batch-scaled values.
        return new DetalheCalculoDTO
        {
            MargemCalculada = model.Margem,
            LucroTotal = calculo.LucroTotal,
            PrecoPorFatia = calculo.PrecoPorFatia,
            LucroUnitario = calculo.LucroUnitario,
            QuantidadeCalculada = model.Quantidade,
            DespesasTotais = calculo.DespesasTotais,
            PrecoVendaTotal = calculo.PrecoVendaTotal,
            CustoFinalTotal = calculo.CustoFinalTotal,
            NomeReceita = model.DetalheReceita.NomeReceita,
            PrecoVendaUnitario = calculo.PrecoVendaUnitario,
            CustoFinalUnitario = calculo.CustoFinalUnitario,
            ProducaoMensalCalculada = model.QuantidadeProduzida,
            Ingredientes = model.DetalheReceita.IngredientesReceita
        };
    }

    private decimal CalcularValorPorFatia(decimal custoTotalReceita, decimal despesasFixas,decimal despesasVariaveis,
        decimal producaoMensal, decimal rendimento, decimal margemPercentual)
    {
        // CustoPorFatia takes variable expenses before fixed ones, the reverse of this method's
        // parameter order; keep that order when editing the call.
        var custoPorFatia = CalculadoraHelper.CustoPorFatia(custoTotalReceita, despesasVariaveis, despesasFixas, 
            producaoMensal, rendimento);
        
        return CalculadoraHelper.ValorPorFatia(custoPorFatia, margemPercentual);
    }
    
    /// <summary>
    /// Returns unit sale price, lot sale price, unit final cost and lot final cost, which
    /// ExecutarCalculos deconstructs by position.
    /// </summary>
    private (decimal PrecoVendaUnitario, decimal PrecoVendaTotal, decimal custoFinalPorProduto, decimal custoFinalTotalProduto) 
        CalcularValorTotal(decimal custoIngredientes, decimal despesasFixas,decimal despesasVariaveis,
        decimal producaoMensal, decimal quantidadeLote, decimal margemPercentual)
    {
        // As with CustoPorFatia, the helper receives variable expenses before fixed ones.
        var custoFinalPorProduto = CalculadoraHelper.CustoFinalProduto(custoIngredientes, despesasVariaveis, despesasFixas, producaoMensal); 
        var precoVenda = CalculadoraHelper.PrecoVendaProduto(custoFinalPorProduto, margemPercentual);
        
        // Lot totals are unit values times quantidadeLote; a unit cost of 4.00 and a unit price of
        // 6.00 with a lot of 10 give 40.00 and 60.00.
        var precoVendaLote = precoVenda * quantidadeLote;
        var custoFinalTotalProduto = custoFinalPorProduto * quantidadeLote;
        return (precoVenda, precoVendaLote, custoFinalPorProduto, custoFinalTotalProduto);
    }
    #endregion
}

/*
 * Backs an ingredient create-or-edit form. It holds the fields the UI binds to, works out a unit
 * cost from the purchase price and quantities, and saves through the ingredient service. The
 * constructor starts loading measurement units without awaiting them, and ApplyQueryAttributes may
 * load an ingredient to edit at the same time. Whichever of the two finds the other's data already
 * present copies the saved unit names into the selectors and recalculates. A non-empty ID switches
 * saving from create to update. Changing PrecoUnitario reruns CalcularCusto, and changing
 * SiglaUnidade toggles the package-unit field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_MVVM.Utils;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.IngredienteStock;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Ingrediente;

public partial class IngredienteFormViewModel : ObservableObject, IQueryAttributable
{
    /// Variáveis de renderização
    [ObservableProperty] private bool _loading;
    /// <summary>
    /// Copy of PrecoUnitario taken at the start of each cost calculation, and the divisions read
    /// this copy; CleanFields sets it back to 0.
    /// </summary>
    public decimal ValorAnterior;
    [ObservableProperty] public decimal _precoUnitario;
    [ObservableProperty] public decimal _quantidadePacote;
    [ObservableProperty] private CriarIngredienteDTO _criarIngrediente = new();
    [ObservableProperty] private AtualizarIngredienteDTO _atualizarIngrediente = new();
    [ObservableProperty] public List<string> _unidadeMedida = new();
    /// <summary>
    /// The three purchase forms filled in by CarregarUnidadesAsync; SiglaUnidade holds one of these
    /// display names, not a sigla.
    /// </summary>
    [ObservableProperty] public ObservableCollection<string> _unidadePacoteMedida = new();
    /// <summary>
    /// The full unit list from the service, used to find IDs by NomeUnidade (for UnidadePacote) or
    /// by Sigla (through FindUnit) and to read the dozen conversion factor.
    /// </summary>
    public List<DetalheUnidadeMedidaDTO> UnidadesDeMedida = new();
    [ObservableProperty] public string _unidadePacote = string.Empty;
    [ObservableProperty] public bool _isVisibleUnidadePacote;
    [ObservableProperty] public decimal _precoCalculado;
    [ObservableProperty] public string _siglaUnidade = string.Empty;
    /// <summary>
    /// These hold 1, 2 and 3, the values DicaFormAsync switches on.
    /// </summary>
    [ObservableProperty] private int _numeroUm = 1;
    [ObservableProperty] private int _numeroDois = 2;
    [ObservableProperty] private int _numeroTres = 3;

    
    /// <summary>
    /// Stays Guid.Empty while creating and is set from the loaded ingredient in edit mode; StockID
    /// is sent back only in the update DTO.
    /// </summary>
    private Guid ID = Guid.Empty;
    private Guid StockID = Guid.Empty;
    /// <summary>
    /// Saved unit names kept here until the unit list exists, then copied into SiglaUnidade and
    /// UnidadePacote.
    /// </summary>
    private string UnidadeSigla = string.Empty;
    private string UnidadeCompraSigla = string.Empty;
    /// <summary>
    /// Makes ApplyQueryAttributes fetch only once; it is set after any parsable id, even when the
    /// fetch returns no data.
    /// </summary>
    private bool isEdit = false;

    /// Serviços injetados
    private readonly IIngredienteService _ingredienteService;
    private readonly IUnidadeService _unidadeService;

    public IngredienteFormViewModel(IIngredienteService ingredienteService, IUnidadeService unidadeService)
    {
        _ingredienteService = ingredienteService;
        _unidadeService = unidadeService;
        // CarregarUnidadesAsync is async void and not awaited, so the constructor returns before
        // the units arrive.
        CarregarUnidadesAsync();
    }

    partial void OnPrecoUnitarioChanged(decimal value)
    {
        CalcularCusto();
    }

    partial void OnSiglaUnidadeChanged(string value)
    {
        MostraFields();
    }

    // Apara apresentar a Dica para cada campo que é ncessário, vale a pena colocar aqui, para reduzir o código no XAML
    [RelayCommand]
    private async Task DicaFormAsync(int numero)
    {
        // A number other than 1, 2 or 3 shows no popup.
        switch (numero)
        {
            case 1:
                await PopupService.ShowHelpAsync(
                                                    "Dica — Preço de Compra",
                                                    TipsUtils.PrecoDeCompra,
                                                    "Entendi",
                                                    "Fechar");
                break;            
            case 2:
                await PopupService.ShowHelpAsync(
                                                    "Dica — Quantidade para Stock",
                                                    TipsUtils.QuantidadeParaStock,
                                                    "Entendi",
                                                    "Fechar");




                break;
            
            case 3:

                await PopupService.ShowHelpAsync(
                                                "Dica — Unidade de Compra",
                                                TipsUtils.UnidadeIngrediente, "Entendi", "Fechar");


                break;
        }
    }   

    // Comando para salvar os dados de ingredientes.
    [RelayCommand]
    private async Task SalvarIngredienteAsync()
    {
        Loading = true;
        await Task.Delay(500);

        // A non-empty ID means edit mode, which goes straight to the update and skips the
        // validator used below.
        if (ID != Guid.Empty)
        {
            await AtualizarIngredienteAsync();

            Loading = false;

            return;
        }

        CriarIngrediente.QuantidadeDeCompra = QuantidadePacote;
        // The purchase unit is matched by display name; with no match, FirstOrDefault leaves the
        // ID at its default value.
        CriarIngrediente.UnidadeMedidaCompraID = UnidadesDeMedida.Where(w => w.NomeUnidade == UnidadePacote).Select(s => s.UnidadeMedidaID).FirstOrDefault();
        CriarIngrediente.CustoDeCompra = PrecoUnitario;
        CriarIngrediente.CustoUnitario = PrecoCalculado;
        // The unit is found by turning the purchase form into a sigla, for example "Dúzia" to
        // "DZ", then matching Sigla.
        CriarIngrediente.UnidadeMedidaID = UnidadesDeMedida.Where(w => w.Sigla == FindUnit(SiglaUnidade)).Select(s => s.UnidadeMedidaID).FirstOrDefault();

        // On failure the errors are shown as HTML grouped by property, and the method returns
        // before the service is called.
        var validation = await new IngredientesValidator().ValidateAsync(CriarIngrediente);

        if (!validation.IsValid)
        {
            var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<IngredientesValidator>(validation);
            await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);
            Loading = false;
            return;
        }

        var result = await _ingredienteService.SalvarAsync(CriarIngrediente);

        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);

            // Fields are reset only on success, so a failed save keeps the user's input; the
            // selected units are left as they are.
            CleanFields();
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", result.Mensagem);
        }

        Loading = false;
    }

    // Limpa os dados de criação após salvar
    private void CleanFields()
    {
        // Limpa o objeto por completo
        CriarIngrediente = new CriarIngredienteDTO();

        // Reseta os valores auxiliares
        ValorAnterior = 0;
        QuantidadePacote = 0;
        PrecoCalculado = 0;
        PrecoUnitario = 0;
    }

    // Metodo para calcular o preço unitário automaticamente dependento da situação do ingrediente (SE FOI COMPRADO OU RETALHO)
    public async void CalcularCustoIngrediente(bool isRetalho)
    {
        if (ValorAnterior != PrecoUnitario)
        {
            ValorAnterior = PrecoUnitario;
        }

        // A bought ingredient multiplies price by stock quantity, for example 2.50 × 4 = 10.00,
        // rounded to two places.
        if (!isRetalho)
        {
            PrecoCalculado = Math.Round(ValorAnterior * CriarIngrediente.StockIngrediente.QuantidadeStock, 2);

            return;
        }

        // A remnant divides price by stock quantity, for example 10.00 / 4 = 2.50, and shows both
        // values as currency.
        if (CriarIngrediente.StockIngrediente.QuantidadeStock > 0)
        {
            PrecoCalculado = Math.Round(ValorAnterior / CriarIngrediente.StockIngrediente.QuantidadeStock, 2);
            await PopupService.ShowInformationAsync("Notificação", $"O preço unitário foi atualizado: de {ValorAnterior.ToString("C", System.Globalization.CultureInfo.CurrentCulture)} para {PrecoCalculado.ToString("C", System.Globalization.CultureInfo.CurrentCulture)}.");
        }
        else
        {
            PrecoUnitario = ValorAnterior;
        }
    }

    public void MostraFields()
    {
        // Only Pacote and Caixa show the package-unit field; Dúzia and any other unit hide it.
        if(SiglaUnidade == "Pacote" || SiglaUnidade == "Caixa")
        {
            IsVisibleUnidadePacote = true;
        }
        else
        {
            IsVisibleUnidadePacote = false; 
        }
    }
    
    // Método para calcular o preço unitário do ingrediente automaticamente (MEDIDAS DE PESO)
    public void CalcularCusto()
    {
        if (ValorAnterior != PrecoUnitario)
        {
            ValorAnterior = PrecoUnitario;
        }

        // The package price is split over its quantity, for example 12.00 / 24 = 0.50; if either
        // value is 0, PrecoCalculado keeps its previous value.
        if (SiglaUnidade == "Pacote" || SiglaUnidade == "Caixa")
        {
            if (ValorAnterior > 0 && QuantidadePacote > 0)
            {
                PrecoCalculado = Math.Round(ValorAnterior / QuantidadePacote, 2);
            }
        }
        else if (SiglaUnidade == "Dúzia")
        {
            // The factor comes from the "DZ" unit; FirstOrDefault gives 0 when that unit is
            // missing, so a non-positive factor falls back to 12.
            decimal fator = UnidadesDeMedida.Where(w => w.Sigla == FindUnit(SiglaUnidade)).Select(s => s.FatorConversao).FirstOrDefault();

            if(fator <= 0)
            {
                fator = 12;
            }

            if (ValorAnterior > 0 && CriarIngrediente.StockIngrediente.QuantidadeStock > 0)
            {
                // Stock is counted in dozens, so 2 dozens × 12 = 24 items, and a price of 36.00
                // gives 1.50 each.
                decimal valor = CriarIngrediente.StockIngrediente.QuantidadeStock * fator;

                PrecoCalculado = Math.Round(ValorAnterior / valor, 2);
            }
        }
        else
        {
            // Any other unit divides by stock quantity, and with no stock the whole price is used
            // as the unit cost.
            if (CriarIngrediente.StockIngrediente.QuantidadeStock > 0)
            {
                PrecoCalculado = Math.Round(ValorAnterior / CriarIngrediente.StockIngrediente.QuantidadeStock, 2);
            }
            else
            {
                PrecoCalculado = ValorAnterior;
            }
        }
    }

    // Função para atualizar o ingrediente selecionado
    private async Task AtualizarIngredienteAsync()
    {
        // The update is built from CriarIngrediente because the form binds to that object in both
        // modes; nothing is validated or cleared here.
        AtualizarIngrediente = new AtualizarIngredienteDTO
        {
            IngredienteID = ID,
            NomeIngrediente = CriarIngrediente.NomeIngrediente,
            DescricaoIngrediente = CriarIngrediente.DescricaoIngrediente,
            CustoUnitario = PrecoCalculado,
            CustoDeCompra = PrecoUnitario,
            StockIngrediente = new AtualizarStockIngrediente
            {
                IngredienteID = ID,
                StockIngredienteID = StockID,
                QuantidadeStock = CriarIngrediente.StockIngrediente.QuantidadeStock,
                QuantidadeMinima = CriarIngrediente.StockIngrediente.QuantidadeMinima
            }
        };

        AtualizarIngrediente.QuantidadeDeCompra = QuantidadePacote;
        AtualizarIngrediente.UnidadeMedidaCompraID = UnidadesDeMedida.Where(w => w.NomeUnidade == UnidadePacote).Select(s => s.UnidadeMedidaID).FirstOrDefault();
        AtualizarIngrediente.UnidadeMedidaID = UnidadesDeMedida.Where(w => w.Sigla == FindUnit(SiglaUnidade)).Select(s => s.UnidadeMedidaID).FirstOrDefault();

        var result = await _ingredienteService.AtualizarAsync(AtualizarIngrediente);

        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);            
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", result.Mensagem);
        }
    }
    
    // Método que recupera as unidades de medidas ligados ao ingrediente.
    public async void CarregarUnidadesAsync()
    {
        Loading = true;
        await Task.Delay(500);

        var response = await _unidadeService.PegarUnidadesMedidaAsync();

        // With an empty list the unit collections stay as they were, but the purchase forms below
        // are still added.
        if (response.Data.Any())
        {
            UnidadeMedida = new List<string>();
            UnidadesDeMedida = response.Data;

            // PTC, DZ and CX are left out here because they are offered separately in
            // UnidadePacoteMedida.
            UnidadeMedida = response.Data.Where(u => u.Sigla != "PTC" && u.Sigla != "DZ" && u.Sigla != "CX").Select(u => u.NomeUnidade).ToList();

            // In edit mode, the saved unit names are applied once UnidadesDeMedida is filled,
            // here or in ApplyQueryAttributes, because the cost calculation and ID lookups depend
            // on that list.
            if (ID != Guid.Empty)
            {
                SiglaUnidade = UnidadeSigla;
                UnidadePacote = UnidadeCompraSigla;
                CalcularCusto();
            }

                       
        }

        UnidadePacoteMedida.Add("Pacote");        
        UnidadePacoteMedida.Add("Dúzia");
        UnidadePacoteMedida.Add("Caixa");

        // This selects the saved purchase form in edit mode, else the first one ("Pacote"), which
        // through OnSiglaUnidadeChanged also sets field visibility.
        SiglaUnidade = ID != Guid.Empty ? UnidadeSigla : UnidadePacoteMedida.FirstOrDefault();

        Loading = false;
    }

    /// <summary>
    /// Maps a purchase form's display name to its sigla; any other name returns string.Empty.
    /// </summary>
    private string FindUnit(string unidade)
    {
        string unit = string.Empty;

        switch (unidade)
        {
            case "Pacote": 
                unit = "PTC";
                break;            
            case "Dúzia":
                unit = "DZ";
                break;            
            case "Caixa":
                unit = "CX";
                break;
        }

        return unit;
    }
    
    // Ação para popular os campos de editar Ingredientes
    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The navigation query must carry an "id" that parses as a Guid; otherwise nothing is
        // loaded.
        if (query.TryGetValue("id", out var idValue))
        {
            if (Guid.TryParse(idValue?.ToString(), out var id))
            {
                if (!isEdit)
                {
                    var result = await _ingredienteService.PegarAsync(id);

                    if (result.Data != null)
                    {
                        // The loaded ingredient is copied into CriarIngrediente because the form
                        // fields bind to it even while editing.
                        CriarIngrediente = new CriarIngredienteDTO
                        {
                            NomeIngrediente = result.Data.NomeIngrediente,
                            DescricaoIngrediente = result?.Data.DescricaoIngrediente,
                            CustoUnitario = result.Data.CustoUnitario,
                            CustoDeCompra = result.Data.CustoDeCompra,
                            StockIngrediente = new CriarStockIngrediente
                            {
                                IngredienteID = result.Data.IngredienteID,
                                QuantidadeMinima = result.Data.StockIngrediente.QuantidadeMinima,
                                QuantidadeStock = result.Data.StockIngrediente.QuantidadeStock,
                                IsValidStock = result.Data.StockIngrediente.IsValidStock
                            }
                        };

                        QuantidadePacote = result.Data.QuantidadeDeCompra;
                        // Setting PrecoUnitario already runs CalcularCusto through
                        // OnPrecoUnitarioChanged, before the units are chosen, so the
                        // recalculation below is needed.
                        PrecoUnitario = result.Data.CustoDeCompra;
                        UnidadeCompraSigla = result.Data.UnidadeMedidaCompra;
                        // From here on, SalvarIngredienteAsync takes the update path.
                        ID = result.Data.IngredienteID;
                        UnidadeSigla = result.Data.UnidadeMedida;
                        StockID = result.Data.StockIngrediente.StockIngredienteID;

                        // When the unit list loaded first, the saved unit names are applied here.
                        if (UnidadesDeMedida.Any())
                        {
                            SiglaUnidade = UnidadeSigla;
                            UnidadePacote = UnidadeCompraSigla;
                            CalcularCusto();
                        }
                    }

                    isEdit = true;
                }
            }
        }
    }
}

/*
 * Drives the recipe form for both creating and editing. The constructor starts loading the
 * ingredient, unit and catalogue lists. ApplyQueryAttributes switches to edit mode when navigation
 * passes an id, waiting for those lists before it selects the catalogue. Ingredient lines are
 * added one at a time from the pickers, priced by CalcularCustoIngrediente and kept in
 * DisplayIngredientes, whose summed cost feeds ValorTotalReceita. SalvarReceitaAsync rebuilds
 * CriarReceita from those lines and validates it; it then updates the recipe whose ID was loaded,
 * or creates a new one.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Receita;

public partial class ReceitaFormViewModel : ObservableObject, IQueryAttributable
{
    [ObservableProperty] private bool _loading;

    /// <summary>
    /// Bound to the form's fields. SalvarReceitaAsync overwrites its totals, catalogue and
    /// ingredient list from the other properties before validating.
    /// </summary>
    [ObservableProperty] private CriarReceitaDTO _criarReceita = new();

    /// <summary>
    /// The ingredient lines that everything else comes from: both the displayed total and the saved
    /// ingredient list are derived from them.
    /// </summary>
    [ObservableProperty] private ObservableCollection<DisplayIngrediente> _displayIngredientes = new();

    /// <summary>
    /// Display total, recomputed after each add, remove and edit load, and reset to 0 after a
    /// create.
    /// </summary>
    [ObservableProperty] private decimal _valorTotalReceita;

    [ObservableProperty] private List<DetalheCatalogoReceitaDTO> _catalogos = new();

    [ObservableProperty] private DetalheCatalogoReceitaDTO? _catalogoSelecionado;

    [ObservableProperty] private List<DetalheIngredienteDTO> _ingredientes = new();

    [ObservableProperty] private DetalheIngredienteDTO? _ingredienteSelecionado;

    [ObservableProperty] private List<DetalheUnidadeMedidaDTO> _unidades = new();

    [ObservableProperty] private DetalheUnidadeMedidaDTO? _unidadeSelecionada;

    /// <summary>
    /// The quantity in the unit chosen in UnidadeSelecionada; it is reset to 0 after each line is
    /// added.
    /// </summary>
    [ObservableProperty] private decimal _quantidadeIngrediente;

    /// <summary>
    /// Guid.Empty means create mode; any other value sends SalvarReceita to the update path.
    /// </summary>
    private Guid ID = Guid.Empty;

    /// <summary>
    /// Set before the fetch starts, so a repeated call with an id while loading is ignored. It
    /// stays true even when the recipe is not found.
    /// </summary>
    private bool isEdit;

    /// <summary>
    /// The lists load from the constructor; the edit load awaits them to select the catalogue.
    /// </summary>
    private readonly Task _carregamento;

    private readonly IReceitaService _receitaService;
    private readonly IIngredienteService _ingredienteService;
    private readonly IUnidadeService _unidadeService;
    private readonly ICatalogoReceitaService _catalogoService;

    public ReceitaFormViewModel(
        IReceitaService receitaService,
        IIngredienteService ingredienteService,
        IUnidadeService unidadeService,
        ICatalogoReceitaService catalogoService)
    {
        _receitaService = receitaService;
        _ingredienteService = ingredienteService;
        _unidadeService = unidadeService;
        _catalogoService = catalogoService;

        // Started here and kept as a task. Only ApplyQueryAttributes awaits it, so an exception in
        // it surfaces only there.
        _carregamento = CarregarListasAsync();
    }

    private async Task CarregarListasAsync()
    {
        Loading = true;
        await Task.Delay(200);

        var ingredientes = await _ingredienteService.PegarListaAsync();
        // A null response leaves an empty list rather than null, so lookups such as Unidades.Where
        // never meet a null list.
        Ingredientes = ingredientes?.Data ?? new();

        var unidades = await _unidadeService.PegarUnidadesMedidaAsync();
        Unidades = unidades?.Data ?? new();

        var catalogos = await _catalogoService.PegarListaAsync();
        Catalogos = catalogos?.Data ?? new();

        Loading = false;
    }

    [RelayCommand]
    private async Task AdicionarIngredienteAsync()
    {
        // Missing picker selections become Guid.Empty and are left for the validator to judge.
        var linha = new CriarIngredienteReceitaDTO
        {
            IngredienteID = IngredienteSelecionado?.IngredienteID ?? Guid.Empty,
            UnidadeMedidaID = UnidadeSelecionada?.UnidadeMedidaID ?? Guid.Empty,
            QuantidadeIngrediente = QuantidadeIngrediente,
            ValorIngrediente = CalcularCustoIngrediente()
        };

        var validation = await new ReceitaIngredienteRequestDTOValidator().ValidateAsync(linha);

        if (!validation.IsValid)
        {
            var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<ReceitaIngredienteRequestDTOValidator>(validation);
            await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);
            return;
        }

        // Reached only after validation passes. The display line keeps the names for the list and
        // the IDs for saving.
        DisplayIngredientes.Add(new DisplayIngrediente
        {
            IngredienteID = linha.IngredienteID,
            NomeIngrediente = IngredienteSelecionado!.NomeIngrediente,
            UnidadeMedidaID = linha.UnidadeMedidaID,
            UnidadeMedida = UnidadeSelecionada!.Sigla,
            QuantidadeCalculada = linha.QuantidadeIngrediente,
            CustoCalculado = linha.ValorIngrediente,
            DataAdicao = DateTime.Now
        });

        ValorTotalReceita = DisplayIngredientes.Sum(i => i.CustoCalculado);

        // The unit stays selected so the next line can reuse it; only the ingredient and the
        // quantity are cleared.
        IngredienteSelecionado = null;
        QuantidadeIngrediente = 0;
    }

    [RelayCommand]
    private void RemoverIngrediente(DisplayIngrediente ingrediente)
    {
        // Removes by reference the same item that was passed as the command parameter.
        DisplayIngredientes.Remove(ingrediente);
        ValorTotalReceita = DisplayIngredientes.Sum(i => i.CustoCalculado);
    }

    /// <summary>
    /// The ingredient's unit cost is per its purchase unit; both units' conversion factors bring
    /// the quantity to that unit (e.g. 2 KG of an ingredient priced per G is 2000 G).
    /// </summary>
    private decimal CalcularCustoIngrediente()
    {
        // Without both selections the cost is 0.
        if (IngredienteSelecionado is null || UnidadeSelecionada is null)
            return 0;

        // The unit is matched by name, not by ID. With no match, FirstOrDefault yields 0 and the
        // quantity is used unconverted.
        var fatorIngrediente = Unidades
            .Where(u => u.NomeUnidade == IngredienteSelecionado.UnidadeMedidaCompra)
            .Select(u => u.FatorConversao)
            .FirstOrDefault();

        // For example, 500 in a unit with factor 1, for an ingredient bought in a unit with factor
        // 1000, gives 500 × 1 / 1000 = 0.5 purchase units.
        var quantidade = fatorIngrediente > 0 && UnidadeSelecionada.FatorConversao > 0
            ? QuantidadeIngrediente * UnidadeSelecionada.FatorConversao / fatorIngrediente
            : QuantidadeIngrediente;

        // Continuing the example, 0.5 × a unit cost of 30.00 = 15.00. Math.Round uses banker's
        // rounding here, so 2.345 becomes 2.34.
        return Math.Round(quantidade * IngredienteSelecionado.CustoUnitario, 2);
    }

    [RelayCommand]
    private async Task SalvarReceitaAsync()
    {
        Loading = true;
        await Task.Delay(200);

        // A null catalogue stays null here; the update path below turns it into Guid.Empty.
        CriarReceita.CatalogoID = CatalogoSelecionado?.CatalogoReceitaID;
        CriarReceita.ValorTotalReceita = DisplayIngredientes.Sum(i => i.CustoCalculado);
        // For example, 45.00 over 12 slices gives 3.75; zero or negative slices give 0 instead of
        // dividing.
        CriarReceita.ValorUnitarioFatia = CriarReceita.FatiasReceita > 0
            ? Math.Round(CriarReceita.ValorTotalReceita / CriarReceita.FatiasReceita, 2)
            : 0;
        // Rebuilt from the display lines on every save, so lines the user removed never reach the
        // service.
        CriarReceita.IngredientesReceita = DisplayIngredientes.Select(i => new CriarIngredienteReceitaDTO
        {
            IngredienteID = i.IngredienteID,
            UnidadeMedidaID = i.UnidadeMedidaID,
            QuantidadeIngrediente = i.QuantidadeCalculada,
            ValorIngrediente = i.CustoCalculado
        }).ToList();

        var validator = new ReceitaValidator();
        var validation = await validator.ValidateAsync(CriarReceita);

        if (!validation.IsValid)
        {
            var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<ReceitaValidator>(validation);
            await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);
            Loading = false;
            return;
        }

        // A loaded ID means edit mode; the mapper combines the form and the display lines into the
        // update DTO.
        if (ID != Guid.Empty)
        {
            var atualizarReceita = ReceitaMapper.MapCreateToUpdate(CriarReceita, DisplayIngredientes, ID);
            atualizarReceita.CatalogoID = CriarReceita.CatalogoID ?? Guid.Empty;

            var resultAtualizar = await _receitaService.AtualizarReceitaAsync(atualizarReceita);

            if (resultAtualizar.IsSucesso)
                await PopupService.ShowSuccessAsync("Sucesso", resultAtualizar.Mensagem);
            else
                await PopupService.ShowErrorAsync("Falha", resultAtualizar.Mensagem);

            // After an update the form keeps its values, unlike after a successful create.
            Loading = false;
            return;
        }

        var result = await _receitaService.CriarReceitaAsync(CriarReceita);

        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);

            // Cleared only after a successful create, so a failed one keeps the input.
            CriarReceita = new CriarReceitaDTO();
            // A new collection replaces the old one, and the property change makes bindings switch
            // to it.
            DisplayIngredientes = new ObservableCollection<DisplayIngrediente>();
            ValorTotalReceita = 0;
            CatalogoSelecionado = null;
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", result.Mensagem);
        }

        Loading = false;
    }

    /// <summary>
    /// Loads the recipe named by "id" for editing, once per view model instance.
    /// </summary>
    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The id may arrive as a string or as a Guid, and ToString followed by TryParse accepts
        // both. A missing or malformed id does nothing.
        if (query.TryGetValue("id", out var idObj) &&
            Guid.TryParse(idObj?.ToString(), out var id) && !isEdit)
        {
            isEdit = true;

            // Requested before waiting for the lists, so this request runs while they are still
            // loading.
            var result = await _receitaService.ObterReceitaAsync(id);

            if (result?.Data != null)
            {
                var (criarReceita, ingredientes) = ReceitaMapper.MapDetailToCreateAndDisplay(result.Data);

                await _carregamento;

                // The detail names its catalogue; a recipe without one leaves the picker empty.
                CatalogoSelecionado = Catalogos.FirstOrDefault(c => c.NomeCatalogo == result.Data.NomeCatalogo);

                CriarReceita = criarReceita;
                DisplayIngredientes = new ObservableCollection<DisplayIngrediente>(ingredientes);
                ValorTotalReceita = DisplayIngredientes.Sum(i => i.CustoCalculado);
                // Set last, and only when the recipe was found; otherwise saving still takes the
                // create path.
                ID = id;
            }
        }
    }
}

/*
 * Loads the recipe list from IReceitaService and keeps a searchable copy of it for the page. Both
 * load methods fetch the list and replace DetalheReceita with a new collection. They also
 * recompute the item count and the summed ValorTotalReceita, then rebuild DetalheReceitaFiltrados
 * from the current TextoFiltro. A PropertyChanged handler registered in the constructor reruns the
 * filter whenever TextoFiltro or DetalheReceita is reassigned. The navigation commands build Shell
 * routes to the form and details pages, passing the recipe id as a query parameter.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Receita;

public partial class ReceitaListaViewModel : ObservableObject
{
    [ObservableProperty]
    private ObservableCollection<DetalheReceitaDTO> _detalheReceita = new();

    [ObservableProperty]
    private int _totalItens;

    [ObservableProperty]
    private decimal _totalReceita;

    [ObservableProperty]
    private bool _loading;

    [ObservableProperty]
    private bool _isRefreshing;

    // Para conseguir realisar a pesquisa
    [ObservableProperty]
    private ObservableCollection<DetalheReceitaDTO> _detalheReceitaFiltrados = new();

    // Para conseguir realisar a pesquisa
    [ObservableProperty]
    private string _textoFiltro = string.Empty;

    private readonly IReceitaService _receitaService;
    private readonly OperacaoExclusiva _operacao = new();

    public ReceitaListaViewModel(IReceitaService receitaService)
    {
        _receitaService = receitaService;

        // Para conseguir realisar a pesquisa
        PropertyChanged += (s, e) =>
        {
            // Only reassigning DetalheReceita raises this event; calling Add on the existing
            // collection does not, so the load methods must also call AplicarFiltro themselves.
            if (e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(DetalheReceita))
                AplicarFiltro();
        };
    }

    [RelayCommand]
    private async Task NavegarParaEditarReceitaAsync(Guid receitaID)
    {
        // The route has the form "ReceitaFormPage?id=<guid>", which opens the form for an existing
        // recipe; the create command below uses the same page with no id.
        var rota = $"{nameof(Pages.Dashboard.Receita.ReceitaFormPage)}?id={receitaID}";
        await Shell.Current.GoToAsync(rota);
    }

    [RelayCommand]
    private async Task NavegarParaCriarReceitaAsync()
    {
        await Shell.Current.GoToAsync(nameof(Pages.Dashboard.Receita.ReceitaFormPage));
    }

    [RelayCommand]
    private async Task NavegarParaDetalheReceitaAsync(Guid receitaID)
    {
        var rota = $"{nameof(Pages.Dashboard.Receita.ReceitaDetailsPage)}?id={receitaID}";
        await Shell.Current.GoToAsync(rota);
    }
    
    [RelayCommand]
    public async Task RecarregarReceitaAsync()
    {
        // The handle returned by _operacao is disposed only when the method returns, after
        // IsRefreshing has been set back to false.
        using var vez = await _operacao.AguardarAsync();
        IsRefreshing = true;

        // Se a operação for muito rápida, o refresco aparece e desaparece num instante,
        // o que pode assustar o utilizador
        await Task.Delay(200);

        var resultado = await _receitaService.ListarReceitasAsync();

        // When Data is null, the previous list and totals stay as they were, but the filter is
        // still reapplied.
        if (resultado.Data is not null)
        {
            // This assignment runs the filter on an empty collection, and the Adds below raise no
            // reassignment, so the explicit AplicarFiltro call after the loop is what fills the
            // filtered list.
            DetalheReceita = new ObservableCollection<DetalheReceitaDTO>();
            TotalItens = resultado.Data.Count();
            // Two recipes with ValorTotalReceita 10.50 and 4.00 give TotalItens 2 and TotalReceita
            // 14.50, while an empty list gives 0 and 0.
            TotalReceita = resultado.Data.Sum(x => x.ValorTotalReceita);

            foreach (var receita in resultado.Data)
                DetalheReceita.Add(receita);
        }

        // Para conseguir realisar a pesquisa
        AplicarFiltro();
        IsRefreshing = false;
    }

    /// <summary>
    /// Repeats the steps of RecarregarReceitaAsync but drives Loading instead of IsRefreshing and
    /// also accepts a null result; it returns void, so callers cannot await it.
    /// </summary>
    public async void CarregarReceitaAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        Loading = true;

        // Se a operação for muito rápida, o refresco aparece e desaparece num instante,
        // o que pode assustar o utilizador
        await Task.Delay(200);

        var resultado = await _receitaService.ListarReceitasAsync();

        if (resultado?.Data is not null)
        {
            DetalheReceita = new ObservableCollection<DetalheReceitaDTO>();
            TotalItens = resultado.Data.Count();
            TotalReceita = resultado.Data.Sum(x => x.ValorTotalReceita);

            foreach (var receita in resultado.Data)
                DetalheReceita.Add(receita);
        }

        // Para conseguir realisar a pesquisa
        AplicarFiltro();
        Loading = false;
    }

    // Para conseguir realisar a pesquisa
    private void AplicarFiltro()
    {
        // A blank or whitespace-only filter copies the whole list.
        if (string.IsNullOrWhiteSpace(TextoFiltro))
        {
            DetalheReceitaFiltrados = new ObservableCollection<DetalheReceitaDTO>(DetalheReceita);
            return;
        }

        // The filter is a case-insensitive substring match on name or description, and a null
        // field counts as no match; for example, "bolo" matches the name "Bolo de Cenoura".
        var filtrado = DetalheReceita
            .Where(r => (r.NomeReceita?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false)
                     || (r.DescricaoReceita?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false))
            .ToList();

        // A new collection is assigned instead of mutating the old one, so the generated setter
        // raises the change notification.
        DetalheReceitaFiltrados = new ObservableCollection<DetalheReceitaDTO>(filtrado);
    }

    [RelayCommand]
    public void LimparFiltro() => TextoFiltro = string.Empty;
}

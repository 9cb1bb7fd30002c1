/*
 * Loads the list of recipe catalogs, keeps a filtered copy for display and navigates to the form
 * and details pages. DetalheCatalogos holds the full list from the service.
 * DetalheCatalogosFiltrados is rebuilt from it by AplicarFiltro whenever TextoFiltro changes, the
 * full collection is replaced, or a load finishes. CarregarCatalogosAsync and
 * RecarregarCatalogosAsync run the same fetch and differ only in which busy flag they raise. Both
 * wait on _operacao before starting.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.IService;
using Microsoft.Maui.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Catalogo;

public partial class CatalogoListaViewModel : ObservableObject
{

    /// <summary>
    /// Counts every catalog returned by the last load, not just those that pass the filter.
    /// </summary>
    [ObservableProperty] private int _totalItens;

    [ObservableProperty] private bool _loading;

    [ObservableProperty] private ObservableCollection<DetalheCatalogoReceitaDTO> _detalheCatalogos = new ObservableCollection<DetalheCatalogoReceitaDTO>();


    [ObservableProperty] private bool _isRefreshing;


    [ObservableProperty] private string _textoFiltro = string.Empty;

    [ObservableProperty] private ObservableCollection<DetalheCatalogoReceitaDTO> _detalheCatalogosFiltrados = new();


    //Serviço
    private readonly ICatalogoReceitaService _catalogoService;
    private readonly OperacaoExclusiva _operacao = new();


    //Construtor
    public CatalogoListaViewModel(ICatalogoReceitaService catalogoService)
    {
        _catalogoService = catalogoService;

        // Only replacing the collection raises a DetalheCatalogos change. The later Add calls do
        // not, which is why the load methods call AplicarFiltro again at the end.
        PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(DetalheCatalogos))
                AplicarFiltro();
        };
    }


    [RelayCommand]
    private async Task NavegarParaEditarCatalogoAsync(Guid catalogoID)
    {
        // The id query value is read by CatalogoFormViewModel.ApplyQueryAttributes, which puts the
        // form in edit mode.
        string route = $"{nameof(Pages.Dashboard.Catalogo.CatalogoFormPage)}?id={catalogoID}";
        await Shell.Current.GoToAsync(route);
    }

    [RelayCommand]
    private async Task NavegarParaCriarCatalogoAsync()
    {
        // No id is passed, so the form's ID stays Guid.Empty and saving creates a new catalog.
        await Shell.Current.GoToAsync("CatalogoFormPage");
    }

    [RelayCommand]
    private async Task NavegarParaDetalheCatalogoAsync(Guid catalogoID)
    {
        string route = $"{nameof(Pages.Dashboard.Catalogo.CatalogoDetailsPage)}?id={catalogoID}";
        await Shell.Current.GoToAsync(route);
    }


    public async void CarregarCatalogosAsync()
    {
        // The disposable returned by _operacao is held until the method ends, covering the whole
        // fetch and rebuild.
        using var vez = await _operacao.AguardarAsync();
        Loading = true;

        await Task.Delay(200);
        var result = await _catalogoService.PegarListaAsync();

        // When Data is null, the previous list and TotalItens are kept, but the filter is still
        // reapplied.
        if (result.Data is not null)
        {
            DetalheCatalogos = new ObservableCollection<DetalheCatalogoReceitaDTO>();

            TotalItens = result.Data.Count();

            foreach (var catalogo in result.Data)
            {
                DetalheCatalogos.Add(catalogo);
            }
        }

        AplicarFiltro();

        Loading = false;
    }

    [RelayCommand]
    public async Task RecarregarCatalogosAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        // Same flow as CarregarCatalogosAsync, but progress is signalled through IsRefreshing
        // instead of Loading.
        IsRefreshing = true;

        await Task.Delay(200);
        var result = await _catalogoService.PegarListaAsync();

        if (result.Data is not null)
        {
            DetalheCatalogos = new ObservableCollection<DetalheCatalogoReceitaDTO>();

            TotalItens = result.Data.Count();

            foreach (var catalogo in result.Data)
            {
                DetalheCatalogos.Add(catalogo);
            }
        }

        AplicarFiltro();

        IsRefreshing = false;
    }

    private void AplicarFiltro()
    {
        if (string.IsNullOrWhiteSpace(TextoFiltro))
        {
            DetalheCatalogosFiltrados = new ObservableCollection<DetalheCatalogoReceitaDTO>(DetalheCatalogos);
            return;
        }

        // Matches a case-insensitive substring in the name or description, and a null field counts
        // as no match. For example, the filter "bolo" keeps a catalog named "Bolos Caseiros".
        var filtrados = DetalheCatalogos
            .Where(c =>
                (c.NomeCatalogo?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                (c.DescricaoCatalogo?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false))
            .ToList();

        DetalheCatalogosFiltrados = new ObservableCollection<DetalheCatalogoReceitaDTO>(filtrados);
    }

    [RelayCommand]
    public void LimparFiltro()
    {
        // Setting the filter to empty fires the PropertyChanged handler, which restores the full
        // list.
        TextoFiltro = string.Empty;
    }
}

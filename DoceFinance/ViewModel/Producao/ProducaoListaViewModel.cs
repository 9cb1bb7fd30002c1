/*
 * Loads production forecast results from the forecast service into a bindable list and keeps a
 * text-filtered copy of it in DetalhesDTOFiltrados. CarregarPrevisaoAsync and
 * RecarregarPrevisaoAsync fetch the same data and rebuild DetalhesDTO, differing only in whether
 * Loading or IsRefreshing is raised while they run. A PropertyChanged handler re-runs
 * AplicarFiltro whenever TextoFiltro or DetalhesDTO is reassigned. Commands navigate to the
 * creation page or to a detail page keyed by forecast id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Previsao;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Producao;

public partial class ProducaoListaViewModel:ObservableObject
{
    #region[Propertys]

    [ObservableProperty]
    private int _totalItens;
    [ObservableProperty]
    private bool _loading;
    [ObservableProperty]
    private bool _canClear;
    [ObservableProperty]
    private bool _isRefreshing;
    [ObservableProperty]
    private ObservableCollection<ResultadoPrevisaoDTO> _detalhesDTO = new ObservableCollection<ResultadoPrevisaoDTO>();
    private readonly IPrevisaoService  _previsaoService;
    private readonly OperacaoExclusiva _operacao = new();
    [ObservableProperty]
    private string _textoFiltro = string.Empty;
    [ObservableProperty]
    private ObservableCollection<ResultadoPrevisaoDTO> _detalhesDTOFiltrados = new ObservableCollection<ResultadoPrevisaoDTO>();
    #endregion

    #region[Constructors]
    public ProducaoListaViewModel(IPrevisaoService previsaoService)
    {
        _previsaoService = previsaoService;



        // Only reassigning these properties raises this event; adding items to DetalhesDTO does
        // not, so the load methods also call AplicarFiltro after filling it.
        this.PropertyChanged += (s, e) =>
        {
           if(e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(DetalhesDTO))
            {
                AplicarFiltro();
            }
        };
    }
    #endregion

    #region[Methods]

    /// <summary>
    /// Get the data rendeiment of "Previsao"
    /// </summary>
    public async Task CarregarPrevisaoAsync()
    {
        // Both load methods await the same _operacao instance and keep the returned object until
        // the method exits, when using disposes it even if the service call throws.
        using var vez = await _operacao.AguardarAsync();
        Loading = true;
        await Task.Delay(200);

        var resultPrevisao = await _previsaoService.PegarDadosPrevisaoAsync();
        var previsao = resultPrevisao.Data;

        if(previsao.Any())
        {
            CanClear = true;
            // Assigning this new empty collection already fires the filter once, on zero items.
            DetalhesDTO = new ObservableCollection<ResultadoPrevisaoDTO>();
            TotalItens = previsao.Count();
            foreach (var item in previsao)
            {
                DetalhesDTO.Add(item);
            }
        }
        else
        {
            CanClear = false;
            DetalhesDTO = new ObservableCollection<ResultadoPrevisaoDTO>();
            TotalItens = 0;
        }

        // Rebuilds the filtered list after the items were added, since the Add calls above did not
        // trigger the handler.
        AplicarFiltro();

        Loading = false;
    }

    /// <summary>
    /// Get the data of  "Previsao" and rebuild the list.
    /// </summary>
    [RelayCommand]
    public async Task RecarregarPrevisaoAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        IsRefreshing = true;
        await Task.Delay(200);
        var resultPrevisao = await _previsaoService.PegarDadosPrevisaoAsync();
        var previsao = resultPrevisao.Data;
        if (previsao.Any())
        {
            CanClear = true;
            DetalhesDTO = new ObservableCollection<ResultadoPrevisaoDTO>();
            TotalItens = previsao.Count();
            foreach (var item in previsao)
            {
                DetalhesDTO.Add(item);
            }
        }
        else
        {
            CanClear = false;
            DetalhesDTO = new ObservableCollection<ResultadoPrevisaoDTO>();
            TotalItens = 0;
        }
        AplicarFiltro();

        IsRefreshing= false;
    }

    [RelayCommand]
    private async Task NavegarParaCriarPrevisaoAsync()
    {
        await Shell.Current.GoToAsync($"{nameof(Pages.Dashboard.Producao.ProducaoPage)}");
    }

    [RelayCommand]
    private async Task NavegarParaDetalhePrevisaoAsync(Guid previsaoID)
    {
        // The id travels as a query parameter on the detail page route, giving
        // ProducaoDetailPage?id= followed by the Guid.
        var caminho = $"{nameof(Pages.Dashboard.Producao.ProducaoDetailPage)}?id={previsaoID}";
        await Shell.Current.GoToAsync(caminho);
    }

    private void AplicarFiltro()
    {
        // Blank or whitespace-only text copies every item unfiltered.
        if(string.IsNullOrWhiteSpace(TextoFiltro))
        {
            DetalhesDTOFiltrados = new ObservableCollection<ResultadoPrevisaoDTO>(DetalhesDTO);
        }
        else
        {
            // Case-insensitive substring match on NomeReceita, so "bolo" matches "Bolo de
            // Cenoura"; items whose NomeReceita is null are dropped.
            var filtrados = DetalhesDTO.Where(p =>
            p.NomeReceita?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false).ToList();
            DetalhesDTOFiltrados = new ObservableCollection<ResultadoPrevisaoDTO>(filtrados);
        }
    }

    [RelayCommand]
    public void LimparFiltro()
    {
        // The generated setter raises PropertyChanged only when the value changes, so clearing an
        // already empty filter does not rebuild the list.
        TextoFiltro = string.Empty;
    }
    #endregion
}

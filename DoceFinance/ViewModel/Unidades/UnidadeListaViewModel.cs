/*
 * Lists the units of measure from the service and keeps a second, filtered collection for a search
 * box. CarregarUnidadeAsync runs from the constructor under the Loading flag.
 * RecarregarUnidadeAsync does the same load for refresh under IsRefreshing. Both refill
 * UnidadeDetalhes and call AplicarFiltro. A PropertyChanged handler reruns the filter whenever
 * TextoFiltro or the UnidadeDetalhes reference changes, so UnidadeDetalhesFiltrados is the
 * collection that reflects the search.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewModel.Unidades;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Unidades
{
    public partial class UnidadeListaViewModel : ObservableObject
    {
        [ObservableProperty] private ObservableCollection<DetalheUnidadeMedidaDTO> _unidadeDetalhes = new();
        [ObservableProperty] private int _totalItens;
        [ObservableProperty] private bool _loading;
        [ObservableProperty] private bool _isRefreshing;

        private readonly IUnidadeService _unidadeService;

       //pesquisa
        [ObservableProperty] private string _textoFiltro = string.Empty;
        [ObservableProperty] private ObservableCollection<DetalheUnidadeMedidaDTO> _unidadeDetalhesFiltrados = new ObservableCollection<DetalheUnidadeMedidaDTO>();

        public UnidadeListaViewModel(IUnidadeService unidadeService)
        {
            _unidadeService = unidadeService;
            // Not awaited: it runs up to its first await, then the constructor continues and
            // attaches the handler below while the load finishes in the background.
            CarregarUnidadeAsync();

            // Observar alterações na pesquisa
            PropertyChanged += (s, e) =>
            {
                // Only assigning a new collection to UnidadeDetalhes triggers this; Add calls on
                // the existing collection raise CollectionChanged, not PropertyChanged, so they
                // don't refilter.
                if (e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(UnidadeDetalhes))
                    AplicarFiltro();
            };
        }

        [RelayCommand]
        private async Task NavegarParaDetalheUnidadeAsync(Guid unidadeID)
        {
            // The unit's id is passed in the query string under the key "id".
            var rota = $"{nameof(Pages.Dashboard.Unidade.UnidadeDetailsPage)}?id={unidadeID}";
            await Shell.Current.GoToAsync(rota);
        }


        [RelayCommand]
        public async Task RecarregarUnidadeAsync()
        {
            IsRefreshing = true;
            await Task.Delay(200);

            var resultado = await _unidadeService.PegarUnidadesMedidaAsync();
            // When the service returns no units, the current list is kept and TotalItens is not
            // reset.
            if (resultado.Data.Any())
            {
                // The handler fires here on the still-empty collection, and the items are added
                // afterwards, so the explicit AplicarFiltro call below is what puts the loaded
                // units into the filtered list.
                UnidadeDetalhes = new ObservableCollection<DetalheUnidadeMedidaDTO>();
                TotalItens = resultado.Data.Count();
                foreach (var item in resultado.Data)
                    UnidadeDetalhes.Add(item);
            }
            AplicarFiltro();
            IsRefreshing = false;
        }

        public async void CarregarUnidadeAsync()
        {
            Loading = true;
            await Task.Delay(200);

            var resultado = await _unidadeService.PegarUnidadesMedidaAsync();
            if (resultado.Data.Any())
            {
                UnidadeDetalhes = new ObservableCollection<DetalheUnidadeMedidaDTO>();
                TotalItens = resultado.Data.Count();
                foreach (var item in resultado.Data)
                    UnidadeDetalhes.Add(item);
            }
            AplicarFiltro();
            Loading = false;
        }

        //pesquisa
        private void AplicarFiltro()
        {
            // An empty or whitespace filter such as "  " copies every unit into the filtered list.
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                UnidadeDetalhesFiltrados = new ObservableCollection<DetalheUnidadeMedidaDTO>(UnidadeDetalhes);
                return;
            }

            // Matches name or abbreviation ignoring case; for example, filter "kg" matches a Sigla
            // of "KG". A unit whose name and Sigla are both null never matches.
            var filtrados = UnidadeDetalhes
                .Where(u =>
                   (u.NomeUnidade?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                   (u.Sigla?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false))
                .ToList();

            // A new collection is assigned each time, so the view is notified through the property
            // setter.
            UnidadeDetalhesFiltrados = new ObservableCollection<DetalheUnidadeMedidaDTO>(filtrados);
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // Changing TextoFiltro triggers the handler, which reruns AplicarFiltro and restores
            // the full list.
            TextoFiltro = string.Empty;
        }
    }
}

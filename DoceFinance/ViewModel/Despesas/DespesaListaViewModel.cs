/*
 * Loads expenses from IDespesasService, derives the item count and the fixed and variable totals,
 * and exposes the full list plus a text-filtered copy. A PropertyChanged handler rebuilds the
 * filtered copy whenever TextoFiltro or the DetalheDespesas reference changes. The two load
 * methods differ only in the flag they raise, and each holds the handle from _operacao for its
 * whole body.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Despesas
{
    public partial class DespesaListaViewModel : ObservableObject
    {
        [ObservableProperty]
        private int _totalItens;

        [ObservableProperty]
        private decimal _totalDespesasFixa;

        [ObservableProperty]
        private decimal _totalDespesaVariavel;

        [ObservableProperty]
        private ObservableCollection<DetalheDespesaDTO> _detalheDespesas = new ObservableCollection<DetalheDespesaDTO>();

        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        private bool _isRefreshing;

        [ObservableProperty]
        private string _textoFiltro = string.Empty;

        [ObservableProperty]
        private ObservableCollection<DetalheDespesaDTO> _detalheDespesasFiltrados = new ObservableCollection<DetalheDespesaDTO>();

        private readonly IDespesasService _despesasService;
        private readonly OperacaoExclusiva _operacao = new();

        public DespesaListaViewModel(IDespesasService despesasService)
        {
            _despesasService = despesasService;

            this.PropertyChanged += (s, e) =>
            {
                // Only replacing the DetalheDespesas reference triggers this; adding items to the
                // existing collection does not.
                if (e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(DetalheDespesas))
                    AplicarFiltro();
            };
        }

        [RelayCommand]
        private async Task NavegarParaEditarDespesaAsync(Guid despesaID)
        {
            // The "id" key is the one DespesaFormViewModel.ApplyQueryAttributes reads to switch
            // the form into edit mode.
            var route = $"DespesasFormPage?id={despesaID}";

            await Shell.Current.GoToAsync(route);
        }
        [RelayCommand]
        private async Task NavegarParaCriarDespesaAsync()
        {
            // No id in the route, so the form opens in create mode.
            await Shell.Current.GoToAsync("DespesasFormPage");
        }
        [RelayCommand]
        private async Task NavegarParaDetalheDespesaAsync(Guid despesaID)
        {
            var route = $"DespesasDetailsPage?id={despesaID}";

            await Shell.Current.GoToAsync(route);
        }

        [RelayCommand]
        public async Task RecarregarDespesasAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            IsRefreshing = true;

            await Task.Delay(200);

            var listaDespesas = await _despesasService.PegarListaAsync();

            // When Data is null the previous list and totals are kept, but the filter is still
            // reapplied below.
            if (listaDespesas.Data is not null)
            {
                DetalheDespesas = new ObservableCollection<DetalheDespesaDTO>();
                TotalItens = listaDespesas.Data.Count();
                // Example: values 50 fixed, 30 and 20 variable give TotalItens 3,
                // TotalDespesasFixa 50 and TotalDespesaVariavel 50.
                TotalDespesasFixa = listaDespesas.Data.Where(d => d.IsDespesaFixa).Sum(d => d.ValorDespesa);
                TotalDespesaVariavel = listaDespesas.Data.Where(d => d.IsDespesaFixa == false).Sum(d => d.ValorDespesa);
    
                foreach (var despesa in listaDespesas.Data)
                {
                    DetalheDespesas.Add(despesa);
                }
            }

            // Needed because the new collection was still empty when its assignment fired the
            // filter, and the Add calls do not fire it again.
            AplicarFiltro();

            IsRefreshing = false;
        }
        /// <summary>
        /// Same steps as RecarregarDespesasAsync but raises Loading; being async void, callers
        /// cannot await it.
        /// </summary>
        public async void CarregarDespesasAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            Loading = true;

            await Task.Delay(200);

            var listaDespesas = await _despesasService.PegarListaAsync();

            if (listaDespesas.Data is not null)
            {
                DetalheDespesas = new ObservableCollection<DetalheDespesaDTO>();
                TotalItens = listaDespesas.Data.Count();
                TotalDespesasFixa = listaDespesas.Data.Where(d => d.IsDespesaFixa).Sum(d => d.ValorDespesa);
                TotalDespesaVariavel = listaDespesas.Data.Where(d => d.IsDespesaFixa == false).Sum(d => d.ValorDespesa);
    
                foreach (var despesa in listaDespesas.Data)
                {
                    DetalheDespesas.Add(despesa);
                }
            }

            AplicarFiltro();

            Loading = false;
        }
        private void AplicarFiltro()
        {
            // An empty or whitespace-only filter shows a copy of the whole list.
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                DetalheDespesasFiltrados = new ObservableCollection<DetalheDespesaDTO>(DetalheDespesas);
                return;
            }
            // Case-insensitive substring match on name or description; a null field counts as no
            // match, so "luz" matches a name "Conta de Luz".
            var filtrados = DetalheDespesas
                .Where(d => (d.NomeDespesa?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) || (d.DescricaoDespesa?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false))
                .ToList();

            DetalheDespesasFiltrados = new ObservableCollection<DetalheDespesaDTO>(filtrados);
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // Raises PropertyChanged, so AplicarFiltro restores the full list; if the text is
            // already empty, no change fires and the list is already unfiltered.
            TextoFiltro = string.Empty;
        }

    }
}

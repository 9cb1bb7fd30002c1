/*
 * Lists saved calculations with a text filter, refresh, delete-all, and navigation to the create
 * and detail pages. Loading and reloading fetch every calculation from the service, replace
 * DetalheCalculoDTO with a fresh collection, and set TotalItens and CanClear.
 * DetalheCalculoDTOFiltrados, the filtered copy, is rebuilt whenever the filter text changes or
 * the source collection is replaced. Load, reload and delete-all each hold the result of
 * _operacao.AguardarAsync until they return.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Calculadora
{ 
    public partial class CalculadoraListaViewModel : ObservableObject
    {
        [ObservableProperty]
        private int _totalItens;

        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        private bool _canClear;

        [ObservableProperty]
        private ObservableCollection<DetalheCalculoDTO> _detalheCalculoDTO = new();

        [ObservableProperty]
        private bool _isRefreshing;

        [ObservableProperty]
        private string _textoFiltro = string.Empty;

        [ObservableProperty]
        private ObservableCollection<DetalheCalculoDTO> _detalheCalculoDTOFiltrados = new();

        private readonly ICalculadoraService _calculadoraService;
        private readonly OperacaoExclusiva _operacao = new();

        public CalculadoraListaViewModel(ICalculadoraService calculadoraService)
        {
            _calculadoraService = calculadoraService;

            // Only replacing the whole collection raises this for DetalheCalculoDTO; adding items
            // to it does not, so the load methods call AplicarFiltro again after filling it.
            this.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(TextoFiltro) ||
                    e.PropertyName == nameof(DetalheCalculoDTO))
                {
                    AplicarFiltro();
                }
            };
        }


        [RelayCommand]
        private async Task NavegarParaCriarCalculadoraAsync()
        {
            await Shell.Current.GoToAsync($"{nameof(Pages.Dashboard.Calculadora.CalculadoraPage)}");
        }

        [RelayCommand]
        private async Task ExcluirAllCalculadoraAsync()
        {
            // Disposed when the method returns, including when the user declines the confirmation.
            using var vez = await _operacao.AguardarAsync();
            bool response = await PopupService.ShowConfirmationWithResultAsync(
                "Confirmação Necessária",
                "Tem certeza de que deseja remover todos os calculos feitos? Essa ação não poderá ser desfeita.",
                "Sim",
                "Não");

            if (response)
            {
                Loading = true;

                await Task.Delay(200);

                var request = await _calculadoraService.ExcluirTodosHistoricoAsync();

                if (request.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", request.Mensagem);
                    // Navigates back after a successful delete instead of reloading the list.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", request.Mensagem);
                }

                Loading = false;
            }
        }

        [RelayCommand]
        private async Task NavegarParaDetalheCalculadoraAsync(Guid calculoReceitaID)
        {
            // The "id" query key is the one that CalculadoraDetalheViewModel.ApplyQueryAttributes
            // reads and parses as a Guid.
            await Shell.Current.GoToAsync($"{nameof(Pages.Dashboard.Calculadora.CalculadoraDetailPage)}?id={calculoReceitaID}");
        }

        /// <summary>
        /// This is async void, so callers can start it without awaiting. It differs from
        /// RecarregarCalculosAsync only in raising Loading rather than IsRefreshing.
        /// </summary>
        public async void CarregarCalculosAsync()
        {
            using var vez = await _operacao.AguardarAsync();

            Loading = true;

            await Task.Delay(200);

            var request = await _calculadoraService.PegarDadosCalculoAsync();

            if (request.Data.Any())
            {
                CanClear = true;
                // Assigning the new collection runs the filter once while the collection is still
                // empty; the later AplicarFiltro call is the one that sees the items.
                DetalheCalculoDTO = new ObservableCollection<DetalheCalculoDTO>();
                // Counts all fetched calculations, not the filtered ones: three results give 3
                // even when the filter matches only one.
                TotalItens = request.Data.Count();

                foreach (var calculo in request.Data)
                {
                    DetalheCalculoDTO.Add(calculo);
                }
            }
            else
            {
                CanClear = false;
                DetalheCalculoDTO = new ObservableCollection<DetalheCalculoDTO>();
                TotalItens = 0;
            }

            AplicarFiltro();

            Loading = false;
        }

        [RelayCommand]
        public async Task RecarregarCalculosAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            IsRefreshing = true;

            await Task.Delay(200);

            var request = await _calculadoraService.PegarDadosCalculoAsync();

            if (request.Data.Any())
            {
                CanClear = true;
                DetalheCalculoDTO = new ObservableCollection<DetalheCalculoDTO>();
                TotalItens = request.Data.Count();

                foreach (var calculo in request.Data)
                {
                    DetalheCalculoDTO.Add(calculo);
                }
            }
            else
            {
                CanClear = false;
                DetalheCalculoDTO = new ObservableCollection<DetalheCalculoDTO>();
                TotalItens = 0;
            }

            AplicarFiltro();

            IsRefreshing = false;
        }

        private void AplicarFiltro()
        {
            // Empty or whitespace-only text shows a copy of every calculation.
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                DetalheCalculoDTOFiltrados = new ObservableCollection<DetalheCalculoDTO>(DetalheCalculoDTO);
                return;
            }

            // Case-insensitive substring match on NomeReceita: the filter "bolo" keeps "Bolo de
            // Cenoura". A null NomeReceita yields null, which is not equal to true, so that item
            // is dropped.
            var filtrados = DetalheCalculoDTO
                .Where(c =>
                    c.NomeReceita?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) == true
                )
                .ToList();

            // A new collection is assigned rather than edited in place, so bindings on
            // DetalheCalculoDTOFiltrados receive a property change.
            DetalheCalculoDTOFiltrados = new ObservableCollection<DetalheCalculoDTO>(filtrados);
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // This property change triggers the constructor's handler, which restores the
            // unfiltered list.
            TextoFiltro = string.Empty;
        }
    }

}

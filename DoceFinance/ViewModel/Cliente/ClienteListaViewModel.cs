/*
 * Keeps the client list for a page: all clients fetched from the service go into DetalheCliente,
 * and a search-filtered copy is exposed in DetalheClienteFiltrados. A PropertyChanged handler
 * re-filters whenever the filter text or the whole source collection is replaced, and both load
 * paths call AplicarFiltro again after filling the collection. Initial load and refresh share
 * ObterListaAsync, which shows service errors in a popup, and each holds the handle from _operacao
 * for its whole run. Commands open the form or detail page through Shell routes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;
using DoceFinance_MVVM.Dialogs;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Cliente
{

    public partial class ClienteListaViewModel : ObservableObject
    {
        [ObservableProperty]
        int totalItens;

        [ObservableProperty]
        bool loading;

        [ObservableProperty]
        bool isRefreshing;

        
        private readonly IClienteService _clienteService;
        private readonly OperacaoExclusiva _operacao = new();

        [ObservableProperty]
        private ObservableCollection<DetalheClienteDTO> detalheCliente = new ObservableCollection<DetalheClienteDTO>();

        [ObservableProperty]
        private string textoFiltro = string.Empty;

        [ObservableProperty]
        private ObservableCollection<DetalheClienteDTO> detalheClienteFiltrados = new ObservableCollection<DetalheClienteDTO>();


        public ClienteListaViewModel(IClienteService clienteService)
        {
            _clienteService = clienteService;

            // Escuta mudanças no texto de pesquisa e nos dados originais
            this.PropertyChanged += (_, e) =>
            {
                // Only reassigning DetalheCliente raises this; Add on the collection does not,
                // which is why the load methods call AplicarFiltro themselves.
                if (e.PropertyName == nameof(TextoFiltro) ||
                    e.PropertyName == nameof(DetalheCliente))
                {
                    AplicarFiltro();
                }
            };
        }

        [RelayCommand]
        private async Task NavegarParaEditarClienteAsync(Guid clienteID)
        {
            // The client id travels as the "id" query parameter, for example
            // ClienteFormPage?id=<guid>.
            var route = $"{nameof(Pages.Dashboard.Cliente.ClienteFormPage)}?id={clienteID}";
            await Shell.Current.GoToAsync(route);
        }

        [RelayCommand]
        private async Task NavegarParaCriarClienteAsync()
        {
            // No id parameter is passed here, unlike the edit route.
            await Shell.Current.GoToAsync($"{nameof(Pages.Dashboard.Cliente.ClienteFormPage)}");
        }

        [RelayCommand]
        private async Task NavegarParaDetalheClienteAsync(Guid clienteID)
        {
            var route = $"{nameof(Pages.Dashboard.Cliente.ClienteDetailPage)}?id={clienteID}";
            await Shell.Current.GoToAsync(route);
        }

        public async void CarregarClienteAsync()
        {
            // The handle is disposed on every exit, including the early return below.
            using var vez = await _operacao.AguardarAsync();
            Loading = true;
            await Task.Delay(200);

            var resultado = await ObterListaAsync();
            // Null means ObterListaAsync already cleared the indicators and showed the error
            // popup.
            if (resultado is null)
                return;
            // When Data is null, the previous list and TotalItens are kept, and only the filter
            // pass below runs.
            if (resultado.Data is not null)
            {
                // This assignment triggers a filter pass over an empty list; the items added
                // afterwards reach DetalheClienteFiltrados only through the AplicarFiltro call
                // after the loop.
                DetalheCliente = new ObservableCollection<DetalheClienteDTO>();
                TotalItens = resultado.Data.Count();
                foreach (var item in resultado.Data)
                {
                    DetalheCliente.Add(item);
                }
            }

            AplicarFiltro();
            Loading = false;
        }

        [RelayCommand]
        public async Task RecarregarClienteAsync()
        {
            // Same flow as CarregarClienteAsync, but driven by IsRefreshing instead of Loading.
            using var vez = await _operacao.AguardarAsync();
            IsRefreshing = true;
            await Task.Delay(200);

            var resultado = await ObterListaAsync();
            if (resultado is null)
                return;
            if (resultado.Data is not null)
            {
                DetalheCliente = new ObservableCollection<DetalheClienteDTO>();
                TotalItens = resultado.Data.Count();
                foreach (var item in resultado.Data)
                {
                    DetalheCliente.Add(item);
                }
            }

            AplicarFiltro();
            IsRefreshing = false;
        }

        /// <summary>
        /// The list from the service; when the call fails, the indicators stop before the error popup
        /// appears and null comes back.
        /// </summary>
        private async Task<ResultListDto<DetalheClienteDTO>?> ObterListaAsync()
        {
            try
            {
                return await _clienteService.ObterListaClienteAsync();
            }
            catch (Exception ex)
            {
                Loading = IsRefreshing = false;
                await PopupService.ShowErrorAsync(title: "Erro", message: ex.Message, buttonText: "OK");
                return null;
            }
        }

        private void AplicarFiltro()
        {
            // Blank or whitespace-only text shows a copy of every client.
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                DetalheClienteFiltrados = new ObservableCollection<DetalheClienteDTO>(DetalheCliente);
            }
            else
            {
                // A client matches when the name, main phone or alternative phone contains the
                // text, ignoring case; null fields never match. Example: "ana" matches NomeCliente
                // "Mariana", and "912" matches TelefoneCliente "912345678".
                var filtrados = DetalheCliente
                    .Where(c =>
                        (c.NomeCliente?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                        (c.TelefoneAlternativoCliente?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                        (c.TelefoneCliente?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false)
                    )
                    .ToList();

                DetalheClienteFiltrados = new ObservableCollection<DetalheClienteDTO>(filtrados);
            }
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // Changing TextoFiltro raises PropertyChanged, so the handler restores the full list.
            TextoFiltro = string.Empty;
        }

    }
}

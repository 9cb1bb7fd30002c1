/*
 * Shows one saved calculation and lets the user delete it. The Shell navigation query supplies an
 * id, which ApplyQueryAttributes parses, loads through the calculation service into
 * DetalheCalculoDTO and stores in ID. The delete command later reuses that ID, so it can only
 * target a record after a query has been applied.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Service.IService;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance.ViewModel.Calculadora
{
    public partial class CalculadoraDetalheViewModel : ObservableObject, IQueryAttributable
    {
        public Guid ID { get; set; }

        [ObservableProperty]
        private bool _loading;
        /// <summary>
        /// Set after the first successful id parse, so later query applications neither reload nor
        /// replace the record being shown.
        /// </summary>
        private bool IsEdit;
        private readonly ICalculadoraService _calculadoraService;

        [ObservableProperty]   
        private DetalheCalculoDTO _detalheCalculoDTO = new();

        public CalculadoraDetalheViewModel(ICalculadoraService calculadoraService)
        {
            _calculadoraService = calculadoraService;
        }

        [RelayCommand]
        private async Task ExcluirCalculadoraAsync()
        {
            bool response = await PopupService.ShowConfirmationWithResultAsync(
                "Confirmação Necessária",
                "Tem certeza de que deseja remover este calculo? Essa ação não poderá ser desfeita.",
                "Sim",
                "Não");

            if (response)
            {
                Loading = true;

                await Task.Delay(200);

                var request = await _calculadoraService.ExcluirCalculoAsync(ID);

                if (request.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", request.Mensagem);
                    // Going back with ".." leaves the detail page once the record is gone; on
                    // failure the page stays open.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", request.Mensagem);
                }

                Loading = false;
            }
        }

        /// <summary>
        /// This is async void because the interface method returns void. A missing "id" key or a
        /// value that does not parse as a Guid leaves all state untouched, and ID is still set when
        /// the service returns no data.
        /// </summary>
        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var param))
            {
                if (Guid.TryParse(param?.ToString(), out var id) && !IsEdit)
                {
                    var request = await _calculadoraService.PegarCalculoAsync(id);

                    if (request.Data != null)
                    {
                        DetalheCalculoDTO = request.Data;
                    }

                    ID = id;
                    IsEdit = true;
                }
            }
        }
    }
}

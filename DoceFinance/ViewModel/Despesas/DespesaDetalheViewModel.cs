/*
 * Shows the details of one expense and lets the user remove it. Shell passes an "id" query
 * parameter to ApplyQueryAttributes, which loads the expense through the service, copies it into
 * the bound DTO and derives its fixed or variable label. It stores the id for the later removal.
 * The removal command asks for confirmation, calls the service with the stored id, shows the
 * outcome and goes back a page on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.IService;

namespace DoceFinance.ViewModel.Despesas
{
    public partial class DespesaDetalheViewModel : ObservableObject, IQueryAttributable
    {
        /// <summary>
        /// Becomes true after the first valid id is loaded, so later ApplyQueryAttributes calls do
        /// not reload or replace the expense.
        /// </summary>
        private bool isEdit = false;

        readonly IDespesasService _despesasService;

        [ObservableProperty]
        bool _loading;

        [ObservableProperty]
        DetalheDespesaDTO _detalheDespesa = new DetalheDespesaDTO();

        [ObservableProperty]
        string _detalheDespesaText = string.Empty;

        [ObservableProperty]
        bool _isRefreshing;

        /// <summary>
        /// Stays Guid.Empty until a valid id arrives; RemoverAsync uses this value.
        /// </summary>
        Guid ID = Guid.Empty;

        public DespesaDetalheViewModel(IDespesasService despesasService)
        {
            _despesasService = despesasService;
        }


        /// <summary>
        /// Builds a new DTO instead of changing the existing one, so the generated DetalheDespesa
        /// setter raises a change notification. DespesaID comes from the argument, not from the
        /// result. When Data is null, the previous values stay.
        /// </summary>
        async Task CarregarDespesa(Guid id)
        {
            var result = await _despesasService.PegarAsync(id);

            if(result?.Data != null)
            {
                DetalheDespesa = new DetalheDespesaDTO()
                {
                    DespesaID = id,
                    NomeDespesa = result.Data.NomeDespesa,
                    IsDespesaFixa = result.Data.IsDespesaFixa,
                    DescricaoDespesa = result?.Data.DescricaoDespesa,
                    ValorDespesa = result.Data.ValorDespesa,
                    DataCriacao = result.Data?.DataCriacao
                };

                // True gives "Fixa"; false, or anything else that is not true, gives "Variável".
                DetalheDespesaText = DetalheDespesa.IsDespesaFixa is true ? "Fixa" : "Variável";

            }
        }

        /// <summary>
        /// The toolkit generates DesabilitarDespesaCommand from this method.
        /// </summary>
        [RelayCommand]
        async Task DesabilitarDespesaAsync()
        {
            bool answerDelete = await PopupService.ShowConfirmationWithResultAsync(
                "Confirmação Necessária",
                $"Tem certeza de que deseja remover {DetalheDespesa.NomeDespesa}? Essa ação não poderá ser desfeita.",
                "Sim",
                "Não",
                false);

            // Declining leaves the state untouched and never shows the loading indicator.
            if (answerDelete)
            {
                Loading = true;
                await Task.Delay(500);
                var result = await _despesasService.RemoverAsync(ID);

                if (result.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem, "OK");

                    // ".." pops back to the previous page in the Shell stack.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", result.Mensagem, "OK");
                }
                // Reached after both the success and the failure branch.
                Loading = false;
            }
        }

        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var idObj))
            {
                // A value whose ToString is not a valid Guid, or a null value, is ignored.
                if (Guid.TryParse(idObj?.ToString(), out Guid id) && isEdit == false)
                {
                    await CarregarDespesa(id);
                    this.ID = id;
                    isEdit = true;

                }
            }
        }
    }
}

/*
 * Backs the expense form in both create and edit modes, with CriarDespesa as the one bound object
 * for both. When navigation passes an "id", ApplyQueryAttributes fetches that expense, copies its
 * fields into CriarDespesa and records its ID. SalvarDespesaAsync checks ID to choose between
 * updating and creating. In edit mode the fields are copied into a fresh AtualizarDespesa; in
 * create mode CriarDespesa is sent directly.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;

namespace DoceFinance.ViewModel.Despesas
{
    public partial class DespesaFormViewModel : ObservableObject, IQueryAttributable
    {
        [ObservableProperty]
        private CriarDespesaDTO _criarDespesa = new CriarDespesaDTO();

        [ObservableProperty]
        private AtualizarDespesaDTO _atualizarDespesa = new AtualizarDespesaDTO();

        [ObservableProperty]
        private bool _loading;


        private readonly IDespesasService _despesasService;

        /// <summary>
        /// Guid.Empty means create mode; only ApplyQueryAttributes assigns a real ID, after a
        /// successful fetch.
        /// </summary>
        private Guid ID = Guid.Empty;


        public DespesaFormViewModel(IDespesasService despesasService)
        {
            _despesasService = despesasService;
        }

        [RelayCommand]
        private async Task SalvarDespesaAsync()
        {
            Loading = true;

            await Task.Delay(200);

            // A non-empty ID means the form was opened for an existing expense, so the update path
            // runs instead of the create call below.
            if (ID != Guid.Empty)
            {
                await AtualizarDespesaAsync();
                Loading = false;
                return;
            }


            ResultDto<int> result = await _despesasService.SalvarAsync(CriarDespesa);

            if (result.IsSucesso)
            {
                await PopupService.ShowSuccessAsync(title: "Sucesso", message: result.Mensagem, buttonText: "OK");

                // Clears the form after a successful create so the next entry starts blank; the
                // update path keeps the edited values.
                CriarDespesa = new CriarDespesaDTO();
            }
            else
            {
                await PopupService.ShowErrorAsync(title: "Falha", message: result.Mensagem, buttonText: "OK");
            }

            Loading = false;

        }
        private async Task AtualizarDespesaAsync()
        {
            // Rebuilt on every save from the current form fields, so the values sent are whatever
            // is in CriarDespesa.
            AtualizarDespesa = new AtualizarDespesaDTO()
            {
                DespesaID = ID,
                NomeDespesa = CriarDespesa.NomeDespesa,
                IsDespesaFixa = CriarDespesa.IsDespesaFixa,
                DescricaoDespesa = CriarDespesa.DescricaoDespesa,
                ValorDespesa = CriarDespesa.ValorDespesa
            };

            ResultDto<int> result = await _despesasService.AtualizarAsync(AtualizarDespesa);

            if (result.IsSucesso)
            {
                await PopupService.ShowSuccessAsync(title: "Sucesso", message: result.Mensagem, buttonText: "OK");
            }
            else
            {
                await PopupService.ShowErrorAsync(title: "Falha", message: result.Mensagem, buttonText: "OK");
            }

        }

        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var idObj))
            {
                // A missing or non-GUID value leaves ID empty, so the form stays in create mode.
                if (Guid.TryParse(idObj?.ToString(), out var id))
                {
                    ResultDto<DetalheDespesaDTO> despesa = await _despesasService.PegarAsync(id);

                    // If the result or its Data is null, nothing is copied and ID stays empty.
                    if (despesa?.Data is not null)
                    {
                        CriarDespesa = new CriarDespesaDTO()
                        {
                            NomeDespesa = despesa.Data.NomeDespesa,
                            IsDespesaFixa = despesa.Data.IsDespesaFixa,
                            DescricaoDespesa = despesa?.Data.DescricaoDespesa,
                            ValorDespesa = despesa.Data.ValorDespesa
                        };

                        ID = despesa.Data.DespesaID;
                    }

                }
            }
        }

    }
}

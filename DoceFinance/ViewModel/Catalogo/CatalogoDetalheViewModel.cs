/*
 * Shows one recipe catalogue and lets the user disable it. Shell navigation passes an "id" query
 * value to ApplyQueryAttributes, which loads the catalogue through the service into
 * DetalheCatalogo and then stores the id in ID. DesabilitarCatalogoAsync later sends that stored
 * ID to the service once the user confirms, with Loading set for the duration of the call.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.IService;

namespace DoceFinance.ViewModel.Catalogo
{
    public partial class CatalogoDetalheViewModel : ObservableObject, IQueryAttributable
    {
        [ObservableProperty]
        bool loading;

        [ObservableProperty]
        bool isRefreshing;

        [ObservableProperty]
        private DetalheCatalogoReceitaDTO detalheCatalogo = new DetalheCatalogoReceitaDTO();

        /// <summary>
        /// Set after the first successful load, so any later query application is ignored and the
        /// shown catalogue is not replaced.
        /// </summary>
        bool isEdit = false;

        /// <summary>
        /// Id sent by the disable command; remains Guid.Empty until ApplyQueryAttributes has
        /// finished loading.
        /// </summary>
        Guid ID = Guid.Empty;

        private readonly ICatalogoReceitaService _catalogoService;

        public CatalogoDetalheViewModel(ICatalogoReceitaService catalogoService)
        {
            _catalogoService = catalogoService;
        }

        private async Task CarregarCatalogo(Guid id)
        {
            var result = await _catalogoService.PegarAsync(id);

            if (result != null)
            {
                // When Data is null, every text field ends up null and CatalogoReceitaID falls
                // back to Guid.Empty; DataCriacao becomes text through its default ToString
                // formatting.
                DetalheCatalogo = new DetalheCatalogoReceitaDTO()
                {
                    NomeCatalogo = result.Data?.NomeCatalogo,
                    DescricaoCatalogo = result.Data?.DescricaoCatalogo,
                    DataCriacao = result.Data?.DataCriacao.ToString(),
                    CatalogoReceitaID = result.Data?.CatalogoReceitaID ?? Guid.Empty,
                };
            }
        }

        [RelayCommand]
        private async Task DesabilitarCatalogoAsync()
        {
            var result = await PopupService.ShowConfirmationWithResultAsync(
                    title: "Confirmação Necessária",
                    message: "Tem certeza de que deseja remover " + DetalheCatalogo.NomeCatalogo + "? Essa ação não poderá ser desfeita.",
                    confirmText: "Sim",
                    cancelText: "Não"
                );

            // Only an explicit true proceeds; any other popup result leaves the catalogue
            // untouched.
            if (result == true)
            {

                Loading = true;

              
                await Task.Delay(200);

                // Uses the ID captured at navigation, not DetalheCatalogo.CatalogoReceitaID.
                var resultado = await _catalogoService.DesabilitarCatalogoAsync(ID);

                if (resultado.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync(
                        title: "Sucesso",
                        message: resultado.Mensagem,
                        buttonText: "OK"
                    );

                    // ".." returns to the previous page, and only after the service reports
                    // success.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync(
                        title: "Falha",
                        message: resultado.Mensagem,
                        buttonText: "OK"
                    );
                }

                Loading = false;
            }

        }

        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out object? idObj))
            {
                // A value that does not parse as a Guid is ignored, and so is any id after the
                // first load.
                if (Guid.TryParse(idObj?.ToString(), out Guid id) && !isEdit)
                {
                    await CarregarCatalogo(id);
                    ID = id;
                    isEdit = true;
                }
            }
        }
    }
}

/*
 * Shows one product's details and lets the user delete it. Navigation passes an "id" query value
 * to ApplyQueryAttributes, which stores it in ID and loads the product through IProdutoService
 * into DetalheProduto. The delete command later reuses that stored ID. It asks for confirmation,
 * raises Loading around the service call, and navigates back only when the delete succeeds.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Dialogs = DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Produto;
using DoceFinance_Service.IService;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Produto
{
    public partial class ProdutoDetalheViewModel(IProdutoService produtoService) : ObservableObject, IQueryAttributable
    {
        #region Header

        /// <summary>
        /// Set true only after the user confirms a delete, and set back to false once the success
        /// or error popup has been shown.
        /// </summary>
        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        private bool _isRefreshing;

        #endregion

        #region Atributos/variáveis

        private readonly IProdutoService _produtoService = produtoService;

        #endregion

        #region Propriedades

        /// <summary>
        /// Stays Guid.Empty until a parseable "id" arrives; the delete sends whatever value ID
        /// holds at that moment.
        /// </summary>
        private Guid ID = Guid.Empty;

        /// <summary>
        /// Starts as an empty DTO so bindings have an object before loading; assigning a whole new
        /// instance through the generated property raises one change notification for it.
        /// </summary>
        [ObservableProperty]
        private DetalheProdutoDTO _detalheProduto = new();

        #endregion

        #region Metodos dos comandos 

        /// <summary>
        /// Método para obter o produto, a partir de seu ID, para mostrar na interface
        /// </summary>
        /// <param name="id"></param>
        private async Task CarregarProduto(Guid id)
        {
            // When Data is null, the method leaves DetalheProduto unchanged and shows no message.
            ResultDto<DetalheProdutoDTO> response = await _produtoService.ObterProdutoAsync(id);

            if (response.Data is not null)
            {
                // ProdutoID comes from the requested id, not from the response; the other fields
                // are copied from response.Data.
                DetalheProduto = new DetalheProdutoDTO
                {
                    ProdutoID = id,
                    NomeReceita = response.Data.NomeReceita,
                    NomeProduto = response.Data.NomeProduto,
                    DataCriacao = response.Data.DataCriacao,
                    ValorPorFatia = response.Data.ValorPorFatia,
                    DescricaoProduto = response.Data.DescricaoProduto,
                    ValorTotalProduto = response.Data.ValorTotalProduto
                };
            }
        }

        /// <summary>
        /// Método para desabilitar um produto por seu ID
        /// </summary>
        [RelayCommand]
        private async Task DesabilitarProdutoAsync()
        {
            // The product name in the message comes from DetalheProduto, so it is empty if the
            // load never filled it; nothing below runs unless the dialog returns true.
            bool confirmado = await Dialogs.PopupService.ShowConfirmationWithResultAsync
            (
                title: "Confirmação Necessária",
                message: $"Tem certeza de que deseja remover {DetalheProduto.NomeProduto}? Essa ação não poderá ser desfeita.",
                confirmText: "Sim",
                cancelText: "Não"
            );

            if (confirmado)
            {
                Loading = true;
                // Pauses 500 ms after Loading is raised and before the service call.
                await Task.Delay(500);

                var response = await _produtoService.ExcluirProdutoAsync(ID);

                if (response.IsSucesso)
                {
                    await Dialogs.PopupService.ShowSuccessAsync
                    (
                        title: "Sucesso",
                        message: response.Mensagem
                    );

                    // "..": pops back to the previous page, and only on success; on failure the
                    // user stays on this page.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await Dialogs.PopupService.ShowErrorAsync
                    (
                        title: "Falha",
                        message: response.Mensagem,
                        action: null
                    );
                }

                Loading = false;
            }
        }

        #endregion

        #region IQueryAttributable - Recebe parâmetros de navegação (ex: id do produto).

        /// <summary>
        /// Chamado automaticamente pelo sistema de navegação (Shell/Mobile) quando esta ViewModel/página é acessada.
        /// Aqui tratamos os parâmetros de Query String (ex: "...?id=xyz") e disparamos o carregamento do produto.
        /// </summary>
        /// <param name="query"></param>
        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // A missing key, a null value or non-Guid text skips both the assignment and the load;
            // idObj?.ToString() gives null for a null value, which Guid.TryParse rejects.
            if (query.TryGetValue("id", out var idObj) &&
                Guid.TryParse(idObj?.ToString(), out var id))
            {
                // Assigned before the load, so a delete started while the product is loading uses
                // this id.
                ID = id;
                await CarregarProduto(id);
            }
        }

        #endregion
    }
}

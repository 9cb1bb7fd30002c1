/*
 * Loads one ingredient and its stock record into an observable DTO when the page is reached with
 * an "id" query parameter, and lets the user refresh or delete it. ApplyQueryAttributes fetches
 * through the ingredient service and stores the ID that RecarregarIngredienteAsync reuses for
 * later reloads. RemoverIngredienteAsync asks for confirmation, calls the service's remove, shows
 * its message and navigates back on success. Loading and IsRefreshing are raised around the delete
 * and refresh work.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Dialogs = DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.IngredienteStock;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace DoceFinance.ViewModel.Ingrediente
{
    public partial class IngredienteDetalheViewModel(IIngredienteService ingredienteService) : ObservableObject, IQueryAttributable
    {
        private readonly IIngredienteService _ingredienteService = ingredienteService;

        [ObservableProperty]
        [NotNull]
        private DetalheIngredienteDTO _detalheIngrediente = new();

        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        private bool _isRefreshing;

        /// <summary>
        /// Once set, later calls to ApplyQueryAttributes skip loading, so re-applied query
        /// parameters do not overwrite the detail.
        /// </summary>
        private bool isEdit = false;

        #region RecarregarPagina

        /// <summary>
        /// Stays Guid.Empty until ApplyQueryAttributes receives data; a refresh before that queries
        /// the service with Guid.Empty.
        /// </summary>
        private Guid ID = Guid.Empty;

          [RelayCommand]
          public async Task RecarregarIngredienteAsync()
          {
              IsRefreshing = true;
              await Task.Delay(200);

              var result = await _ingredienteService.PegarAsync(ID);

              // With no data returned, the current detail is kept and only the refresh flag is
              // cleared.
              if(result?.Data != null)
              {
                  // A new DTO is assigned instead of mutating fields, so the generated setter
                  // raises a change notification and the view rebinds.
                  DetalheIngrediente = new DetalheIngredienteDTO()
                  {
                         IngredienteID = result.Data.IngredienteID,
                         NomeIngrediente = result.Data.NomeIngrediente,
                         UnidadeMedida = result.Data.UnidadeMedida,
                         DescricaoIngrediente = result?.Data.DescricaoIngrediente,
                         CustoUnitario = result.Data.CustoUnitario,
                         DataCriacao = result.Data.DataCriacao,
                         StockIngrediente = new()
                         {
                             StockIngredienteID = result.Data.StockIngrediente.StockIngredienteID,
                             QuantidadeStock = result.Data.StockIngrediente.QuantidadeStock,
                             IsValidStock = result.Data.StockIngrediente.IsValidStock,
                         }
                  };
              }
              IsRefreshing = false;
          }
        #endregion

        #region RemoverIngrediente
        [RelayCommand]
        private async Task RemoverIngredienteAsync()
        {
            var confirmed = await Dialogs.PopupService.ShowConfirmationWithResultAsync(
                    "Confirmação Necessária",
                    $"Tem certeza de que deseja remover {DetalheIngrediente.NomeIngrediente}? Essa ação não poderá ser desfeita.",
                    "Sim", "Não", false);

            // Declining the dialog leaves Loading untouched and removes nothing.
            if (confirmed) {
                Loading = true;

                await Task.Delay(500);

                ResultDto<int> result = await _ingredienteService.RemoverAsync(DetalheIngrediente.IngredienteID);

                if (result.IsSucesso)
                {
                    await Dialogs.PopupService.ShowSuccessAsync("Sucesso", result.Mensagem, "OK", null, false);
                    // ".." pops back to the previous Shell page once the success popup call has
                    // completed.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await Dialogs.PopupService.ShowErrorAsync("Falha", result.Mensagem, "OK", null, false);
                }

                Loading = false;
            }
            
        }
        #endregion
 


        /// <summary>
        /// The interface method is synchronous, so the fetch continues after this method returns to
        /// Shell.
        /// </summary>
        public async void ApplyQueryAttributes(IDictionary<string, object?> query)
        {
            if (query.TryGetValue("id", out var idObj))
            {
                // The value goes through ToString so both Guid objects and string ids parse; an
                // unparsable id leaves isEdit false so a later navigation can still load.
                if (Guid.TryParse(idObj?.ToString(), out Guid id) && !isEdit)
                {
                    var result = await _ingredienteService.PegarAsync(id);
                    if (result.Data != null)
                    {
                        DetalheIngrediente = new DetalheIngredienteDTO()
                        {
                            IngredienteID = result.Data.IngredienteID,
                            NomeIngrediente = result.Data.NomeIngrediente,
                            DescricaoIngrediente = result?.Data.DescricaoIngrediente,
                            UnidadeMedida = result.Data.UnidadeMedida,
                            CustoUnitario = result.Data.CustoUnitario,
                            DataCriacao = result.Data.DataCriacao,
                            StockIngrediente = new()
                            {
                                StockIngredienteID = result.Data.StockIngrediente.StockIngredienteID,
                                QuantidadeStock = result.Data.StockIngrediente.QuantidadeStock,
                                IsValidStock = result.Data.StockIngrediente.IsValidStock,
                            }
                        };
                        ID = result.Data.IngredienteID;
                    }
                    // Set even when the service returned no data, so that case is not retried on
                    // later query updates.
                    isEdit = true;
                }
            }
        }    
        
    }
}

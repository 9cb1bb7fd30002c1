/*
 * Shows one recipe's details and lets the user delete that recipe after confirming. Shell
 * navigation passes an "id" query value, and ApplyQueryAttributes uses it to load the recipe once
 * from the service. The result fills DetalheReceita and TotalIngrediente, and ReceitaMapper turns
 * it into the rows of DisplayIngredientes. RemoverReceitaAsync, exposed as a generated command,
 * deletes by the ReceitaID of that loaded detail, so it relies on the load having happened first.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;
using System.Collections.ObjectModel;


namespace DoceFinance.ViewModel.Receita
{
    public partial class ReceitaDetalheViewModel : ObservableObject, IQueryAttributable
    {
        private readonly IReceitaService _receitaService;

        [ObservableProperty] private DetalheReceitaDTO _detalheReceita = new DetalheReceitaDTO();
        [ObservableProperty] private ObservableCollection<DisplayIngrediente> _displayIngredientes = new ObservableCollection<DisplayIngrediente>();
        [ObservableProperty] private decimal _totalIngrediente;


        /// <summary>
        /// Set after the first valid id is handled, so later calls to ApplyQueryAttributes don't
        /// load again and don't append the same ingredients a second time to DisplayIngredientes.
        /// </summary>
        private bool isEdit;


        public ReceitaDetalheViewModel(IReceitaService receitaService)
        {
            _receitaService = receitaService; 
        }


        [RelayCommand]
        private async Task RemoverReceitaAsync()
        {
            // Nothing is deleted unless the user confirms; answering "Não" leaves the page
            // unchanged.
            var resultado = await PopupService.ShowConfirmationWithResultAsync(
                title: "Confirmação Necessária",
                message: $"Tem certeza de que deseja remover {DetalheReceita.NomeReceita}? Essa ação não poderá ser desfeita.",
                confirmText: "Sim", cancelText: "Não");

            if (resultado)
            {
                var result = await _receitaService.ExcluirReceitaAsync(DetalheReceita.ReceitaID);
                if (result.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem, "OK");
                    // ".." goes back one level in Shell navigation, and only after the success
                    // popup has been awaited.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", result.Mensagem, "OK");
                }
            }

        }


        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var idObj))
            {
                // A missing or unparsable id is ignored, leaving the default empty
                // DetalheReceitaDTO bound.
                if (Guid.TryParse(idObj?.ToString(), out var id) && !isEdit)
                {
                    var resultado = await _receitaService.ObterReceitaAsync(id);
                    if (resultado!= null)
                    {
                        DetalheReceita = resultado.Data;
                        TotalIngrediente = resultado.Data.TotalIngrediente;

                        var ingredientes= ReceitaMapper.MapDetailToDisplay(resultado.Data);
                        if (ingredientes.Count() > 0)
                        {
                            foreach (var ingrediente in ingredientes)
                            {
                                DisplayIngredientes.Add(ingrediente);
                            }
                        }
                    }

                    // Set even when the service returned null, so a failed first load is not
                    // retried by later calls.
                    isEdit = true;
                }
            }
        }
    }
}

/*
 * Shows one production forecast, loaded by id from the Shell query, and lets the user delete it.
 * ApplyQueryAttributes fetches the forecast once through IPrevisaoService, keeps it in
 * ReceitaSelecionada and remembers its id. The status, color and count texts are all derived from
 * ReceitaSelecionada. ExcluirPrevisaoAsync asks for confirmation, deletes by the remembered id,
 * shows the service's message and goes back on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Previsao;
using DoceFinance_Service.IService;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Producao;

public partial class ProducaoDetalheViewModel : ObservableObject, IQueryAttributable
{
    /// <summary>
    /// Service used both to fetch the forecast by id and to delete it.
    /// </summary>
    private readonly IPrevisaoService _previsaoService;

    public ProducaoDetalheViewModel(IPrevisaoService previsaoService)
    {
        _previsaoService = previsaoService;
    }

    /// <summary>
    /// Assigning a new object raises change notifications for the five derived display properties,
    /// which have no backing fields and read from ReceitaSelecionada on every get.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(StatusPrevisaoTexto), nameof(StatusPrevisaoCor), nameof(QuantidadeMaximaTexto), nameof(PercentagemTexto), nameof(ResumoIngredientes))]
    public partial ResultadoPrevisaoDTO ReceitaSelecionada { get; set; } = new ResultadoPrevisaoDTO();

    [ObservableProperty]
    public partial bool Loading { get; set; }

    [ObservableProperty]
    public partial bool IsRefreshing { get; set; }

    #region Propriedades auxiliares de Edição

    /// <summary>
    /// Set once the first id has been handled, so later query applications do not reload the
    /// forecast.
    /// </summary>
    private bool IsEdit;

    private Guid ID = Guid.Empty;

    #endregion Propriedades auxiliares de Edição


    public string StatusPrevisaoTexto
    {
        get
        {
            // A null forecast, or any state other than the three known strings, falls to the
            // waiting-for-analysis text.
            return ReceitaSelecionada?.EstadoStock switch
            {
                "Suficiente" => "✅ Produção Possível",
                "Parcial" => "⚠️ Produção Parcial",
                "Insuficiente" => "❌ Stock Insuficiente",
                _ => "📊 Aguardando Análise"
            };
        }
    }

    public string StatusPrevisaoCor
    {
        get
        {
            return ReceitaSelecionada?.EstadoStock switch
            {
                "Suficiente" => "#059669", // Verde
                "Parcial" => "#D97706",    // Amarelo/Laranja
                "Insuficiente" => "#DC2626", // Vermelho
                _ => "#64748B"             // Cinza
            };
        }
    }

    public string QuantidadeMaximaTexto
    {
        get
        {
            try
            {
                // A null forecast makes the lifted comparison false, which gives "0 unidades". N0
                // rounds to a whole number with culture grouping, so 1234 shows as "1,234
                // unidades" under an English culture.
                return ReceitaSelecionada?.QuantidadeMaximaProduzivel > 0
                    ? $"{ReceitaSelecionada.QuantidadeMaximaProduzivel:N0} unidades"
                    : "0 unidades";
            }
            catch
            {
                return "❌ Stock Insuficiente";
            }
        }
    }

    public string PercentagemTexto
    {
        get
        {
            try
            {
                // Null is handled the same way. N1 keeps one decimal, so 87.46 becomes "87.5%".
                return ReceitaSelecionada?.PercentagemPrevisao > 0
                    ? $"{ReceitaSelecionada.PercentagemPrevisao:N1}%"
                    : "0%";
            }
            catch
            {
                return "❌ Stock Insuficiente";
            }
        }
    }

    public string ResumoIngredientes
    {
        get
        {
            // The check counts the detail list, but the text shows the separate summary counters.
            // For example, 3 sufficient of 5 total gives "3/5 ingredientes suficientes".
            if (ReceitaSelecionada?.DetalhePrevisaoProducoes?.Count > 0)
            {
                return $"{ReceitaSelecionada.IngredientesSuficientes}/{ReceitaSelecionada.TotalIngredientes} ingredientes suficientes";
            }
            return "Nenhum ingrediente analisado";
        }
    }

    [RelayCommand]
    private async Task ExcluirPrevisaoAsync()
    {
        bool confirmar = await PopupService.ShowConfirmationWithResultAsync(
            title: "Confirmação Necessária",
            message: "Tem certeza de que deseja remover esta previsão? Essa ação não poderá ser desfeita.",
            confirmText: "Sim",
            cancelText: "Não");

        // Declining the dialog leaves everything untouched, and Loading never changes.
        if (confirmar)
        {
            Loading = true;

            await Task.Delay(200);

            // Pede ao serviço de previsão a exclusão da previsão selecionada
            var resultado = await _previsaoService.ExcluirPrevisaoAsync(ID);

            // The service's message is shown in both outcomes. Only success navigates back one
            // level in the Shell stack.
            if (resultado.IsSucesso)
            {
                await PopupService.ShowSuccessAsync(
                        title: "Sucesso",
                        message: resultado.Mensagem,
                        buttonText: "OK",
                        action: null);

                await Shell.Current.GoToAsync("..");
            }
            else
            {
                await PopupService.ShowErrorAsync(
                        title: "Falha",
                        message: resultado.Mensagem,
                        buttonText: "OK",
                        action: null);
            }

            Loading = false;
        }

    }

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // If the id is missing or does not parse as a Guid, the view model is left unchanged.
        if (query.TryGetValue("id", out var previsaoIdObj))
        {
            if (Guid.TryParse(previsaoIdObj?.ToString(), out var previsaoId))
            {
                if (!IsEdit)
                {
                    var resultado = await _previsaoService.PegarPrevisaoAsync(previsaoId);

                    // When the service returns no data, the previous forecast stays, which at
                    // first is an empty DTO. The id is still stored and IsEdit is still set, so
                    // deletion targets that id.
                    if (resultado.Data is not null)
                    {
                        ReceitaSelecionada = resultado.Data;
                    }

                    ID = previsaoId;
                    IsEdit = true;
                }
            }
        }
    }
}

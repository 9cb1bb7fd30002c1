/*
 * Drives a form that both creates and edits a recipe catalog. When navigation supplies an "id"
 * query value, ApplyQueryAttributes loads that catalog into CriarCatalogo and stores its ID.
 * SalvarCatalogoAsync then validates CriarCatalogo and either creates the catalog or, when ID is
 * set, hands off to AtualizarCatalogoAsync, which builds the update DTO from the same fields.
 * Loading is set for the duration of a save, and the result is shown in a popup.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_MVVM.Dialogs;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;


namespace DoceFinance.ViewModel.Catalogo;

public partial class CatalogoFormViewModel : ObservableObject, IQueryAttributable
{
    private readonly ICatalogoReceitaService _catalogoService;


    [ObservableProperty] private bool _loading;

    //Entrada

    [ObservableProperty] private CriarCatalogoReceitaDTO _criarCatalogo = new CriarCatalogoReceitaDTO();

    [ObservableProperty] private AtualizarCatalogoReceitaDTO _atualizarCatalogo= new AtualizarCatalogoReceitaDTO();

    /// <summary>
    /// Guid.Empty means create mode. Only ApplyQueryAttributes sets a real value, and
    /// SalvarCatalogoAsync branches on it.
    /// </summary>
    Guid ID = Guid.Empty;



    //Construtor
    public CatalogoFormViewModel(ICatalogoReceitaService catalogoService)
    {
        _catalogoService = catalogoService;
    }

    [RelayCommand]
    private async Task SalvarCatalogoAsync()
    {
        Loading = true;

        await Task.Delay(200);

        // Validation always targets CriarCatalogo, even when editing, because the update path
        // copies its name and description from there.
        var validator = new CatalogoValidator();

        var validation = await validator.ValidateAsync(CriarCatalogo);

        if (!validation.IsValid)
        {
            var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<CatalogoValidator>(validation);

            await PopupService.ShowErrorAsync(
                "Validação Necessária",
                mensagem,
                "OK",
                action: null,
                isHtmlContent: true);

            // Loading is cleared before returning so the form stays usable for corrections, and
            // the entered values are kept.
            Loading = false;
            return;
        }

        if (ID != Guid.Empty)
        {
            // Edit mode returns here without resetting CriarCatalogo, so the edited values stay on
            // screen.
            await AtualizarCatalogoAsync();
            Loading = false;
            return;
        }

        var result = await _catalogoService.SalvarAsync(CriarCatalogo);

        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync(
                "Sucesso",
                result.Mensagem,
                "OK",
                action: null,
                isHtmlContent: false);
        }
        else
        {
         
            await PopupService.ShowErrorAsync(
                "Falha",
                result.Mensagem,
                "OK",
                action: null,
                isHtmlContent: false);
        }

        // After a create attempt the form is reset to an empty DTO, whether the service reported
        // success or failure.
        CriarCatalogo = new CriarCatalogoReceitaDTO();

        Loading = false;

    }

    private async Task AtualizarCatalogoAsync()
    {
        // A fresh update DTO is built on each save from the stored ID plus the current name and
        // description.
        AtualizarCatalogo = new AtualizarCatalogoReceitaDTO()
        {
            CatalogoReceitaID = ID,
            NomeCatalogo = CriarCatalogo.NomeCatalogo,
            DescricaoCatalogo = CriarCatalogo.DescricaoCatalogo
        };

        var result = await _catalogoService.AtualizarAsync(AtualizarCatalogo);

        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync(
                "Sucesso",
                result.Mensagem,
                "OK",
                action: null,
                isHtmlContent: false);
        }
        else
        {

            await PopupService.ShowErrorAsync(
                "Falha",
                result.Mensagem,
                "OK",
                action: null,
                isHtmlContent: false);
        }
    }

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("id", out var idObj))
        {
            // idObj is turned into text and parsed, so either a Guid or its string form works. A
            // missing or unparsable id leaves the form in create mode.
            if (Guid.TryParse(idObj?.ToString(), out Guid id))
            {
                var catalogoResult = await _catalogoService.PegarAsync(id);

                // A null result or null Data leaves the form untouched and ID unchanged.
                if (catalogoResult?.Data != null)
                {
                    CriarCatalogo = new CriarCatalogoReceitaDTO()
                    {
                        DescricaoCatalogo = catalogoResult.Data.DescricaoCatalogo,
                        NomeCatalogo = catalogoResult.Data.NomeCatalogo,
                        
                    };
                    ID = catalogoResult.Data.CatalogoReceitaID;

                }
            }
        }
    }
}

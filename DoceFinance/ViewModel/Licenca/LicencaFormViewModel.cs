/*
 * Backs a form that creates a licence for a company. On construction it fills the company choices.
 * If a user is cached under the key "usuario", only that user's company is offered; otherwise the
 * full company list comes from the company service and its first name is preselected. Saving
 * checks that a company name is chosen and maps it back to an ID through EmpresasDTO. It then runs
 * LicencaValidator and only afterwards calls the licence service, showing each outcome in a popup.
 * Loading stays raised for the whole save and is cleared on every exit path.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Licenca
{
    public partial class LicencaFormViewModel: ObservableObject
    {
        [ObservableProperty]
        private bool _loading;

        private readonly ILicencaService _licencaService;
        private readonly IEmpresaService _empresaService;
        private readonly CacheServiceHelper _cacheServiceHelper;

        [ObservableProperty]
        public string _nomeEmpresa = string.Empty;

        [ObservableProperty]
        public CriarLicencaDTO _licencaDTO = new();

        [ObservableProperty]
        public List<string> _empresas = new();

        /// <summary>
        /// Full company records kept beside the Empresas names, so the chosen name can be turned
        /// back into an ID when saving.
        /// </summary>
        [ObservableProperty]
        public List<DoceFinance_Service.DTOs.Empresa.DetalheEmpresaDTO> _empresasDTO = new();

        public LicencaFormViewModel(ILicencaService licencaService, IEmpresaService empresaService,
           CacheServiceHelper cacheServiceHelper)
        {

            _licencaService = licencaService;
            _empresaService = empresaService;
            _cacheServiceHelper = cacheServiceHelper;
            // Started without awaiting, so the constructor returns before a service-loaded company
            // list arrives.
            CarregarEmpresas();

        }
public async void CarregarEmpresas()
        {
            var detalheUsuario = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");

            if (detalheUsuario != null)
            {
                // These two lines add to the existing lists in place, so no property change is
                // raised for EmpresasDTO or Empresas; only the NomeEmpresa setter notifies.
                EmpresasDTO.Add(detalheUsuario.DetalheEmpresaDTO);
                Empresas.Add(detalheUsuario.DetalheEmpresaDTO.NomeEmpresa);
                NomeEmpresa = detalheUsuario.DetalheEmpresaDTO.NomeEmpresa;
            }
            else
            {
                var detalheEmpresasDTO = await _empresaService.ListarEmpresasAsync();

                // With null or empty data the lists and NomeEmpresa stay empty, and saving then
                // stops at the company check.
                if (detalheEmpresasDTO.Data != null && (detalheEmpresasDTO.Data?.Any() ?? false))
                {
                    EmpresasDTO = detalheEmpresasDTO.Data;
                    Empresas = detalheEmpresasDTO.Data.Select(s => s.NomeEmpresa).ToList();
                    // The first company becomes the default, so for companies A and B the form
                    // opens with A selected.
                    NomeEmpresa = detalheEmpresasDTO.Data.Select(s => s.NomeEmpresa).First();
                }
            }
        }

        [RelayCommand]
        private async Task SalvarLicencaAsync()
        {
            Loading = true;
            await Task.Delay(200);

            if (string.IsNullOrEmpty(NomeEmpresa))
            {
                await PopupService.ShowErrorAsync(
                        "Validação Necessária",
                        "Selecione a empresa para continuar",
                        "OK",
                        null,
                        isHtmlContent: false);
                Loading = false;
                return;
            }

            LicencaDTO.NomeEmpresa = NomeEmpresa;
            // Matches by name; with no match FirstOrDefault yields the default ID value, and with
            // duplicate names the first listed company wins.
            LicencaDTO.EmpresaID = EmpresasDTO.Where(w => w.NomeEmpresa == NomeEmpresa).Select(s => s.EmpresaID).FirstOrDefault();

            var validator = new LicencaValidator();
            var validationResult = await validator.ValidateAsync(LicencaDTO);


            if (!validationResult.IsValid)
            {
                // Validation errors are grouped per property as HTML, which is why this popup
                // passes isHtmlContent as true.
                string errorList = ValidationHtmlFormatter.ToHtmlGroupedByProperty<LicencaValidator>(validationResult);
                await PopupService.ShowErrorAsync(
                    "Validação Necessária",
                    errorList,
                    "OK",
                    null,
                    isHtmlContent: true);
                Loading = false;
                return;
            }

            ResultDto<int> dados = await _licencaService.SalvarAsync(LicencaDTO);

            if (dados.IsSucesso)
            {
                await PopupService.ShowSuccessAsync(
                "Sucesso",
                dados.Mensagem,
                "OK",
                null,
                isHtmlContent: false);
                // A fresh DTO clears the bound fields for the next entry; on failure the entered
                // data is left in place.
                LicencaDTO = new CriarLicencaDTO();

            }
            else
            {
                await PopupService.ShowErrorAsync(
                "Falha",
                dados.Mensagem,
                "OK",
                null,
                isHtmlContent: false);
            }
            Loading = false;
        }
    }
}

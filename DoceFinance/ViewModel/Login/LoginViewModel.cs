/*
 * Drives the login screen: on construction it loads the companies into a name list and preselects
 * the first, then the login command validates the form, maps the chosen name to its company ID,
 * calls the login service and either opens the license form, caches the user and swaps the root
 * page to the shell, or shows the failure. Other commands push the recovery, registration and
 * settings pages onto the current navigation stack.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.AppServices;
using DoceFinance.Pages.Account;
using DoceFinance.Pages.Dashboard;
using DoceFinance.Pages.Dashboard.Licenca;
using DoceFinance.Pages.ShellPages;
using DoceFinance.ViewHelpers;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Login;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace DoceFinance.ViewModel.Login
{
    public partial class LoginViewModel : ObservableObject
    {
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Full company records kept beside the name-only list so a selected name can be mapped
        /// back to its ID at login.
        /// </summary>
        private List<DetalheEmpresaDTO> EmpresaDTOs { get; set; } = []; 
        private readonly InjectionService _injectionService;
        private readonly OperacaoExclusiva _operacao = new();

        [ObservableProperty]
        public LoginDTO _loginDTO = new();

        [ObservableProperty]
        public List<string> _empresas = [];

        [ObservableProperty]
        public string _nomeEmpresa = string.Empty;

        [ObservableProperty]
        public string _direitosReservados = string.Empty;


        public LoginViewModel(InjectionService injectionService, IServiceProvider serviceProvider)
        {
            _injectionService = injectionService;
            _serviceProvider = serviceProvider;

            // Started without awaiting, so the constructor returns before the companies arrive and
            // the properties fill in later.
            CarregarEmpresas();

        }

        public async void CarregarEmpresas()
        {
            // The value returned by AguardarAsync is held for the whole method and disposed when
            // it ends.
            using var vez = await _operacao.AguardarAsync();
            var result = await _injectionService._empresaService.ListarEmpresasAsync();

            // On a null or empty list the previous values stay, so NomeEmpresa can remain empty
            // and login then stops at the company check.
            if (result.Data != null && result.Data.Any())
            {
                EmpresaDTOs = result.Data;
                Empresas = [.. result.Data.Select(s => s.NomeEmpresa)];
                // Preselects the first company so a user with one company need not pick it.
                NomeEmpresa = result.Data.Select(s => s.NomeEmpresa).First();
            }

            // Set even when no companies load, using the current calendar year from the local
            // clock.
            DireitosReservados = $"© {DateTime.Today.Year} DoceFinance • Todos os direitos reservados";
        }

        [RelayCommand]
        private async Task ExecutarLoginAsync()
        {
            try
            {
                // Checked before the field validator so a missing company gets its own message.
                if (string.IsNullOrEmpty(NomeEmpresa))
                {
                    await PopupService.ShowErrorAsync("Validação Necessária", "Selecione a empresa para continuar");
                    return;
                }

                var validator = new LoginUsuarioValidator();
                var result = await validator.ValidateAsync(LoginDTO); 


                if (!result.IsValid)
                {
                    // Errors are grouped per property into HTML, which is why the popup is told
                    // the content is HTML.
                    string mensagemErro = ValidationHtmlFormatter.ToHtmlGroupedByProperty<LoginUsuarioValidator>(result);
 
                    // Mostra todos os erros por prorpeidade
                    await PopupService.ShowErrorAsync("Validação Necessária", mensagemErro, isHtmlContent: true);
 
                    return;
                }

                // If no stored company has the selected name, First throws and the catch below
                // shows the exception message.
                LoginDTO.CompanyID  = this.EmpresaDTOs.Where(w => w.NomeEmpresa ==  this.NomeEmpresa).Select(s => s.EmpresaID ).First();

                var (usuarioResult, redirectToConfig) = await _injectionService._loginService.LogarAsync(LoginDTO);


                // This branch wins whatever IsSucesso is, so a configuration redirect never caches
                // the user or opens the shell.
                if (redirectToConfig)
                {
                
                    await PopupService.ShowWarningAsync("Aviso", usuarioResult.Mensagem);
                    await Application.Current!.MainPage!.Navigation.PushAsync(new NavigationPage(new LicencaFormPage(_injectionService._licencaFormViewModel)));
                }
                else if (usuarioResult.IsSucesso && !redirectToConfig)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", usuarioResult.Mensagem);
                    // The logged-in user is cached under the key "usuario" for one day.
                    _injectionService._cacheServiceHelper.Save("usuario", usuarioResult.Data!, TimeSpan.FromDays(1));

                    var shell = _serviceProvider.GetRequiredService<AppShell>();
                    // Replacing MainPage with the shell makes it the new root instead of pushing
                    // it onto the login navigation stack.
                    Application.Current!.MainPage = shell;
                }
                else if (!usuarioResult.IsSucesso && !redirectToConfig)
                    await PopupService.ShowErrorAsync("Falha", usuarioResult.Mensagem, "OK");
 
            }
            catch (Exception ex)
            {
                // Joins outer and inner messages with a bar, e.g. "A" and "B" give "A|B".
                string? message = ex.InnerException != null ? ex.Message + "|" + ex.InnerException.Message : ex.Message;
                await PopupService.ShowErrorAsync("Falha", message ?? "Erro desconhecido", "OK");
            }
        }

        [RelayCommand]
        private async void NavigateToRecoveryAccountAsync()
        {           
            var recuperarContaPage = _serviceProvider.GetRequiredService<RecuperarContaPage>();
            // Pushed onto the current MainPage stack, so Back returns to login.
            await Application.Current!.MainPage!.Navigation.PushAsync(recuperarContaPage);
        }

        [RelayCommand]
        private async Task NavigateToCreateAccountAsync()
        {
            var registrarPage = _serviceProvider.GetRequiredService<RegistrarPage>();
            await Application.Current!.MainPage!.Navigation.PushAsync(registrarPage);
        }


        [RelayCommand]
        private async Task NavigateToConfiguracoesAsync()
        {
            var configuracoesViewModel = new ConfiguracoesViewModel(_serviceProvider, fromMainPage: true);
            // The page is taken from the service provider rather than built around the view model
            // created above.
            var configPage = _serviceProvider.GetRequiredService<ConfiguracoesPage>();

            await Application.Current!.MainPage!.Navigation.PushAsync(configPage);
        }



    }








}

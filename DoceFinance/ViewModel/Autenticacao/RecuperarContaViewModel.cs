/*
 * Drives the account recovery screen. The user enters an email, the command looks up the account,
 * emails the recovery code, and hands the account data to the injected VerificarCodigoViewModel
 * before pushing the verification page. IsLoading is set for the duration of the command, and each
 * early exit resets it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.Pages.Account;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;

namespace DoceFinance.ViewModel.Autenticacao;

public partial class RecuperarContaViewModel : ObservableObject
{
    [ObservableProperty]
    public bool isLoading;

    private readonly IUsuarioService _usuarioService;
    private readonly VerificarCodigoViewModel _verificarCodigoViewModel;
    EmailHelper _emailHelper = new();
    UtilitarioHelper _utilitarioHelper = new();

    [ObservableProperty]
    public string _emailUsuario = string.Empty;

    public RecuperarContaViewModel(IUsuarioService usuarioService, VerificarCodigoViewModel verificarCodigoViewModel)
    {
        _usuarioService = usuarioService;
        _verificarCodigoViewModel = verificarCodigoViewModel;
    }

    [RelayCommand]
    private async Task EnviarCodigoAsync()
    {
        IsLoading = true;

        // A short pause before the checks, the same pattern VerificarCodigoViewModel uses, gives
        // the busy state a chance to show.
        await Task.Delay(200);

        if (_utilitarioHelper.ConectadoAInternet() == false)
        {
            await PopupService.ShowWarningAsync("Sem conexão", $"Você precisa estar conectado à internet para recuperar a sua conta.", "Entendido");
            IsLoading = false;
            return;
        }

        if (string.IsNullOrEmpty(EmailUsuario))
        {
            await PopupService.ShowWarningAsync("Validação Necessária", $"O campo email precisa ser preenchido", "Entendido");
            IsLoading = false;
            return;
        }
        else
        {
            // The trimmed email is written back to the bound field and is also the term used in
            // the lookup.
            EmailUsuario = EmailUsuario.Trim();
        }

        var userFound = await _usuarioService.ObterUsuarioPorTermoAsync(EmailUsuario);

        if (!userFound.IsSucesso)
        {
            await PopupService.ShowErrorAsync("Falha", $"Não encontramos uma conta associada a este email. Verifique o e-mail e tente novamente.", "Entendido");
            IsLoading = false;
            return;
        }
        // The code is sent to the email stored on the found account, not to the typed search term.
        var emailUsuario = userFound.Data.EmailUsuario;
        var nomeUsuario = _utilitarioHelper.PegarPrimeiroNome(userFound.Data.Nome);
        var codigoUsuario = _utilitarioHelper.PegarCodigoUsuario(userFound.Data.Codigo);

        ResultDto<int> result = await _emailHelper.RecuperarAcessoAsync(nomeUsuario, codigoUsuario, emailUsuario);

        if (result.IsSucesso)
        {
            // These assignments must come before the page push. VerificarCodigoViewModel reloads
            // the user by _usuarioId to check the code, and it resends using NomeUsuario, Codigo
            // and EmailUsuario.
            _verificarCodigoViewModel._usuarioId = userFound.Data.UsuarioID;
            _verificarCodigoViewModel.Codigo = codigoUsuario;
            _verificarCodigoViewModel.EmailUsuario = emailUsuario;
            _verificarCodigoViewModel.NomeUsuario = nomeUsuario;
            
            await PopupService.ShowSuccessAsync("Sucesso", $"{result.Mensagem}", "Perfeito!");
            // The verification page is wrapped in a new NavigationPage and pushed onto the main
            // page's navigation stack.
            await Application.Current.MainPage.Navigation.PushAsync(new NavigationPage(new VerificarCodigoPage(_verificarCodigoViewModel)));
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", $"{result.Mensagem}", "Entendi");
        }

        IsLoading = false;
    }

    [RelayCommand]
    private async Task GoToLoginPageAsync()
    {
       await Application.Current.MainPage.Navigation.PopToRootAsync();

    }

}

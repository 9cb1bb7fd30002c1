/*
 * Backs the code verification and password reset steps of account recovery.
 * RecuperarContaViewModel fills in the user id, name, email and code before the page opens.
 * VerificarCodigoUsuarioAsync then reloads the user and compares the typed code,
 * ReenviarCodigoAsync resends the same code, and RedefinirSenhaAsync saves the new password and
 * returns to the first page. Four computed properties describe how well the two password fields
 * match, and the change hooks for those fields raise notifications for all four.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.Pages.Account;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using Microsoft.Maui.Graphics;

namespace DoceFinance.ViewModel.Autenticacao;

public partial class VerificarCodigoViewModel : ObservableObject
{
    public Guid _usuarioId; 
    [ObservableProperty]
    public bool isLoading;

    private readonly IUsuarioService _usuarioService;

    /// <summary>
    /// These are plain fields, not observable properties, so changing them sends no notification to
    /// the view.
    /// </summary>
    public string NomeUsuario = string.Empty;
    public string EmailUsuario = string.Empty;
    public string Codigo = string.Empty;  
    UtilitarioHelper _utilitarioHelper = new();  
    EmailHelper _emailHelper = new();

    #region Propriedades   

    [ObservableProperty]
    private string _senha = string.Empty;

    [ObservableProperty]
    private string _confirmarSenha = string.Empty;

    #endregion

    public VerificarCodigoViewModel(IUsuarioService usuarioService)
    {
        _usuarioService = usuarioService;

    }

    /// <summary>
    /// The typed code is uppercased before the comparison, so "ab12" matches a stored "AB12". This
    /// method also refreshes EmailUsuario and NomeUsuario from the reloaded user, and it shows its
    /// own warning before returning false.
    /// </summary>
    public async Task<bool> VerificarCodigoUsuarioAsync(string code)
    {

        var user = await _usuarioService.ObterUsuarioAsync(_usuarioId);
        EmailUsuario = user.Data.EmailUsuario;
        NomeUsuario = _utilitarioHelper.PegarPrimeiroNome(user.Data.Nome);
        var codigo = _utilitarioHelper.PegarCodigoUsuario(user.Data.Codigo);

        // Verificar se o código digitado é igual ao enviado
        if (code.ToUpperInvariant() != codigo )
        {
            await PopupService.ShowWarningAsync("Código incorreto", $"O código digitado não corresponde ao enviado. Verifique e tente novamente.", "Cuidado!");
            return false;
        }
        return true;
    }


    [RelayCommand]
    private async Task ReenviarCodigoAsync()
    {
        IsLoading = true;

        await Task.Delay(200);

        if (_utilitarioHelper.ConectadoAInternet() == false)
        {
            await PopupService.ShowWarningAsync("Sem conexão", $"Você precisa estar conectado à internet para criar uma conta.", "Entendido");
            IsLoading = false;
            return;
        }

        // EmailUsuario is not typed on this page; it comes from the handoff or from
        // VerificarCodigoUsuarioAsync.
        if (string.IsNullOrEmpty(EmailUsuario))
        {
            await PopupService.ShowWarningAsync("Validação Necessária", $"O campo email precisa ser preenchido", "Entendido");
            IsLoading = false;
            return;
        }

        // Resends the code stored in Codigo at handoff rather than generating a new one.
        ResultDto<int> result = await _emailHelper.RecuperarAcessoAsync(NomeUsuario, Codigo, EmailUsuario);
  
        if (result.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", "Email reenvido com sucesso!", "Perfeito!");
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", $"{result.Mensagem}", "Entendi");
        }

        IsLoading = false;
    }


    [RelayCommand]
    public async Task RedefinirSenhaAsync()
    {
        IsLoading = true;

        // Delay para mostrar o loading
        await Task.Delay(500);

        // Verificar se senha e confirmar senha são iguais
        if (Senha != ConfirmarSenha)
        {
            // Only a mismatch stops here; equal values, including two empty strings, go on to
            // AtualizarSenhaAsync.
            IsLoading = false;
            await PopupService.ShowErrorAsync("Validação Necessária", "A senha não foi confirmada", "OK");
            return;
        }

        // Atualizar senha
        ResultDto<bool> resultado = await _usuarioService.AtualizarSenhaAsync(Senha, _usuarioId);

        if (resultado.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", $"{resultado.Mensagem}", "OK");
            await Application.Current.MainPage.Navigation.PopToRootAsync();
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", $"{resultado.Mensagem}", "OK");
        }

        IsLoading = false;
    }


    /// <summary>
    /// Gray when both fields are empty, green when they are equal and non-empty, orange when both
    /// are filled but differ, and red when exactly one is filled. PasswordMessageColor repeats the
    /// same rules.
    /// </summary>
    public Color PasswordMatchColor
    {
        get
        {
            if (string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return Colors.Gray;

            if (Senha == ConfirmarSenha && !string.IsNullOrEmpty(Senha))
                return Colors.Green;

            if (!string.IsNullOrEmpty(Senha) && !string.IsNullOrEmpty(ConfirmarSenha))
                return Colors.Orange;

            return Colors.Red;
        }
    }

    public Color PasswordMessageColor
    {
        get
        {
            if (string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return Colors.Gray;

            if (Senha == ConfirmarSenha && !string.IsNullOrEmpty(Senha))
                return Colors.Green;

            if (!string.IsNullOrEmpty(Senha) && !string.IsNullOrEmpty(ConfirmarSenha))
                return Colors.Orange;

            return Colors.Red;
        }
    }
    /// <summary>
    /// Shows empty text while both fields are empty. Every state other than a non-empty match
    /// reports a mismatch, including when only one field is filled.
    /// </summary>
    public string PasswordMessage
    {
        get
        {
            if (string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return string.Empty;

            if (Senha == ConfirmarSenha && !string.IsNullOrEmpty(Senha))
                return "As senhas coincidem";

            return "As senhas não coincidem";
        }
    }

/// <summary>
/// Returns 0 when both fields are empty, 0.3 when exactly one is filled, 1.0 when they are equal,
/// and 0.6 when both are filled but differ. Both fields are non-empty by the time of the equality
/// check, so a match there is real.
/// </summary>
public double PasswordMatchProgress
    {
        get
        {
            if (string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return 0;

            if (!string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return 0.3;

            if (string.IsNullOrEmpty(Senha) && !string.IsNullOrEmpty(ConfirmarSenha))
                return 0.3;

            if (Senha == ConfirmarSenha)
                return 1.0;

            return 0.6;
        }
    }

    /// <summary>
    /// The four dependent properties are computed rather than stored, so the view would keep stale
    /// values unless their names are raised on every change.
    /// </summary>
    partial void OnSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }
    /// <summary>
    /// Raises the same notifications for the confirmation field, since each computed value depends
    /// on both fields.
    /// </summary>
    partial void OnConfirmarSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }

}

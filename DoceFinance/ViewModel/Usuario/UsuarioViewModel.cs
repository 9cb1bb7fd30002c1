/*
 * Backs a registration form. It holds the user, company and finance DTOs that the form binds to,
 * shows whether the two password fields match, and recomputes total hours and the hourly rate
 * whenever the work schedule or monthly salary changes. The create command first copies screen
 * state into the DTOs. It then validates the user, then the company, and then the finance data
 * only when a profit margin is used. After that it checks that the passwords match, calls the user
 * service and reports the result in a popup. IsLoading is set for the length of the submission and
 * cleared on every exit path that returns normally.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_MVVM.Utils;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System.Diagnostics.CodeAnalysis;

namespace DoceFinance.ViewModel.Usuario;

public partial class UsuarioViewModel : ObservableObject
{
    private readonly IUsuarioService _usuarioService;

    [ObservableProperty] public bool isLoading;
    [ObservableProperty] public bool isChecked;

    public UsuarioViewModel(IUsuarioService usuarioService)
    {
        _usuarioService = usuarioService;
    }

   
    /// <summary>
    /// Gray when both fields are empty, Green when they are equal and non-empty, Orange when both
    /// are filled but differ, and Red when only one of them is filled.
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

    /// <summary>
    /// Uses the same rules as PasswordMatchColor, so the message and the indicator always show the
    /// same colour.
    /// </summary>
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
    /// Returns no text while both fields are empty. Every other case that is not a non-empty match,
    /// including only one field being filled, reports a mismatch.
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
    /// Equality is only tested once at least one field is filled, and the two branches before it
    /// rule out exactly one being empty. For example, "abc" with "" gives 0.3, "abc" with "abd"
    /// gives 0.6, and "abc" with "abc" gives 1.0.
    /// </summary>
    public double PasswordMatchProgress
    {
        get
        {
            if (string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return 0.0;
            else if (!string.IsNullOrEmpty(Senha) && string.IsNullOrEmpty(ConfirmarSenha))
                return 0.3;
            else if (string.IsNullOrEmpty(Senha) && !string.IsNullOrEmpty(ConfirmarSenha))
                return 0.3;
            else if (Senha == ConfirmarSenha)
                return 1.0;
            else
                return 0.6;
        }
    }

    /// <summary>
    /// These values equal the case numbers that DicaFormAsync and TermoPrivacidadeFormAsync switch
    /// on.
    /// </summary>
    [ObservableProperty] private int _numeroUm = 1;
    [ObservableProperty] private int _numeroDois = 2;

    /// <summary>
    /// Each change runs OnSenhaChanged or OnConfirmarSenhaChanged, which refresh the four computed
    /// password properties.
    /// </summary>
    [ObservableProperty] private string _senha = string.Empty;
    [ObservableProperty] private string _confirmarSenha = string.Empty;

    /// <summary>
    /// CriarUsuarioDTO is the payload sent to the service. MapperModel attaches the company and
    /// finance DTOs to it before validation.
    /// </summary>
    [ObservableProperty] public CriarUsuarioDTO _criarUsuarioDTO = new();
    [ObservableProperty] public CriarUsuarioFinancaDTO _criarUsuarioFinancaDTO = new();
    [ObservableProperty] public CriarEmpresaDTO _criarEmpresaDTO = new();

    [ObservableProperty] private bool _temImagemEmpresa;

    /// <summary>
    /// Changing DiasDeTrabalho, HorasPorDia, NumeroDeSemanas or SalarioMensal recomputes
    /// TotalDeHoras and ValorPorHora through Atualizar.
    /// </summary>
    [ObservableProperty] private int _diasDeTrabalho;
    [ObservableProperty] private int _horasPorDia;
    [ObservableProperty] private int _numeroDeSemanas;
    [ObservableProperty] private decimal _salarioMensal;
    [ObservableProperty] private int _totalDeHoras;
    [ObservableProperty] private bool _usaMargemLucro;
    [ObservableProperty] private decimal _valorPorHora;

    UtilitarioHelper helper = new();

    #region Comandos

    /// <summary>
    /// Numbers other than 1 and 2 fall through without showing anything.
    /// </summary>
    [RelayCommand]
    private async Task DicaFormAsync(int numero)
    {
        switch (numero)
        {
            case 1:
                    await PopupService.ShowHelpAsync("Dica — Total de Horas", TipsUtils.TotalHoras,
            "Entendi",
            "Fechar");
                break;
            case 2:
                    await PopupService.ShowHelpAsync("Dica — Valor por Hora", TipsUtils.ValorPorHora,
                "Entendi",
                "Fechar");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Case 1 shows the privacy policy and case 2 the terms. Any other number does nothing.
    /// </summary>
    [RelayCommand]
    private async Task TermoPrivacidadeFormAsync(int numero)
    {
        switch (numero)
        {
            case 1:
                await PopupService.ShowHelpAsync(
                    "Política de Privacidade",
                    TermoEPolitica.PrivacyPolicy,
                    "Entendi",
                    "Fechar");
                break;

            case 2:
                await PopupService.ShowHelpAsync(
                    "Termos e Condições",
                    TermoEPolitica.TermsAndConditions,
                    "Entendi",
                    "Fechar");
                break;
            default:
                break;
        }
    }

    [RelayCommand]
    private async Task GoToLoginPageAsync()
    {
        // The null-forgiving operators mean this throws if there is no current application or main
        // page.
        await Application.Current!.MainPage!.Navigation.PopToRootAsync();
    }

    /// <summary>
    /// Mapping runs before validation, so the validators see the current password and the
    /// lower-cased emails.
    /// </summary>
    [RelayCommand]
    private async Task CriarUsuarioAsync()
    {
        IsLoading = true;
        await Task.Delay(200);
        MapperModel();
        if (!await ValidateModel())
        {
            IsLoading = false;
            return;
        }

        // This is checked only after all validators pass, so field errors are reported before a
        // password mismatch.
        if (Senha != ConfirmarSenha)
        {
            IsLoading = false;
            await PopupService.ShowErrorAsync("Validação Necessária", "A senha não foi confirmada", "OK");
            return;
        }

        CriarUsuarioDTO.EmpresaDTO = CriarEmpresaDTO;
        // On success the app returns to the root page, and on failure the service's message is
        // shown while the form stays open.
        ResultDto<Guid> resultado = await _usuarioService.CriarUsuarioAsync(CriarUsuarioDTO);

        if (resultado.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", resultado.Mensagem, "OK");
            await Application.Current.MainPage.Navigation.PopToRootAsync();
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", resultado.Mensagem, "OK");
        }

        // Reached after both success and failure, so the loading state is always cleared once a
        // service result has been handled.
        IsLoading = false;
    }

    #endregion
    /// <summary>
    /// Validates in a fixed order and stops at the first DTO that fails, showing only that DTO's
    /// errors as HTML grouped by property. Returns true only when every required validator passes.
    /// </summary>
    private async Task<bool> ValidateModel()
    {
        var validatorUsuario = new UsuarioValidator();
        var validatorUsuarioFinanca = new UsuarioFinancaValidator();
        var validatorEmpresa = new EmpresaValidator();

        var resultUsuario = await validatorUsuario.ValidateAsync(CriarUsuarioDTO);

        if (!resultUsuario.IsValid)
        {
            var message = ValidationHtmlFormatter.ToHtmlGroupedByProperty<UsuarioValidator>(resultUsuario);

            await PopupService.ShowErrorAsync(
                "Validação Necessária",message,
                "OK", null, true);

            return false;
        }

        var resultEmpresa = await validatorEmpresa.ValidateAsync(CriarEmpresaDTO);

        if (!resultEmpresa.IsValid)
        {
            var message = ValidationHtmlFormatter.ToHtmlGroupedByProperty<EmpresaValidator>(resultEmpresa);

            await PopupService.ShowErrorAsync(
                "Validação Necessária", message,
                "OK", null, true);

            return false;
        }
        // The finance DTO is validated only when the profit margin option is on. Otherwise its
        // values are still sent but are not checked.
        if (UsaMargemLucro == true)
        {

            var resultUsuarioFinanca = await validatorUsuarioFinanca.ValidateAsync(CriarUsuarioFinancaDTO);

            if (!resultUsuarioFinanca.IsValid)
            {
                var message = ValidationHtmlFormatter.ToHtmlGroupedByProperty<UsuarioFinancaValidator>(resultUsuarioFinanca);

                await PopupService.ShowErrorAsync(
                    "Validação Necessária", message,
                    "OK", null, true);

                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Copies bound fields into the DTOs and normalises both email addresses through
    /// UtilitarioHelper. All finance fields are copied whatever the value of UsaMargemLucro.
    /// </summary>
    void MapperModel()
    {
        CriarUsuarioDTO.SenhaUsuario = Senha;
        CriarUsuarioDTO.EmpresaDTO = CriarEmpresaDTO;
        CriarEmpresaDTO.EmailEmpresa = helper.ConverterEmailEmMinuscula(CriarEmpresaDTO.EmailEmpresa);
        CriarUsuarioDTO.EmailUsuario = helper.ConverterEmailEmMinuscula(CriarUsuarioDTO.EmailUsuario);

        CriarUsuarioFinancaDTO.UsaMargemLucro = UsaMargemLucro;
        CriarUsuarioFinancaDTO.SalarioMensal = SalarioMensal;
        CriarUsuarioFinancaDTO.ValorPorHora = ValorPorHora;
        CriarUsuarioFinancaDTO.HorasPorDia = HorasPorDia;
        CriarUsuarioFinancaDTO.DiasDeTrabalho = DiasDeTrabalho;
        CriarUsuarioFinancaDTO.NumeroDeSemanas = NumeroDeSemanas;
        CriarUsuarioFinancaDTO.TotalDeHoras = TotalDeHoras;
        CriarUsuarioDTO.UsuarioFinancaDTO = CriarUsuarioFinancaDTO;
    }

    /// <summary>
    /// For example, 5 days times 8 hours times 4 weeks gives a TotalDeHoras of 160, and a
    /// SalarioMensal of 3200 then gives a ValorPorHora of 20. A total of zero yields 0 instead of a
    /// decimal division by zero.
    /// </summary>
    private void Atualizar()
    {
        TotalDeHoras = DiasDeTrabalho * HorasPorDia * NumeroDeSemanas;

        ValorPorHora = TotalDeHoras > 0
            ? SalarioMensal / TotalDeHoras
            : 0;

    }

    /// <summary>
    /// The password properties are computed, not stored, so the UI only re-reads them when these
    /// notifications are raised after each edit.
    /// </summary>
    partial void OnSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }
    partial void OnConfirmarSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }
    /// <summary>
    /// Any of the four schedule or salary inputs triggers a full recomputation of the derived
    /// fields.
    /// </summary>
    partial void OnDiasDeTrabalhoChanged(int value) => Atualizar();
    partial void OnHorasPorDiaChanged(int value) => Atualizar();
    partial void OnNumeroDeSemanasChanged(int value) => Atualizar();
    partial void OnSalarioMensalChanged(decimal value) => Atualizar();
}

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
    /// <summary>
    /// View model for the sign-up form. It gives live password feedback, works out the hours and
    /// hourly labour cost, opens the help and legal popups and creates the account.
    /// </summary>
    private readonly IUsuarioService _usuarioService;

    [ObservableProperty] public bool isLoading;
    [ObservableProperty] public bool isChecked;

    public UsuarioViewModel(IUsuarioService usuarioService)
    {
        _usuarioService = usuarioService;
    }

   
    /// <summary>
    /// Gray when both fields are empty and green when they match and are filled. Orange when both
    /// are filled but differ, and red when only one is filled.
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
    /// Empty text while both fields are empty. With only one field filled it already reports a
    /// mismatch.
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
    /// Bar levels are 0 with both empty, 0.3 with one filled, 0.6 when both are filled but differ
    /// and 1.0 on a match. The equality branch is reached only once both are known to be non-empty,
    /// so two empty strings never count as a match.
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
    /// Fixed values 1 and 2, the same numbers the help and legal-text commands switch on.
    /// </summary>
    [ObservableProperty] private int _numeroUm = 1;
    [ObservableProperty] private int _numeroDois = 2;

    /// <summary>
    /// Both start empty, so the indicators begin in their neutral gray, zero-progress state.
    /// </summary>
    [ObservableProperty] private string _senha = string.Empty;
    [ObservableProperty] private string _confirmarSenha = string.Empty;

    [ObservableProperty] public CriarUsuarioDTO _criarUsuarioDTO = new();
    [ObservableProperty] public CriarUsuarioFinancaDTO _criarUsuarioFinancaDTO = new();
    [ObservableProperty] public CriarEmpresaDTO _criarEmpresaDTO = new();

    [ObservableProperty] private bool _temImagemEmpresa;

    [ObservableProperty] private int _diasDeTrabalho;
    [ObservableProperty] private int _horasPorDia;
    [ObservableProperty] private int _numeroDeSemanas;
    /// <summary>
    /// decimal keeps the salary and the hourly value free of binary floating-point rounding.
    /// </summary>
    [ObservableProperty] private decimal _salarioMensal;
    [ObservableProperty] private int _totalDeHoras;
    [ObservableProperty] private bool _usaMargemLucro;
    [ObservableProperty] private decimal _valorPorHora;

    /// <summary>
    /// Lowercases the company and user emails in MapperModel.
    /// </summary>
    UtilitarioHelper helper = new();

    #region Comandos

    /// <summary>
    /// Shows the help for total hours (1) or for the hourly value (2), and any other number does
    /// nothing. The toolkit exposes this as DicaFormCommand.
    /// </summary>
    [RelayCommand]
    private async Task DicaFormAsync(int numero)
    {
        switch (numero)
        {
            case 1:
                    // The figures in this text are for reading only. The live calculation is in
                    // Atualizar.
                    await PopupService.ShowHelpAsync("Dica — Total de Horas", @"<div style=""font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;"">
    <div style=""background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;"">
        <h2 style=""margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;"">Total de Horas</h2>
        <p style=""margin: 0; font-size: 14px; color: #6B7280;"">Soma de todo o trabalho humano necessário para produzir suas receitas</p>
    </div>

    <div style=""background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;"">Fórmula</h3>
        <div style=""background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B; font-size: 13px;"">
            Total = (Horas/Dia × Dias/Semana × Semanas/Mês) × Pessoas
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Cenários Diferentes</h3>
        
        <div style=""margin-bottom: 16px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Trabalho Solo</h4>
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;"">
                <div>8 horas/dia × 6 dias/semana × 4 semanas × 1 pessoa</div>
                <div style=""color: #1A4F8B; font-weight: 600; margin-top: 4px;"">Resultado: 192 horas/mês</div>
            </div>
        </div>

        <div style=""margin-bottom: 16px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Família Trabalhando</h4>
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;"">
                <div>Você: 8h/dia × 6 dias = 48h/semana</div>
                <div>Cônjuge: 6h/dia × 4 dias = 24h/semana</div>
                <div>Filho(a): 4h/dia × 3 dias = 12h/semana</div>
                <div style=""color: #1A4F8B; font-weight: 600; margin-top: 4px;"">Total: 84h/semana × 4 = 336 horas/mês</div>
            </div>
        </div>

        <div style=""margin-bottom: 16px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Pequena Empresa</h4>
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;"">
                <div>Chef: 10h/dia × 6 dias = 60h/semana</div>
                <div>2 Auxiliares: 8h/dia × 5 dias × 2 = 80h/semana</div>
                <div>Atendente: 6h/dia × 6 dias = 36h/semana</div>
                <div style=""color: #1A4F8B; font-weight: 600; margin-top: 4px;"">Total: 176h/semana × 4 = 704 horas/mês</div>
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Por Que É Fundamental</h3>
        <div style=""background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE;"">
            <p style=""margin: 0 0 12px 0; font-size: 14px; font-weight: 600;"">Base para tudo: Este número será usado para calcular o custo real da sua mão de obra.</p>
            <div style=""font-size: 13px;"">
                <div style=""margin-bottom: 4px;"">1. <strong>Total de Horas</strong> (que você acabou de calcular)</div>
                <div style=""margin-bottom: 4px;"">2. <strong>Salário Total Mensal</strong> (próximo campo)</div>
                <div style=""margin-bottom: 4px;"">3. <strong>Valor por Hora</strong> = Salário ÷ Total de Horas</div>
                <div>4. <strong>Custo por Receita</strong> = Valor/Hora × Tempo de Preparo</div>
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Erros Comuns</h3>
        <div style=""display: grid; gap: 8px; font-size: 14px;"">
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">❌ Contar apenas horas ""produtivas"" - inclua limpeza, organização</div>
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">❌ Esquecer fins de semana - se trabalha, deve contar</div>
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">❌ Não considerar trabalho de gestão - administração também é trabalho</div>
        </div>
    </div>

    <div style=""background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;"">
        <h4 style=""color: #0C4A6E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Dica Prática</h4>
        <p style=""margin: 0; font-size: 13px; color: #0C4A6E;"">Registre uma semana típica: Segunda (9h) + Terça (8h) + Quarta (10h) + Quinta (8h) + Sexta (9h) + Sábado (6h) + Domingo (4h) = 54h/semana × 4 = 216h/mês</p>
    </div>
</div>",
            "Entendi",
            "Fechar");
                break;
            case 2:
                    await PopupService.ShowHelpAsync("Dica — Valor por Hora", @"<div style=""font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;"">
    <div style=""background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;"">
        <h2 style=""margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;"">Valor por Hora</h2>
        <p style=""margin: 0; font-size: 14px; color: #6B7280;"">Quanto custa cada hora de trabalho - determina se você tem lucro ou prejuízo</p>
    </div>

    <div style=""background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;"">Fórmula Base</h3>
        <div style=""background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B; font-size: 13px;"">
            Valor/Hora = (Salários + Encargos + Custos Fixos) ÷ Total de Horas
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">O Que Incluir</h3>
        
        <div style=""margin-bottom: 12px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;"">Salários e Remunerações</h4>
            <div style=""background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;"">
                Seu salário desejado + funcionários + 13º + férias
            </div>
        </div>

        <div style=""margin-bottom: 12px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;"">Encargos e Impostos</h4>
            <div style=""background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;"">
                INSS + FGTS + impostos sobre faturamento
            </div>
        </div>

        <div style=""margin-bottom: 12px;"">
            <h4 style=""color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;"">Custos Fixos</h4>
            <div style=""background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;"">
                Aluguel + energia + água + telefone + equipamentos
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Exemplo: Pequeno Negócio</h3>
        <div style=""background: #F9FAFB; padding: 16px; border-radius: 6px;"">
            <div style=""font-size: 13px; margin-bottom: 8px;"">
                <div style=""display: flex; justify-content: space-between; margin-bottom: 2px;"">
                    <span>Seu salário desejado</span>
                    <span>50.000 Kz</span>
                </div>
                <div style=""display: flex; justify-content: space-between; margin-bottom: 2px;"">
                    <span>Ajudante (cônjuge)</span>
                    <span>30.000 Kz</span>
                </div>
                <div style=""display: flex; justify-content: space-between; margin-bottom: 2px;"">
                    <span>13º + Férias</span>
                    <span>8.867 Kz</span>
                </div>
                <div style=""display: flex; justify-content: space-between; margin-bottom: 2px;"">
                    <span>Aluguel + contas</span>
                    <span>26.000 Kz</span>
                </div>
                <div style=""display: flex; justify-content: space-between; margin-bottom: 2px;"">
                    <span>Equipamentos + impostos</span>
                    <span>7.000 Kz</span>
                </div>
            </div>
            <div style=""border-top: 2px solid #1A4F8B; padding-top: 8px; margin-top: 8px;"">
                <div style=""display: flex; justify-content: space-between; font-weight: 600; margin-bottom: 4px;"">
                    <span>Total Mensal</span>
                    <span style=""color: #1A4F8B;"">121.867 Kz</span>
                </div>
                <div style=""display: flex; justify-content: space-between; font-weight: 600; margin-bottom: 4px;"">
                    <span>Horas Trabalhadas</span>
                    <span style=""color: #1A4F8B;"">280 horas</span>
                </div>
                <div style=""display: flex; justify-content: space-between; font-weight: 600; font-size: 14px;"">
                    <span>Valor por Hora</span>
                    <span style=""color: #1A4F8B;"">435 Kz/hora</span>
                </div>
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Aplicação Prática</h3>
        <div style=""background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE;"">
            <h4 style=""color: #1A4F8B; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Custo de um Bolo</h4>
            <div style=""font-size: 13px;"">
                <div>Tempo de preparo: 2h 30min = 2,5 horas</div>
                <div>Custo da mão de obra: 2,5 × 435 = 1.088 Kz</div>
                <div>Custo dos ingredientes: 800 Kz</div>
                <div style=""color: #1A4F8B; font-weight: 600; margin-top: 4px;"">Custo total: 1.888 Kz</div>
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Níveis de Negócio</h3>
        
        <div style=""display: grid; gap: 12px;"">
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #10B981;"">
                <div style=""font-weight: 600; color: #065F46; font-size: 13px;"">Iniciante (solo em casa)</div>
                <div style=""font-size: 12px; color: #047857;"">40.000 Kz/mês ÷ 200h = 200 Kz/hora</div>
            </div>
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #F59E0B;"">
                <div style=""font-weight: 600; color: #92400E; font-size: 13px;"">Intermediário (pequena equipe)</div>
                <div style=""font-size: 12px; color: #B45309;"">105.000 Kz/mês ÷ 320h = 328 Kz/hora</div>
            </div>
            <div style=""background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #1A4F8B;"">
                <div style=""font-weight: 600; color: #1A4F8B; font-size: 13px;"">Profissional (estabelecido)</div>
                <div style=""font-size: 12px; color: #1A4F8B;"">200.000 Kz/mês ÷ 500h = 400 Kz/hora</div>
            </div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Dicas Importantes</h3>
        <div style=""display: grid; gap: 8px; font-size: 14px;"">
            <div style=""padding: 8px; background: #F9FAFB; border-radius: 4px;"">Revise mensalmente - custos mudam</div>
            <div style=""padding: 8px; background: #F9FAFB; border-radius: 4px;"">Seja realista - não subestime custos</div>
            <div style=""padding: 8px; background: #F9FAFB; border-radius: 4px;"">Inclua reserva de emergência (10%)</div>
            <div style=""padding: 8px; background: #F9FAFB; border-radius: 4px;"">Compare com o mercado</div>
        </div>
    </div>

    <div style=""margin-bottom: 20px;"">
        <h3 style=""color: #B91C1C; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;"">Erros Fatais</h3>
        <div style=""display: grid; gap: 8px; font-size: 13px;"">
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">""Vou cobrar só ingredientes"" = Trabalho de graça!</div>
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">""Meu tempo não custa nada"" = Negócio insustentável!</div>
            <div style=""padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;"">""Vou cobrar barato para vender"" = Falência garantida!</div>
        </div>
    </div>

    <div style=""background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;"">
        <h4 style=""color: #0C4A6E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;"">Resultado Final</h4>
        <p style=""margin: 0; font-size: 14px; color: #0C4A6E;"">Com o valor por hora correto, você precifica adequadamente, garante lucro real e constrói um negócio sustentável.</p>
    </div>
</div>",
                "Entendi",
                "Fechar");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 1 opens the privacy policy and 2 the terms and conditions. Other numbers are ignored.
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

    /// <summary>
    /// Returns to the root page of the current navigation stack.
    /// </summary>
    [RelayCommand]
    private async Task GoToLoginPageAsync()
    {
        await Application.Current!.MainPage!.Navigation.PopToRootAsync();
    }

    /// <summary>
    /// The order matters: map the form into the DTOs, validate them, check the confirmation, then
    /// call the service. Each early return and the normal end clear IsLoading.
    /// </summary>
    [RelayCommand]
    private async Task CriarUsuarioAsync()
    {
        IsLoading = true;
        // Yields for 200 ms after the busy flag is set, before the synchronous mapping runs.
        await Task.Delay(200);
        // Mapping must come first because the validators read CriarUsuarioDTO and
        // CriarUsuarioFinancaDTO, not the bound fields.
        MapperModel();
        if (!await ValidateModel())
        {
            IsLoading = false;
            return;
        }

        // The confirmation is compared only after validation passes. Only Senha is copied into the
        // DTO, so the confirmation itself is not sent.
        if (Senha != ConfirmarSenha)
        {
            IsLoading = false;
            await PopupService.ShowErrorAsync("Validação Necessária", "A senha não foi confirmada", "OK");
            return;
        }

        CriarUsuarioDTO.EmpresaDTO = CriarEmpresaDTO;
        ResultDto<Guid> resultado = await _usuarioService.CriarUsuarioAsync(CriarUsuarioDTO);

        // On success the service message is shown and the page stack returns to its root. On
        // failure the form stays open with its values.
        if (resultado.IsSucesso)
        {
            await PopupService.ShowSuccessAsync("Sucesso", resultado.Mensagem, "OK");
            await Application.Current.MainPage.Navigation.PopToRootAsync();
        }
        else
        {
            await PopupService.ShowErrorAsync("Falha", resultado.Mensagem, "OK");
        }

        IsLoading = false;
    }

    #endregion
    /// <summary>
    /// Validates the user DTO first and stops at the first failing group, so at most one error
    /// popup appears. Returns true only when every checked group passes.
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
        // The finance data is checked only when the profit margin option is on. Otherwise its
        // values still travel in the DTO but go unvalidated.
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
    /// Copies the view model's state into the DTOs before validation and sending. Running it again
    /// overwrites the same fields, so each attempt starts from the current form.
    /// </summary>
    void MapperModel()
    {
        CriarUsuarioDTO.SenhaUsuario = Senha;
        CriarUsuarioDTO.EmpresaDTO = CriarEmpresaDTO;
        // Emails are lowercased before validation, so the validators and the service both see the
        // lowercased form.
        CriarEmpresaDTO.EmailEmpresa = helper.ConverterEmailEmMinuscula(CriarEmpresaDTO.EmailEmpresa);
        CriarUsuarioDTO.EmailUsuario = helper.ConverterEmailEmMinuscula(CriarUsuarioDTO.EmailUsuario);

        // The finance DTO is filled and attached to the user DTO even when UsaMargemLucro is
        // false.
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
    /// Recomputes the derived hours and hourly value from the four inputs. It only assigns
    /// TotalDeHoras and ValorPorHora, which have no change hooks here, so it never re-enters
    /// itself.
    /// </summary>
    private void Atualizar()
    {
        // Total monthly hours is the plain product of the three inputs. For example, 6 days × 8
        // hours × 4 weeks = 192, and a zero in any input gives 0.
        TotalDeHoras = DiasDeTrabalho * HorasPorDia * NumeroDeSemanas;

        // The zero check keeps the decimal division from throwing DivideByZeroException while any
        // input is still 0, and the hourly value then shows 0. Example: 50000 / 192 = 260.4166…,
        // left unrounded.
        ValorPorHora = TotalDeHoras > 0
            ? SalarioMensal / TotalDeHoras
            : 0;

    }

    /// <summary>
    /// The password indicators are computed properties with no backing field, so the generated
    /// setter raises nothing for them. These calls make bindings re-read the listed properties
    /// whenever the password changes.
    /// </summary>
    partial void OnSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }
    /// <summary>
    /// Both password fields feed every indicator, so the confirmation must raise the same
    /// notifications as Senha.
    /// </summary>
    partial void OnConfirmarSenhaChanged(string value)
    {
        OnPropertyChanged(nameof(PasswordMatchProgress));
        OnPropertyChanged(nameof(PasswordMatchColor));
        OnPropertyChanged(nameof(PasswordMessage));
        OnPropertyChanged(nameof(PasswordMessageColor));
    }
    /// <summary>
    /// Each input of the calculation recomputes the derived values when it changes, so they never
    /// lag behind the form. A new input to the formula needs the same hook.
    /// </summary>
    partial void OnDiasDeTrabalhoChanged(int value) => Atualizar();
    partial void OnHorasPorDiaChanged(int value) => Atualizar();
    partial void OnNumeroDeSemanasChanged(int value) => Atualizar();
    partial void OnSalarioMensalChanged(decimal value) => Atualizar();
}

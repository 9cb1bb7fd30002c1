/*
 * Drives the account flows end to end through the started app's pages and view models:
 * registration, login, licence expiry and serials, password recovery, profile edits, account
 * removal and the dashboard. Most tests register their own account through Conta, with an
 * eight-character tag from a new Guid. The tag keeps them apart in the one app, shell and database
 * that the collection shares. Ui shows pages in the window, waits for loads that are not awaited,
 * and answers popups, returning their texts for the asserts. Database rows are read or changed
 * directly through new contexts from the app's own factory.
 */
using DoceFinance.Pages.Account;
using DoceFinance.Pages.Dashboard;
using DoceFinance.Pages.Dashboard.Cliente;
using DoceFinance.Pages.Dashboard.Licenca;
using DoceFinance.Pages.ShellPages;
using DoceFinance.ViewHelpers;
using DoceFinance.ViewModel;
using DoceFinance.ViewModel.Autenticacao;
using DoceFinance.ViewModel.Licenca;
using DoceFinance.ViewModel.Login;
using DoceFinance.ViewModel.Usuario;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_Service.DTOs.Usuario;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace DoceFinance.Tests;

/// <summary>
/// The "App" collection gives every test here the same AppFixture, so they all work on one started
/// app and its database, and xUnit runs them one after another rather than in parallel.
/// </summary>
[Collection("App")]
public class AccountTests(AppFixture app)
{
    /// <summary>
    /// Each call makes a new context from the factory the app itself uses, and every caller
    /// disposes it, so a read sees the rows as stored rather than entities tracked by an earlier
    /// context.
    /// </summary>
    private DoceContext Db() => app.Get<IDbContextFactory<DoceContext>>().CreateDbContext();

    private Tb_Usuario Usuario(Conta conta)
    {
        using var db = Db();
        // Matches by user name and loads the company and finance rows with the user; Single throws
        // when no row matches, so a missing account fails the test here.
        return db.Usuarios.Include(u => u.Empresa).Include(u => u.UsuarioFinanca).Single(u => u.UserName == conta.Usuario);
    }


    /// <summary>The window as the start opens it: the login page in a NavigationPage.</summary>
    private async Task<LoginViewModel> AbrirLoginAsync()
    {
        var page = app.Get<MainPage>();
        await Ui.ShowAsync(app, new NavigationPage(page));
        // The view model is read from the page rather than the container, so the test works on the
        // instance the page binds to.
        return (LoginViewModel)page.BindingContext;
    }

    private async Task<LoginViewModel> LoginScreenAsync(Conta conta, string senha)
    {
        var login = await AbrirLoginAsync();
        // The company list loads without being awaited; waiting for its first entry makes sure
        // that load has run before the fields are filled.
        await Ui.UntilAsync(() => login.Empresas.Count > 0);
        login.NomeEmpresa = conta.Empresa;
        login.LoginDTO.UserOrEmail = conta.Usuario;
        login.LoginDTO.Password = senha;
        return login;
    }

    [Fact]
    public async Task CriarConta_StoresUserCompanyFinanceAndFreeLicence_AndReturnsToLogin()
    {
        var login = await AbrirLoginAsync();
        await login.NavigateToCreateAccountCommand.ExecuteAsync(null);
        var vm = Assert.IsType<UsuarioViewModel>(Assert.IsType<RegistrarPage>(Ui.CurrentPage).BindingContext);
        var tag = Guid.NewGuid().ToString("N")[..8];
        vm.CriarUsuarioDTO.Nome = "Joana Silva";
        vm.CriarUsuarioDTO.UserName = $"joana{tag}";
        vm.CriarUsuarioDTO.EmailUsuario = $"Joana{tag}@Example.com";
        vm.Senha = vm.ConfirmarSenha = "Segredo1";
        vm.CriarEmpresaDTO.NomeEmpresa = $"Bolos {tag}";
        vm.CriarEmpresaDTO.TelefoneEmpresa = "923456789";
        vm.CriarEmpresaDTO.EmailEmpresa = $"bolos{tag}@example.com";
        vm.UsaMargemLucro = true;
        vm.DiasDeTrabalho = 5;
        vm.HorasPorDia = 8;
        vm.NumeroDeSemanas = 4;
        vm.SalarioMensal = 1600;
        // The view model derives these values from the fields: 5 days × 8 hours × 4 weeks gives
        // 160 hours, and a salary of 1600 over 160 hours gives 10 per hour.
        Assert.Equal(160, vm.TotalDeHoras);
        Assert.Equal(10, vm.ValorPorHora);

        // Every popup the command shows is answered with its first button, and their texts come
        // back joined for the asserts to search.
        var texts = await Ui.RunAsync(() => vm.CriarUsuarioCommand.ExecuteAsync(null));

        Assert.Contains("Usuário criado com sucesso.", texts);
        var usuario = Usuario(new Conta($"joana{tag}", "", ""));
        // The address was typed with capitals and is expected back in lower case.
        Assert.Equal($"joana{tag}@example.com", usuario.EmailUsuario);
        Assert.Equal($"Bolos {tag}", usuario.Empresa.NomeEmpresa);
        Assert.Equal((160, 10m), (usuario.UsuarioFinanca.TotalDeHoras, usuario.UsuarioFinanca.ValorPorHora));
        using (var db = Db())
            Assert.Equal(Enum_TipoLicenca.Free, db.Licencas.Single(l => l.EmpresaID == usuario.EmpresaID).TipoLicenca);
        // Back on the login screen, which lists the new company (the first one stays preselected).
        var loginPage = Assert.IsType<MainPage>(Ui.CurrentPage);
        await Ui.UntilAsync(() => login.Empresas.Contains($"Bolos {tag}"));
        // The page now shown is bound to the same view model the test opened, so the list awaited
        // above is the one on screen.
        Assert.Same(login, loginPage.BindingContext);
        Assert.Equal(login.Empresas[0], login.NomeEmpresa);
    }

    [Fact]
    public async Task CriarConta_RefusesAnEmptyFieldOrAnUnconfirmedPassword_AndStoresNothing()
    {
        // The view model is used without its page; its popups are still read from the window's
        // modal stack by RunAsync.
        var vm = app.Get<UsuarioViewModel>();
        var tag = Guid.NewGuid().ToString("N")[..8];
        vm.CriarUsuarioDTO.UserName = $"vazio{tag}";
        vm.CriarUsuarioDTO.EmailUsuario = $"vazio{tag}@example.com";
        vm.Senha = vm.ConfirmarSenha = "Segredo1";
        vm.CriarEmpresaDTO.NomeEmpresa = $"Vazio {tag}";

        // Nome is still unset, so this first attempt is refused on the full-name field.
        var texts = await Ui.RunAsync(() => vm.CriarUsuarioCommand.ExecuteAsync(null));
        Assert.Contains("Nome Completo", texts);
        Assert.Contains("Campo obrigat", texts);

        // The company group: an empty name and an 8-digit phone are refused, and the form keeps them.
        vm.CriarUsuarioDTO.Nome = "Ana Vaz";
        (vm.CriarEmpresaDTO.NomeEmpresa, vm.CriarEmpresaDTO.TelefoneEmpresa, vm.CriarEmpresaDTO.EmailEmpresa) = ("", "91234567", $"loja{tag}@example.com");
        texts = await Ui.RunAsync(() => vm.CriarUsuarioCommand.ExecuteAsync(null));
        Assert.Contains("'Nome da Empresa' must be at least 3 characters", texts);
        // Nine digits is the minimum; the message reports the eight that were entered.
        Assert.Contains("'Número da Empresa' must be at least 9 characters. You entered 8", texts);
        Assert.Equal(("Ana Vaz", "", "91234567"), (vm.CriarUsuarioDTO.Nome, vm.CriarEmpresaDTO.NomeEmpresa, vm.CriarEmpresaDTO.TelefoneEmpresa));

        (vm.CriarEmpresaDTO.NomeEmpresa, vm.CriarEmpresaDTO.TelefoneEmpresa) = ($"Vazio {tag}", "912345678");
        // Every other field is now valid, so only the differing confirmation is left to refuse.
        vm.ConfirmarSenha = "Outra123";
        texts = await Ui.RunAsync(() => vm.CriarUsuarioCommand.ExecuteAsync(null));
        Assert.Contains("A senha não foi confirmada", texts);

        // None of the three refused attempts may store the user or the company, both looked up by
        // their tagged names.
        using var db = Db();
        Assert.False(db.Usuarios.Any(u => u.UserName == $"vazio{tag}"));
        Assert.False(db.Empresas.Any(e => e.NomeEmpresa == $"Vazio {tag}"));
    }

    [Fact]
    public void CriarConta_PasswordIndicatorsFollowBothFields()
    {
        var page = app.Get<RegistrarPage>();
        var vm = (UsuarioViewModel)page.BindingContext;
        var bar = page.GetVisualTreeDescendants().OfType<ProgressBar>().Single();
        // Mensagem searches the tree anew on each call, by the view model's current message and
        // the 12-point size, so Single fails if no label shows that text.
        Label Mensagem() => page.GetVisualTreeDescendants().OfType<Label>().Single(l => l.Text == vm.PasswordMessage && l.FontSize == 12);

        // As the asserts below trace it, the bar moves in steps: 0 with both fields empty, 0.3 red
        // with only the password, 0.6 orange when both differ, 1.0 green when they match.
        Assert.Equal(0, bar.Progress);
        vm.Senha = "abcd";
        Assert.Equal((0.3, Colors.Red), (bar.Progress, bar.ProgressColor));
        Assert.Equal(("As senhas não coincidem", Colors.Red), (Mensagem().Text, Mensagem().TextColor));
        vm.ConfirmarSenha = "abce";
        Assert.Equal((0.6, Colors.Orange), (bar.Progress, bar.ProgressColor));
        Assert.Equal(Colors.Orange, Mensagem().TextColor);
        vm.ConfirmarSenha = "abcd";
        Assert.Equal((1.0, Colors.Green), (bar.Progress, bar.ProgressColor));
        Assert.Equal(("As senhas coincidem", Colors.Green), (Mensagem().Text, Mensagem().TextColor));
    }

    [Fact]
    public async Task Login_WithTheRightAccount_CachesTheUser_AndOpensTheShellOnHome()
    {
        var conta = await Conta.RegistrarAsync(app);
        // The shell is one instance for the run; earlier tests leave it elsewhere, a start has it on HomePage.
        await app.Get<AppShell>().GoToAsync("//HomePage");

        var texts = await conta.LoginAsync(app);

        Assert.Contains("Seja bem-vindo(a) Maria", texts);
        Assert.Contains("Licença gratuita ativa até", texts);
        // The logged-in user is cached under the key "usuario".
        Assert.Equal(conta.Usuario, app.Get<CacheServiceHelper>().Get<DetalheUsuarioDTO>("usuario").UserName);
        var shell = Assert.IsType<AppShell>(Ui.MainPage);
        // The window's shell must be the very instance the container hands out, not a new one.
        Assert.Same(app.Get<AppShell>(), shell);
        // Reads the route of the shell's current item, then its section, then its content.
        Assert.Equal("HomePage", shell.CurrentItem.CurrentItem.CurrentItem.Route);
        Assert.IsType<HomePage>(Ui.CurrentPage);
    }

    [Fact]
    public async Task Login_RefusesMissingCompanyEmptyFieldWrongPasswordAndOtherCompany()
    {
        var conta = await Conta.RegistrarAsync(app);
        var outra = await Conta.RegistrarAsync(app);

        // Tentar runs the login command and returns the texts of every popup it showed.
        async Task<string> Tentar(LoginViewModel login) => await Ui.RunAsync(() => login.ExecutarLoginCommand.ExecuteAsync(null));

        // Each attempt gets a new login screen, so nothing typed in one carries into the next;
        // this first one clears the company to reach the missing-company check.
        var login = await LoginScreenAsync(conta, conta.Senha);
        login.NomeEmpresa = string.Empty;
        Assert.Contains("Selecione a empresa para continuar", await Tentar(login));
        Assert.Contains("Campo obrigat", await Tentar(await LoginScreenAsync(conta, string.Empty)));
        Assert.Contains("A senha informada não corresponde. Tente novamente", await Tentar(await LoginScreenAsync(conta, "Errada99")));
        // The copy made by with keeps the user and password but names the other account's company,
        // which must be refused by the company check.
        Assert.Contains("Este usuário não pertence a esta empresa", await Tentar(await LoginScreenAsync(conta with { Empresa = outra.Empresa }, conta.Senha)));

        // After four refusals the window still shows the login page inside its NavigationPage, not
        // the shell.
        Assert.IsType<MainPage>(Assert.IsType<NavigationPage>(Ui.MainPage).CurrentPage);
    }

    [Fact]
    public async Task Login_WithAnExpiredLicence_WarnsAndOpensTheLicenceForm()
    {
        var conta = await Conta.RegistrarAsync(app);
        // A new free licence runs for seven days (see LicencaLista), so a creation date eight days
        // back makes it expired as of yesterday.
        var empresaId = Usuario(conta).EmpresaID;
        using (var db = Db())
            await db.Licencas.Where(l => l.EmpresaID == empresaId)
                .ExecuteUpdateAsync(s => s.SetProperty(l => l.DataCriacao, DateTime.Today.AddDays(-8)));

        var texts = await conta.LoginAsync(app);

        Assert.Contains("expirada em", texts);
        // Ui.CurrentPage yields a NavigationPage here, whose own current page is the licence form.
        var form = Assert.IsType<NavigationPage>(Ui.CurrentPage);
        Assert.IsType<LicencaFormPage>(form.CurrentPage);
        Assert.IsNotType<AppShell>(Ui.MainPage);
    }

    [Fact]
    public async Task Licenca_SerialIsRefusedByTheRegistry_AndAnEmptySerialByTheValidator()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        var vm = app.Get<LicencaFormViewModel>();
        // The form loads the company name without being awaited; the wait makes the saves below
        // run for the logged-in company.
        await Ui.UntilAsync(() => vm.NomeEmpresa == conta.Empresa);

        // The value is non-empty, so the validator passes it and the refusal comes from the
        // registry check instead.
        vm.LicencaDTO.SerieLicenca = "A-7QX2-AB9C-K03Z";
        var texts = await Ui.RunAsync(() => vm.SalvarLicencaCommand.ExecuteAsync(null));
        Assert.Contains("Não foi possível validar esta licença", texts);

        vm.LicencaDTO.SerieLicenca = string.Empty;
        texts = await Ui.RunAsync(() => vm.SalvarLicencaCommand.ExecuteAsync(null));
        Assert.Contains("deve ser informado.", texts);

        using var db = Db();
        // Neither refused save may add a licence, so the company keeps only the free one from
        // registration.
        Assert.Single(db.Licencas.Where(l => l.NomeEmpresa == conta.Empresa));
    }

    [Fact]
    public async Task LicencaLista_ShowsTheCompanyLicences_AndTheirCounts()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        var vm = app.Get<LicencaListaViewModel>();

        // Called directly and awaited, so the counts below are final without polling.
        await vm.CarregarLicencasAsync();

        var licenca = Assert.Single(vm.DetalheLicencaDTOFiltrados);
        Assert.Equal(("Gratuita", true), (licenca.TipoLicenca, licenca.EstadoLicenca));
        // Expiry is seven days after today's creation; the remaining time may read 6 or 7 whole
        // days depending on when it is measured.
        Assert.Equal(DateTime.Today.AddDays(7), licenca.DataExpiracao);
        Assert.InRange(licenca.TempoRestante.Days, 6, 7);
        Assert.Equal((1, 1, 0), (vm.TotalItens, vm.LicencasAtivas, vm.LicencasExpiradas));

        // The state the login check writes on an expired licence; the list opened again shows it.
        using (var db = Db())
            await db.Licencas.Where(l => l.LicencaID == licenca.LicencaID)
                .ExecuteUpdateAsync(s => s.SetProperty(l => l.DataCriacao, DateTime.Today.AddDays(-8)).SetProperty(l => l.IsActive, false));
        vm = app.Get<LicencaListaViewModel>();
        await vm.CarregarLicencasAsync();

        Assert.Equal((1, 0, 1), (vm.TotalItens, vm.LicencasAtivas, vm.LicencasExpiradas));
        // Created eight days ago with a seven-day term, the licence expired yesterday, so its
        // remaining time is negative.
        Assert.True(Assert.Single(vm.DetalheLicencaDTOFiltrados).TempoRestante < TimeSpan.Zero);
    }

    private async Task<(VerificarCodigoPage Page, string Codigo)> EnviarCodigoAsync(Conta conta)
    {
        var login = await AbrirLoginAsync();
        // Execute is not awaited, so the page change is polled for.
        login.NavigateToRecoveryAccountAsyncCommand.Execute(null);
        await Ui.UntilAsync(() => Ui.CurrentPage is RecuperarContaPage);
        var vm = (RecuperarContaViewModel)Ui.CurrentPage.BindingContext;
        // This is the address Conta.RegistrarAsync gives every account, built from the user name.
        var email = $"{conta.Usuario}@example.com";
        vm.EmailUsuario = email;

        var texts = await Ui.RunAsync(() => vm.EnviarCodigoCommand.ExecuteAsync(null));

        Assert.Contains("E-mail enviado!", texts);
        // The code is the first six characters of the stored Codigo, upper-cased; the last e-mail
        // to this address must contain it.
        var codigo = Usuario(conta).Codigo.ToString()[..6].ToUpperInvariant();
        Assert.Contains(codigo, app.Smtp.Messages.Last(m => m.To.Contains(email)).Body);
        // Sending the code moves to the verification page inside a NavigationPage.
        var page = Assert.IsType<VerificarCodigoPage>(Assert.IsType<NavigationPage>(Ui.CurrentPage).CurrentPage);
        return (page, codigo);
    }

    [Fact]
    public async Task RecuperarConta_SendsTheCode_AndRefusesAnUnknownOrEmptyEmail()
    {
        var conta = await Conta.RegistrarAsync(app);
        await EnviarCodigoAsync(conta);

        // Taken from the container, not from the page; these refusals need only its command and
        // popups.
        var vm = app.Get<RecuperarContaViewModel>();
        vm.EmailUsuario = "ninguem@example.com";
        Assert.Contains("Não encontramos uma conta associada a este email", await Ui.RunAsync(() => vm.EnviarCodigoCommand.ExecuteAsync(null)));
        vm.EmailUsuario = string.Empty;
        Assert.Contains("O campo email precisa ser preenchido", await Ui.RunAsync(() => vm.EnviarCodigoCommand.ExecuteAsync(null)));
    }

    [Fact]
    public async Task VerificarCodigo_ChecksTheCode_ResendsIt_AndResetsThePassword()
    {
        var conta = await Conta.RegistrarAsync(app);
        // A wrong password is refused before any recovery, so the refusal of the old password at
        // the end can only come from the reset.
        Assert.Contains("A senha informada não corresponde", await conta.LoginAsync(app, "Esquecida1"));
        var (page, codigo) = await EnviarCodigoAsync(conta);
        var vm = (VerificarCodigoViewModel)page.BindingContext;
        // The six one-character entries take the code's characters in tree order.
        var digits = page.GetVisualTreeDescendants().OfType<Entry>().Where(e => e.MaxLength == 1).ToList();
        // The new-password field's parent serves as the section that stays hidden until the code
        // matches.
        var senhaSection = page.GetVisualTreeDescendants().OfType<Entry>().Single(e => e.Placeholder == "Nova senha").Parent as VisualElement;

        // Changes only the first character: Z, or Y when the code already starts with Z; a code
        // "A1B2C3" becomes "Z1B2C3".
        var errado = codigo[0] == 'Z' ? "Y" + codigo[1..] : "Z" + codigo[1..];
        // Filling the sixth entry starts the check with no button press, so the warning popup is
        // waited for.
        for (var i = 0; i < 6; i++) digits[i].Text = errado[i].ToString();
        var aviso = await Ui.PopupAsync();
        Assert.Contains("O código digitado não corresponde ao enviado", Ui.Texts(aviso!));
        // Tapping the popup's first button closes it, and the password section must stay hidden.
        await Ui.TapAsync(aviso!, aviso!.GetVisualTreeDescendants().OfType<Button>().First().Text);
        Assert.False(senhaSection!.IsVisible);

        // Correcting the first character completes the right code, which reveals the section.
        digits[0].Text = codigo[0].ToString();
        await Ui.UntilAsync(() => senhaSection.IsVisible);

        // Resending must add exactly one message to those the listener has received.
        var enviados = app.Smtp.Messages.Count;
        Assert.Contains("Email reenvido com sucesso!", await Ui.RunAsync(() => vm.ReenviarCodigoCommand.ExecuteAsync(null)));
        Assert.Equal(enviados + 1, app.Smtp.Messages.Count);

        vm.Senha = "NovaSenha9";
        vm.ConfirmarSenha = "NovaSenha8";
        // A mismatched confirmation is refused before any change.
        Assert.Contains("A senha não foi confirmada", await Ui.RunAsync(() => vm.RedefinirSenhaCommand.ExecuteAsync(null)));
        vm.ConfirmarSenha = "NovaSenha9";
        Assert.Equal(Colors.Green, page.GetVisualTreeDescendants().OfType<Label>().Single(l => l.Text == "As senhas coincidem").TextColor);
        Assert.Contains("Senha atualizada com sucesso.", await Ui.RunAsync(() => vm.RedefinirSenhaCommand.ExecuteAsync(null)));
        // A successful reset returns to the login page.
        Assert.IsType<MainPage>(Ui.CurrentPage);

        // The old password must now fail and the new one succeed.
        Assert.Contains("A senha informada não corresponde", await conta.LoginAsync(app));
        Assert.Contains("Dados aceitos com sucesso!", await conta.LoginAsync(app, "NovaSenha9"));
    }

    /// <summary>The page the shell's profile item creates (the shell keeps the one an earlier test's user opened).</summary>
    private async Task<(PerfilDetailPage Page, UsuarioPerfilViewModel Vm)> AbrirPerfilAsync(Conta conta)
    {
        // Shown in the window, so its popups close over it as they do in the app.
        var page = app.Get<PerfilDetailPage>();
        await Ui.ShowAsync(app, new NavigationPage(page));
        var vm = Assert.IsType<UsuarioPerfilViewModel>(page.BindingContext);
        // The wait needs both this account's user name and the end of loading, so the fields read
        // belong to this user and not to an earlier test's.
        await Ui.UntilAsync(() => vm.AtualizarUsuarioDTO.UserName == conta.Usuario && !vm.IsLoading);
        return (page, vm);
    }

    /// <summary>Pulls the page's RefreshView, which runs its command; returns the popups' texts.</summary>
    private static Task<string> PuxarAsync(Page page)
    {
        // Popups the reload shows are answered and their texts returned; an empty string means it
        // showed none.
        return Ui.RunAsync(() => Ui.PullToRefreshAsync(page));
    }

    [Fact]
    public async Task Perfil_ShowsTheUser_AndStoresChangesToUserCompanyAndFinance()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        var (page, vm) = await AbrirPerfilAsync(conta);
        Assert.StartsWith("Maria", vm.NomePerfil);
        Assert.Equal(conta.Empresa, vm.AtualizarEmpresaDTO.NomeEmpresa);
        // The finance values the account was registered with.
        Assert.Equal((5, 8, 4, 1600m), (vm.DiasDeTrabalho, vm.HorasPorDia, vm.NumeroDeSemanas, vm.SalarioMensal));

        vm.AtualizarUsuarioDTO.Nome = "Rita Sousa Lima";
        vm.AtualizarEmpresaDTO.NomeEmpresa = conta.Empresa + " Lda";
        vm.UsaMargemLucro = true;
        // With 5 hours a day the stored totals become 5 × 5 × 4 = 100 hours and 1600 / 100 = 16
        // per hour, as asserted below.
        vm.HorasPorDia = 5;
        Assert.Contains("Usuário atualizado com sucesso.", await Ui.RunAsync(() => vm.AtualizarUsuarioCommand.ExecuteAsync(null)));
        // The pull reloads the profile; an empty result means the reload showed no popup.
        Assert.Empty(await PuxarAsync(page));

        // NomePerfil keeps the first and last names only: "Rita Sousa Lima" shows as "Rita Lima".
        Assert.Equal(("Rita Lima", conta.Empresa + " Lda", 5), (vm.NomePerfil, vm.AtualizarEmpresaDTO.NomeEmpresa, vm.AtualizarUsuarioFinancaDTO.HorasPorDia));
        var usuario = Usuario(conta);
        Assert.Equal(("Rita Sousa Lima", conta.Empresa + " Lda"), (usuario.Nome, usuario.Empresa.NomeEmpresa));
        Assert.Equal((5, 100, 16m, true), (usuario.UsuarioFinanca.HorasPorDia, usuario.UsuarioFinanca.TotalDeHoras, usuario.UsuarioFinanca.ValorPorHora, usuario.UsuarioFinanca.UsaMargemLucro));

        // The company was renamed, so the login must name the new company; the greeting shows the
        // new first name.
        Assert.Contains("Seja bem-vindo(a) Rita", await (conta with { Empresa = conta.Empresa + " Lda" }).LoginAsync(app));
        (_, vm) = await AbrirPerfilAsync(conta);
        Assert.Equal((true, 5, 100), (vm.UsaMargemLucro, vm.HorasPorDia, vm.TotalDeHoras));
    }

    [Fact]
    public async Task Perfil_ApagarConta_OnlyWhenConfirmed_ThenBackToALoginThatRefusesTheUser()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        var (_, vm) = await AbrirPerfilAsync(conta);

        // Started without awaiting, so its confirmation popup can be answered while it runs.
        var apagar = vm.ApagarContaUsuarioCommand.ExecuteAsync(null);
        // Answering Não must leave the account in place.
        await Ui.AnswerAsync(apagar, "Não");
        await apagar;
        Assert.Equal(conta.Usuario, Usuario(conta).UserName);

        apagar = vm.ApagarContaUsuarioCommand.ExecuteAsync(null);
        await Ui.AnswerAsync(apagar, "Sim");
        // RunAsync awaits the already running command and answers the success popup that follows
        // the Sim answer.
        Assert.Contains("Sua conta foi excluída com sucesso", await Ui.RunAsync(() => apagar));

        using (var db = Db())
            Assert.False(db.Usuarios.Any(u => u.UserName == conta.Usuario));
        // Removal must leave a login page inside a NavigationPage in the window.
        var login = (LoginViewModel)Assert.IsType<MainPage>(Assert.IsType<NavigationPage>(Ui.MainPage).CurrentPage).BindingContext;
        await Ui.UntilAsync(() => login.Empresas.Count > 0);
        // The removed account's company must no longer be offered.
        Assert.DoesNotContain(conta.Empresa, login.Empresas);
        login.LoginDTO.UserOrEmail = conta.Usuario;
        login.LoginDTO.Password = conta.Senha;
        Assert.Contains("Usuário não encontrado", await Ui.RunAsync(() => login.ExecutarLoginCommand.ExecuteAsync(null)));
    }

    [Fact]
    public async Task Dashboard_ShowsTheUserAndTheCompanyTotals_ReloadsAndOpensTheNamedList()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        var empresaId = Usuario(conta).EmpresaID;
        // The company's own rows, written as the client, recipe and product forms store them.
        using (var db = Db())
        {
            // The product is tied to the company only through its recipe; it has no company ID of
            // its own.
            var receita = new Tb_Receita { ReceitaID = Guid.NewGuid(), EmpresaID = empresaId, NomeReceita = "Bolo de cenoura", IsActive = true };
            db.AddRange(receita,
                new Tb_Produtos { ProdutoID = Guid.NewGuid(), ReceitaID = receita.ReceitaID, NomeProduto = "Bolo de cenoura inteiro", ValorTotalProduto = 30, ValorPorFatia = 3, IsActive = true },
                new Tb_Clientes { ClienteID = Guid.NewGuid(), EmpresaID = empresaId, NomeCliente = "Carla", IsActive = true },
                new Tb_Clientes { ClienteID = Guid.NewGuid(), EmpresaID = empresaId, NomeCliente = "Pedro", IsActive = true });
            await db.SaveChangesAsync();
        }
        // The shell keeps its pages: shown again, the home page loads the logged-in company's data.
        await Shell.Current.GoToAsync("//ClienteListaPage");
        await Shell.Current.GoToAsync("//HomePage");
        var page = Assert.IsType<HomePage>(Ui.CurrentPage);
        var vm = (DashboardViewModel)page.BindingContext;
        // Wait for all three cards and the end of loading before reading any value.
        await Ui.UntilAsync(() => vm.DashBoard.Count == 3 && !vm.IsLoading);

        Assert.Equal("Maria", vm.NomeUsuario);
        // Cards come in this order, with totals from the rows added above: two clients, one
        // product, one recipe.
        Assert.Equal([("Clientes", 2), ("Produtos", 1), ("Receitas", 1)], vm.DashBoard.Select(c => (c.NomeCard, c.Total)));
        Assert.Equal("Bolo de cenoura inteiro", Assert.Single(vm.Produtos).NomeProduto);

        using (var db = Db())
        {
            // A third client written straight to the database shows only after the pull reloads.
            db.Add(new Tb_Clientes { ClienteID = Guid.NewGuid(), EmpresaID = empresaId, NomeCliente = "Rui", IsActive = true });
            await db.SaveChangesAsync();
        }
        Assert.Empty(await PuxarAsync(page));
        Assert.Equal(3, vm.DashBoard.Single(c => c.NomeCard == "Clientes").Total);
        // The product list still has one entry after the reload, so reloading does not add
        // duplicates.
        Assert.Single(vm.Produtos);

        // The first card's route leads to the client list through the shell, with no popup
        // expected.
        Assert.Empty(await Ui.RunAsync(() => vm.NavegarCommand.ExecuteAsync(vm.DashBoard[0].RotaUrl)));
        Assert.Equal("//ClienteListaPage", Shell.Current.CurrentState.Location.OriginalString);
        Assert.IsType<ClienteListaPage>(Ui.CurrentPage);
    }
}

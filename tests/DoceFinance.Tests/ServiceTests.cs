/*
 * Exercises the user, login, licence and e-mail services directly against the app's database and
 * its test SMTP server. Each test registers its own account through Conta and reads rows back
 * through a new context from the registered factory. Every login attempt first puts the login
 * screen in the window. The assertions pin the exact Portuguese messages the services return, so
 * any change to that wording fails these tests.
 */
using DoceFinance_Domain.ModelEnums;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.DTOs.Login;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace DoceFinance.Tests;

[Collection("App")]
public class ServiceTests(AppFixture app)
{
    /// <summary>
    /// Each call creates a new context that the caller must dispose, so reads see what was saved
    /// rather than entities a longer-lived context already tracks.
    /// </summary>
    private DoceContext Db() => app.Get<IDbContextFactory<DoceContext>>().CreateDbContext();

    private Guid EmpresaId(string nome)
    {
        using var db = Db();
        // Single throws if no company, or more than one, has this name.
        return db.Empresas.Single(e => e.NomeEmpresa == nome).EmpresaID;
    }

    /// <summary>Logs in through the service with the login screen in the window, as the app does.</summary>
    private async Task<(DoceFinance_Service.DTOs.Partilhados.ResultDto<DoceFinance_Service.DTOs.Usuario.DetalheUsuarioDTO>, bool)> LogarAsync(string user, string senha, Guid empresa)
    {
        await Ui.ShowAsync(app, new NavigationPage(app.Get<MainPage>()));
        return await app.Get<ILoginService>().LogarAsync(new LoginDTO { UserOrEmail = user, Password = senha, CompanyID = empresa });
    }

    [Fact]
    public async Task CriarUsuario_StoresUserCompanyFinanceAndFreeLicence()
    {
        var conta = await Conta.RegistrarAsync(app);

        using var db = Db();
        var usuario = db.Usuarios.Include(u => u.Empresa).Include(u => u.UsuarioFinanca).Single(u => u.UserName == conta.Usuario);
        Assert.Equal(conta.Empresa, usuario.Empresa.NomeEmpresa);
        // A new user's finance row starts with a monthly salary of 1600.
        Assert.Equal(1600, usuario.UsuarioFinanca.SalarioMensal);
        // The password is stored as a BCrypt hash, which is checked here against the plain text.
        Assert.True(BCrypt.Net.BCrypt.Verify(conta.Senha, usuario.SenhaUsuario));
        // Registration creates exactly one licence for the company, of the Free type and active.
        var licenca = Assert.Single(db.Licencas.Where(l => l.EmpresaID == usuario.EmpresaID));
        Assert.Equal(Enum_TipoLicenca.Free, licenca.TipoLicenca);
        Assert.True(licenca.IsActive);
    }

    [Fact]
    public async Task CriarUsuario_RefusesATakenUserName()
    {
        var conta = await Conta.RegistrarAsync(app);
        // Only the user name repeats; the e-mail and company are new, yet the service refuses with
        // its message about name or e-mail.
        var result = await app.Get<IUsuarioService>().CriarUsuarioAsync(new() { Nome = "Outra", UserName = conta.Usuario, SenhaUsuario = "x", EmailUsuario = "outra@example.com", EmpresaDTO = new() { NomeEmpresa = "Outra" } });
        Assert.False(result.IsSucesso);
        Assert.Equal("Já existe um utilizador registado com este nome de utilizador ou email.", result.Mensagem);
    }

    [Fact]
    public async Task Logar_AcceptsTheUser_AndTellsTheFreeLicenceIsActive()
    {
        var conta = await Conta.RegistrarAsync(app);

        var (result, licencaRecusada) = await LogarAsync(conta.Usuario, conta.Senha, EmpresaId(conta.Empresa));

        Assert.True(result.IsSucesso, result.Mensagem);
        // The second value is false because the Free licence is active.
        Assert.False(licencaRecusada);
        Assert.Equal(conta.Usuario, result.Data.UserName);
        // The greeting carries the registered user's name, here Maria, and the message also
        // reports the free licence.
        Assert.Contains("Seja bem-vindo(a) Maria", result.Mensagem);
        Assert.Contains("Licença gratuita ativa até", result.Mensagem);
    }

    [Fact]
    public async Task Logar_RefusesAWrongPassword_AUserOfAnotherCompany_AndADeactivatedUser()
    {
        var conta = await Conta.RegistrarAsync(app);
        var outra = await Conta.RegistrarAsync(app);

        // Each refusal has its own message: first a wrong password, then the right credentials
        // against another account's company.
        var (senhaErrada, _) = await LogarAsync(conta.Usuario, "Errada123!", EmpresaId(conta.Empresa));
        Assert.False(senhaErrada.IsSucesso);
        Assert.Equal("A senha informada não corresponde. Tente novamente", senhaErrada.Mensagem);

        var (outraEmpresa, _) = await LogarAsync(conta.Usuario, conta.Senha, EmpresaId(outra.Empresa));
        Assert.False(outraEmpresa.IsSucesso);
        Assert.Equal("Este usuário não pertence a esta empresa", outraEmpresa.Mensagem);

        // A deactivated user is not found, even with the right password.
        using (var db = Db())
        {
            // The user is deactivated directly in the database, without going through the service.
            db.Usuarios.Single(u => u.UserName == conta.Usuario).IsActive = false;
            db.SaveChanges();
        }
        var (desativado, _) = await LogarAsync(conta.Usuario, conta.Senha, EmpresaId(conta.Empresa));
        Assert.False(desativado.IsSucesso);
        Assert.Equal("Usuário não encontrado", desativado.Mensagem);
    }

    [Fact]
    public async Task SalvarLicenca_WithAWellFormedSerial_IsRefusedByTheRegistry()
    {
        var conta = await Conta.RegistrarAsync(app);
        var service = app.Get<ILicencaService>();

        // The M-prefixed serial gets past type identification and fails at validation, while the
        // X-prefixed one fails at identifying the type.
        var result = await service.SalvarAsync(new CriarLicencaDTO { EmpresaID = EmpresaId(conta.Empresa), NomeEmpresa = conta.Empresa, SerieLicenca = "M-AB12-CD34-EF56" });
        Assert.False(result.IsSucesso);
        Assert.Equal("Não foi possível validar esta licença. Por favor, solicite uma nova ou entre em contato com o suporte.", result.Mensagem);

        result = await service.SalvarAsync(new CriarLicencaDTO { EmpresaID = EmpresaId(conta.Empresa), NomeEmpresa = conta.Empresa, SerieLicenca = "X-AB12-CD34-EF56" });
        Assert.Equal("Não foi possível identificar o tipo da licença. Verifique se o código foi digitado corretamente.", result.Mensagem);

        using var db = Db();
        // Neither refused serial added a licence; the company still has only the one created at
        // registration.
        Assert.Single(db.Licencas.Where(l => l.NomeEmpresa == conta.Empresa));
    }

    [Fact]
    public async Task RecuperarAcesso_SendsTheCodeToTheSmtpServerOfTheSetting()
    {
        // A unique address lets the test pick its message out of everything the shared SMTP server
        // has received.
        var email = $"rec{Guid.NewGuid():N}@example.com";

        // EmailHelper is created directly rather than from the container, and the message still
        // has to reach the fixture's SMTP server.
        var result = await new EmailHelper().RecuperarAcessoAsync("Maria", "482913", email);

        Assert.True(result.IsSucesso, result.Mensagem);
        var message = app.Smtp.Messages.Single(m => m.To.Contains(email));
        // The body carries the code and greets the given name.
        Assert.Contains("482913", message.Body);
        Assert.Contains("Olá, Maria", message.Body);
    }
}

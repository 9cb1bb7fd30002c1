/*
 * Drives the catalogue, client and expense screens end to end on the shared app of the "App"
 * collection. Each test registers a new account and logs in, so its company starts with no
 * records, then creates, lists, filters, edits, opens and removes one record through shell routes
 * and the view models bound to the pages shown. The private helpers wrap Ui: AbrirAsync runs a
 * navigation and checks the type of the page on top and of its BindingContext, ExecutarAsync and
 * RemoverAsync answer popups so that commands waiting on them can finish, and AbrirSemDadosAsync
 * waits a fixed time where an empty result leaves nothing to poll for.
 */
using DoceFinance.Pages.Dashboard.Catalogo;
using DoceFinance.Pages.Dashboard.Cliente;
using DoceFinance.Pages.Dashboard.Despesa;
using DoceFinance.ViewModel.Catalogo;
using DoceFinance.ViewModel.Cliente;
using DoceFinance.ViewModel.Despesas;
using DoceFinance_Service.IService;
using Xunit;

namespace DoceFinance.Tests;

/// <summary>
/// Catálogos, Clientes and Despesas as a logged-in user works them: through AppShell's routes and
/// the pages' own view models, on the real database.
/// </summary>
[Collection("App")]
public class CatalogueClientExpenseTests(AppFixture app)
{
    [Fact]
    public async Task Catalogo_CreateListFilterEditDetailAndRemove()
    {
        // A new tag gives a new company, so the single catalogue created below is the only one its
        // list can show.
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);
        // The absolute route replaces the shell's current item; this view model is kept for the
        // whole test and read again after each return with "..".
        var lista = await AbrirAsync<CatalogoListaPage, CatalogoListaViewModel>("//CatalogoListaPage");
        // The page loads its list each time it appears; the reload waits for that load to end.
        async Task Recarregar()
        {
            await Ui.UntilAsync(() => !lista.Loading);
            await PuxarParaAtualizarAsync();
        }

        // Create: an empty name shows the validator's message and stores nothing.
        var form = await AbrirAsync<CatalogoFormPage, CatalogoFormViewModel>(() => lista.NavegarParaCriarCatalogoCommand.ExecuteAsync(null));
        // ExecutarAsync joins the texts of every popup the save showed, so the message only has to
        // appear in one of them.
        Assert.Contains("O nome do catálogo é obrigatório.", await ExecutarAsync(() => form.SalvarCatalogoCommand.ExecuteAsync(null)));
        form.CriarCatalogo.NomeCatalogo = "Bolos";
        form.CriarCatalogo.DescricaoCatalogo = "Bolos de aniversário";
        // A successful save also shows a popup; tapping its first button lets the command's task
        // complete.
        Assert.Contains("Item criado com sucesso", await ExecutarAsync(() => form.SalvarCatalogoCommand.ExecuteAsync(null)));
        // Popping the form shows the list again, which starts a new load as it appears.
        await VoltarAsync();

        // List, filter, clear.
        await Recarregar();
        // Single checks the count and returns the item; its CatalogoReceitaID is reused for edit,
        // detail and the other company's lookup.
        var bolos = Assert.Single(lista.DetalheCatalogosFiltrados);
        Assert.Equal(1, lista.TotalItens);
        lista.TextoFiltro = "tartes";
        Assert.Empty(lista.DetalheCatalogosFiltrados);
        // "ANIVERS" only occurs in the description, in other case, so the filter must search
        // descriptions without regard to case.
        lista.TextoFiltro = "ANIVERS";
        Assert.Single(lista.DetalheCatalogosFiltrados);
        // A filter that matches nothing is set first, so the clear must bring the item back rather
        // than leave the list as it was.
        lista.TextoFiltro = "tartes";
        lista.LimparFiltroCommand.Execute(null);
        Assert.Single(lista.DetalheCatalogosFiltrados);

        // Edit.
        form = await AbrirAsync<CatalogoFormPage, CatalogoFormViewModel>(() => lista.NavegarParaEditarCatalogoCommand.ExecuteAsync(bolos.CatalogoReceitaID));
        // The form fills itself from the stored record without being awaited, so the test polls
        // for the stored name.
        await Ui.UntilAsync(() => form.CriarCatalogo.NomeCatalogo == "Bolos");
        form.CriarCatalogo.NomeCatalogo = "";
        Assert.Contains("O nome do catálogo é obrigatório.", await ExecutarAsync(() => form.SalvarCatalogoCommand.ExecuteAsync(null)));
        // Reads the record straight from the service to show that the rejected save left "Bolos"
        // stored.
        Assert.Equal("Bolos", (await app.Get<ICatalogoReceitaService>().PegarAsync(bolos.CatalogoReceitaID)).Data.NomeCatalogo);
        form.CriarCatalogo.NomeCatalogo = "Bolos de festa";
        Assert.Contains("Item atualizado com sucesso", await ExecutarAsync(() => form.SalvarCatalogoCommand.ExecuteAsync(null)));
        await VoltarAsync();
        await Recarregar();
        // Only the name was changed; the description written at creation is looked for again on
        // the detail page.
        Assert.Equal("Bolos de festa", Assert.Single(lista.DetalheCatalogosFiltrados).NomeCatalogo);

        // Detail, then remove: declined leaves it, confirmed takes it out of the list.
        var detalhe = await AbrirAsync<CatalogoDetailsPage, CatalogoDetalheViewModel>(() => lista.NavegarParaDetalheCatalogoCommand.ExecuteAsync(bolos.CatalogoReceitaID));
        await Ui.UntilAsync(() => detalhe.DetalheCatalogo.NomeCatalogo == "Bolos de festa");
        // Ui.Texts gathers the label texts and web view HTML of the page on top.
        Assert.Contains("Bolos de aniversário", Ui.Texts(Ui.CurrentPage));
        // "Não" declines the confirmation; the record must still be listed after the reload below.
        await RemoverAsync(() => detalhe.DesabilitarCatalogoCommand.ExecuteAsync(null), "Não");
        await VoltarAsync();
        await Recarregar();
        Assert.Single(lista.DetalheCatalogosFiltrados);
        detalhe = await AbrirAsync<CatalogoDetailsPage, CatalogoDetalheViewModel>(() => lista.NavegarParaDetalheCatalogoCommand.ExecuteAsync(bolos.CatalogoReceitaID));
        // "Sim" confirms; the detail page is expected to go back to the list by itself, so no
        // VoltarAsync follows.
        await RemoverAsync(() => detalhe.DesabilitarCatalogoCommand.ExecuteAsync(null), "Sim");
        Assert.IsType<CatalogoListaPage>(Ui.CurrentPage);
        await Recarregar();
        Assert.Empty(lista.DetalheCatalogosFiltrados);
        Assert.Equal(0, lista.TotalItens);

        // Another company neither reads this catalogue nor opens it for editing: its form stays
        // in create mode.
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);
        // The id from the first company is looked up under the second login and must fail.
        Assert.False((await app.Get<ICatalogoReceitaService>().PegarAsync(bolos.CatalogoReceitaID)).IsSucesso);
        // The list is made the shell's root again so that the relative form route below is pushed
        // on top of it.
        await Shell.Current.GoToAsync("//CatalogoListaPage");
        form = await AbrirSemDadosAsync<CatalogoFormPage, CatalogoFormViewModel>($"CatalogoFormPage?id={bolos.CatalogoReceitaID}");
        // The null-coalescing lets the test accept either a null or an empty name, both of which
        // mean create mode.
        Assert.Equal("", form.CriarCatalogo.NomeCatalogo ?? "");
    }

    [Fact]
    public async Task Cliente_CreateListFilterEditDetailAndDisable()
    {
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);
        var lista = await AbrirAsync<ClienteListaPage, ClienteListaViewModel>("//ClienteListaPage");
        // Waiting here keeps the list's first load from running beside the create form's popups.
        await Ui.UntilAsync(() => !lista.Loading); // the load its appearing starts

        // Create: missing required fields show the validator's messages and store nothing.
        var form = await AbrirAsync<ClienteFormPage, ClienteFormViewModel>(() => lista.NavegarParaCriarClienteCommand.ExecuteAsync(null));
        // Both messages come from one save, so this save fails on two fields at once.
        var texts = await ExecutarAsync(() => form.SalvarClienteCommand.ExecuteAsync(null));
        Assert.Contains("O nome do cliente é obrigatório.", texts);
        Assert.Contains("A classificação do cliente é obrigatória.", texts);
        // Order is part of the check: index 1 is used below and must be "Fiel".
        Assert.Equal(["Novo", "Fiel", "VIP", "Inativo"], form.ListaClassificacaoCliente);
        form.CriarCliente.NomeCliente = "Ana Sousa";
        form.CriarCliente.TelefoneCliente = "912345678";
        form.CriarCliente.MoradaCliente = "Rua das Flores 10, Porto";
        form.CriarCliente.DataDeNascimento = new DateTime(1990, 5, 20);
        // Set by index so that reading "Fiel" back after the edit load proves the stored
        // classification.
        form.CriarCliente.ClassificacaoCliente = form.ListaClassificacaoCliente[1];
        Assert.Contains("Cliente criado com sucesso.", await ExecutarAsync(() => form.SalvarClienteCommand.ExecuteAsync(null)));
        await VoltarAsync();

        // Back on the list, which reloads as it appears: list, filter (by name or phone), clear.
        await Ui.UntilAsync(() => lista.DetalheClienteFiltrados.Count == 1);
        var ana = Assert.Single(lista.DetalheClienteFiltrados);
        Assert.Equal(1, lista.TotalItens);
        lista.TextoFiltro = "rui";
        Assert.Empty(lista.DetalheClienteFiltrados);
        // "912" matches only the phone, while "rui" matches neither name nor phone.
        lista.TextoFiltro = "912";
        Assert.Single(lista.DetalheClienteFiltrados);
        lista.TextoFiltro = "rui";
        lista.LimparFiltroCommand.Execute(null);
        Assert.Single(lista.DetalheClienteFiltrados);

        // Edit.
        form = await AbrirAsync<ClienteFormPage, ClienteFormViewModel>(() => lista.NavegarParaEditarClienteCommand.ExecuteAsync(ana.ClienteID));
        await Ui.UntilAsync(() => form.CriarCliente.NomeCliente == "Ana Sousa");
        Assert.Equal("Fiel", form.CriarCliente.ClassificacaoCliente);
        form.CriarCliente.MoradaCliente = "Rua Nova 5, Braga";
        form.CriarCliente.ClassificacaoCliente = "VIP";
        Assert.Contains("Cliente atualizado com sucesso.", await ExecutarAsync(() => form.SalvarClienteCommand.ExecuteAsync(null)));
        await VoltarAsync();
        // SingleOrDefault yields null while the reloading list is empty, so the poll only ends
        // once the edited client is listed with "VIP".
        await Ui.UntilAsync(() => lista.DetalheClienteFiltrados.SingleOrDefault()?.ClassificacaoCliente == "VIP");

        // Detail, then disable: declined leaves it, confirmed takes it out of the list.
        var detalhe = await AbrirAsync<ClienteDetailPage, ClienteDetalheViewModel>(() => lista.NavegarParaDetalheClienteCommand.ExecuteAsync(ana.ClienteID));
        await Ui.UntilAsync(() => detalhe.DetalheCliente.NomeCliente == "Ana Sousa");
        var detalheTexts = Ui.Texts(Ui.CurrentPage);
        // The detail labels carry a prefix, so each check looks for prefix and value together in
        // the joined texts.
        Assert.Contains("Morada: Rua Nova 5, Braga", detalheTexts);
        Assert.Contains("Classificação: VIP", detalheTexts);
        Assert.Contains("Telefone: 912345678", detalheTexts);
        await RemoverAsync(() => detalhe.DesabilitarClienteCommand.ExecuteAsync(null), "Não");
        await VoltarAsync();
        await PuxarParaAtualizarAsync();
        Assert.Single(lista.DetalheClienteFiltrados);
        detalhe = await AbrirAsync<ClienteDetailPage, ClienteDetalheViewModel>(() => lista.NavegarParaDetalheClienteCommand.ExecuteAsync(ana.ClienteID));
        await RemoverAsync(() => detalhe.DesabilitarClienteCommand.ExecuteAsync(null), "Sim");
        Assert.IsType<ClienteListaPage>(Ui.CurrentPage);
        // Polled because the list reloads as it appears after the detail closes itself.
        await Ui.UntilAsync(() => lista.DetalheClienteFiltrados.Count == 0);
        Assert.Equal(0, lista.TotalItens);
    }

    [Fact]
    public async Task Despesa_CreateListTotalsFilterEditDetailAndRemove()
    {
        await (await Conta.RegistrarAsync(app)).LoginAsync(app);
        var lista = await AbrirAsync<DespesasListaPage, DespesaListaViewModel>("//DespesasListaPage");
        await Ui.UntilAsync(() => !lista.Loading); // the load its appearing starts

        // Create a fixed expense; the form is cleared after it.
        var form = await AbrirAsync<DespesasFormPage, DespesaFormViewModel>(() => lista.NavegarParaCriarDespesaCommand.ExecuteAsync(null));
        form.CriarDespesa.NomeDespesa = "Renda";
        form.CriarDespesa.ValorDespesa = 400m;
        // A fixed expense counts in TotalDespesasFixa; the edit below moves it to the variable
        // total.
        form.CriarDespesa.IsDespesaFixa = true;
        form.CriarDespesa.DescricaoDespesa = "Renda da loja";
        Assert.Contains("Item criado com sucesso", await ExecutarAsync(() => form.SalvarDespesaCommand.ExecuteAsync(null)));
        // A null name shows that the form cleared itself after the save.
        Assert.Null(form.CriarDespesa.NomeDespesa);
        await VoltarAsync();

        // List with its totals, filter, clear.
        await PuxarParaAtualizarAsync();
        var renda = Assert.Single(lista.DetalheDespesasFiltrados);
        Assert.Equal(1, lista.TotalItens);
        // Compared as a tuple: 400 fixed, nothing variable.
        Assert.Equal((400m, 0m), (lista.TotalDespesasFixa, lista.TotalDespesaVariavel));
        lista.TextoFiltro = "luz";
        Assert.Empty(lista.DetalheDespesasFiltrados);
        lista.TextoFiltro = "LOJA";
        Assert.Single(lista.DetalheDespesasFiltrados);
        lista.TextoFiltro = "luz";
        lista.LimparFiltroCommand.Execute(null);
        Assert.Single(lista.DetalheDespesasFiltrados);

        // Edit: the rent becomes variable and dearer.
        form = await AbrirAsync<DespesasFormPage, DespesaFormViewModel>(() => lista.NavegarParaEditarDespesaCommand.ExecuteAsync(renda.DespesaID));
        await Ui.UntilAsync(() => form.CriarDespesa.NomeDespesa == "Renda");
        form.CriarDespesa.ValorDespesa = 450m;
        // Value and kind change together, so the totals become 0 fixed and 450 variable, not 400
        // plus 450.
        form.CriarDespesa.IsDespesaFixa = false;
        Assert.Contains("Item atualizado com sucesso", await ExecutarAsync(() => form.SalvarDespesaCommand.ExecuteAsync(null)));
        await VoltarAsync();
        await PuxarParaAtualizarAsync();
        Assert.Equal((0m, 450m), (lista.TotalDespesasFixa, lista.TotalDespesaVariavel));

        // Detail, then remove: declined leaves it, confirmed takes it out of the list.
        var detalhe = await AbrirAsync<DespesasDetailsPage, DespesaDetalheViewModel>(() => lista.NavegarParaDetalheDespesaCommand.ExecuteAsync(renda.DespesaID));
        await Ui.UntilAsync(() => detalhe.DetalheDespesa.NomeDespesa == "Renda");
        var detalheTexts = Ui.Texts(Ui.CurrentPage);
        // "Variável" comes from IsDespesaFixa being false after the edit.
        Assert.Contains("Tipo: Variável", detalheTexts);
        Assert.Contains("Renda da loja", detalheTexts);
        Assert.Equal(450m, detalhe.DetalheDespesa.ValorDespesa);
        await RemoverAsync(() => detalhe.DesabilitarDespesaCommand.ExecuteAsync(null), "Não");
        await VoltarAsync();
        await PuxarParaAtualizarAsync();
        Assert.Single(lista.DetalheDespesasFiltrados);
        detalhe = await AbrirAsync<DespesasDetailsPage, DespesaDetalheViewModel>(() => lista.NavegarParaDetalheDespesaCommand.ExecuteAsync(renda.DespesaID));
        await RemoverAsync(() => detalhe.DesabilitarDespesaCommand.ExecuteAsync(null), "Sim");
        Assert.IsType<DespesasListaPage>(Ui.CurrentPage);
        await PuxarParaAtualizarAsync();
        Assert.Empty(lista.DetalheDespesasFiltrados);
        // After the removal the count and both totals all fall to zero.
        Assert.Equal((0, 0m, 0m), (lista.TotalItens, lista.TotalDespesasFixa, lista.TotalDespesaVariavel));

        // The removed expense opens neither its detail nor its form: both stay empty.
        detalhe = await AbrirSemDadosAsync<DespesasDetailsPage, DespesaDetalheViewModel>($"DespesasDetailsPage?id={renda.DespesaID}");
        // A lookup that found nothing leaves the detail's name null.
        Assert.Null(detalhe.DetalheDespesa.NomeDespesa);
        // Returns to the list so that the form is pushed on it, as for the detail.
        await VoltarAsync();
        form = await AbrirSemDadosAsync<DespesasFormPage, DespesaFormViewModel>($"DespesasFormPage?id={renda.DespesaID}");
        Assert.Null(form.CriarDespesa.NomeDespesa);
    }

    /// <summary>Runs a command, answering its popups; returns their texts as shown.</summary>
    static Task<string> ExecutarAsync(Func<Task> comando) => Ui.RunAsync(comando);

    /// <summary>Goes to a shell route; returns the view model of the page it shows.</summary>
    static Task<TViewModel> AbrirAsync<TPage, TViewModel>(string route) where TPage : Page =>
        AbrirAsync<TPage, TViewModel>(() => Shell.Current.GoToAsync(route));

    /// <summary>Runs a navigation job; returns the view model of the page it shows.</summary>
    static async Task<TViewModel> AbrirAsync<TPage, TViewModel>(Func<Task> navegar) where TPage : Page
    {
        // Awaiting the navigation puts the page on top; data it loads as it appears may still be
        // arriving.
        await navegar();
        // The inner check tests the page type, the outer one its BindingContext, which is returned
        // typed.
        return Assert.IsType<TViewModel>(Assert.IsType<TPage>(Ui.CurrentPage).BindingContext);
    }

    /// <summary>Goes to a route whose id names nothing the company has; returns the view model once its lookup has ended.</summary>
    static async Task<TViewModel> AbrirSemDadosAsync<TPage, TViewModel>(string route) where TPage : Page
    {
        var viewModel = await AbrirAsync<TPage, TViewModel>(route);
        // Nothing on screen changes when the lookup finds nothing, so a fixed wait stands in for a
        // condition to poll.
        await Task.Delay(500);
        return viewModel;
    }

    /// <summary>
    /// Pulls on whichever page is on top; callers have just returned to a list.
    /// </summary>
    static Task PuxarParaAtualizarAsync() => Ui.PullToRefreshAsync(Ui.CurrentPage);

    /// <summary>
    /// The relative route pops one page off the current shell section.
    /// </summary>
    static Task VoltarAsync() => Shell.Current.GoToAsync("..");

    /// <summary>Starts the detail's remove command, answers its confirmation and any popup after it.</summary>
    static async Task RemoverAsync(Func<Task> comando, string resposta)
    {
        // Started without await, so its confirmation popup can be answered while it runs.
        var running = comando();
        // Waits for the confirmation and taps the given answer.
        await Ui.AnswerAsync(running, resposta);
        // Answers every popup shown after the confirmation with its first button, then awaits the
        // same task.
        await Ui.RunAsync(() => running);
    }

}

/*
 * Drives the product, calculator, production-forecast and dashboard screens through their view
 * models and Shell navigation, and asserts the messages the UI shows and the values the services
 * store. Each test starts from PrepararAsync, which registers and logs in a new account, so counts
 * such as a single recipe or an empty product list hold only within that company. The Ui helpers
 * run a command and return the text it showed, answer a confirmation popup with one call and read
 * the next message with a second, and poll until asynchronous loads finish. All tests share the
 * App collection's fixture and its single shell.
 */
using DoceFinance.Pages.Dashboard;
using DoceFinance.Pages.Dashboard.Calculadora;
using DoceFinance.Pages.Dashboard.Producao;
using DoceFinance.Pages.Dashboard.Produto;
using DoceFinance.ViewModel;
using DoceFinance.ViewModel.Calculadora;
using DoceFinance.ViewModel.Producao;
using DoceFinance.ViewModel.Produto;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using DoceFinance_Service.IService;
using Xunit;

namespace DoceFinance.Tests;

[Collection("App")]
public class ProductCalculatorForecastTests(AppFixture app)
{
    /// <summary>A logged-in company with 1000 g of flour and of sugar in stock, a cake recipe (flour 500 g, sugar 200 g, 8 slices) and two expenses.</summary>
    private sealed record Dados(Guid ReceitaID, string Receita, string Tag, Guid Grama, Guid Farinha, Guid Acucar);

    /// <summary>
    /// Builds each test's starting data: a logged-in account, the gram unit, two ingredients, two
    /// expenses and the cake recipe. Dados is first built with an empty ReceitaID, because the
    /// recipe helper needs the unit and ingredient IDs from it; the `with` copy then fills in the
    /// new recipe's ID.
    /// </summary>
    private async Task<Dados> PrepararAsync()
    {
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        // The user name minus its first four characters is the tag that keeps recipe and product
        // names distinct between accounts.
        var tag = conta.Usuario[4..];
        // Every ingredient and recipe line uses the seeded G unit for both use and purchase, so no
        // unit conversion enters the expected numbers.
        var grama = (await app.Get<IUnidadeService>().PegarUnidadesMedidaAsync()).Data.First(u => u.Sigla == "G").UnidadeMedidaID;

        // Both ingredients differ only in name: 1000 g bought for 10, which is 0.01 per g, with
        // 1000 g in stock and a minimum of 100.
        async Task<Guid> Ingrediente(string nome)
        {
            var result = await app.Get<IIngredienteService>().SalvarAsync(new CriarIngredienteDTO
            {
                NomeIngrediente = nome, UnidadeMedidaID = grama, UnidadeMedidaCompraID = grama,
                CustoUnitario = 0.01m, CustoDeCompra = 10, QuantidadeDeCompra = 1000,
                StockIngrediente = new() { QuantidadeStock = 1000, QuantidadeMinima = 100 }
            });
            Assert.True(result.IsSucesso, result.Mensagem);
            return result.Data;
        }

        var farinha = await Ingrediente("Farinha");
        var acucar = await Ingrediente("Açúcar");
        var dados = new Dados(Guid.Empty, $"Bolo {tag}", tag, grama, farinha, acucar);

        // One fixed expense of 100 and one variable expense of 1; the calculator test spreads the
        // fixed one over the produced quantity.
        foreach (var despesa in new[] { new CriarDespesaDTO { NomeDespesa = "Renda", ValorDespesa = 100, IsDespesaFixa = true },
                                        new CriarDespesaDTO { NomeDespesa = "Embalagem", ValorDespesa = 1, IsDespesaFixa = false } })
        {
            var result = await app.Get<IDespesasService>().SalvarAsync(despesa);
            Assert.True(result.IsSucesso, result.Mensagem);
        }
        // The returned record is the copy that carries the recipe ID; the earlier dados still
        // holds Guid.Empty.
        return dados with { ReceitaID = await CriarReceitaAsync(dados, dados.Receita) };
    }

    /// <summary>
    /// Creates an 8-slice recipe of 500 g flour costing 5 and 200 g sugar costing 2: a total of 7,
    /// and 0.88 per slice, which is 7 / 8 = 0.875 at two decimal places.
    /// </summary>
    private async Task<Guid> CriarReceitaAsync(Dados dados, string nome)
    {
        var receita = await app.Get<IReceitaService>().CriarReceitaAsync(new CriarReceitaDTO
        {
            NomeReceita = nome, FatiasReceita = 8, TempoPreparo = TimeSpan.FromHours(1),
            ValorTotalReceita = 7, ValorUnitarioFatia = 0.88m,
            IngredientesReceita =
            [
                new CriarIngredienteReceitaDTO { IngredienteID = dados.Farinha, UnidadeMedidaID = dados.Grama, QuantidadeIngrediente = 500, ValorIngrediente = 5 },
                new CriarIngredienteReceitaDTO { IngredienteID = dados.Acucar, UnidadeMedidaID = dados.Grama, QuantidadeIngrediente = 200, ValorIngrediente = 2 }
            ]
        });
        Assert.True(receita.IsSucesso, receita.Mensagem);
        return receita.Data;
    }

    /// <summary>
    /// Navigates to the route and asserts that the page Shell now shows is of type T, returning it
    /// so the caller can take its BindingContext.
    /// </summary>
    private static async Task<T> AbrirAsync<T>(string rota) where T : Page
    {
        await Shell.Current.GoToAsync(rota);
        return Assert.IsType<T>(Ui.CurrentPage);
    }


    /// <summary>
    /// Takes a product through creation, the list and its filter, editing, the detail page and
    /// removal. A second recipe exists so that editing can move the product to it.
    /// </summary>
    [Fact]
    public async Task Produto_CriarListarEditarVerERemover()
    {
        var dados = await PrepararAsync();
        var outra = $"Torta {dados.Tag}";
        await CriarReceitaAsync(dados, outra);
        await Shell.Current.GoToAsync("//ProdutoListaPage");

        var form = (ProdutoFormViewModel)(await AbrirAsync<ProdutoFormPage>("ProdutoFormPage")).BindingContext;
        // The form loads recipe names asynchronously, so the test waits for both recipes before it
        // selects one.
        await Ui.UntilAsync(() => form.NomeReceitas.Count == 2);
        // ReceitaSelecionada takes the recipe's name, not its ID.
        form.ReceitaSelecionada = dados.Receita;
        form.CriarProdutoDTO.NomeProduto = $"Fatia {dados.Tag}";
        form.CriarProdutoDTO.ValorPorFatia = 2.5m;
        form.CriarProdutoDTO.ValorTotalProduto = 20;
        Assert.Contains("Produto criado com sucesso.", await Ui.RunAsync(() => form.SalvarProdutoCommand.ExecuteAsync(null)));

        // Back on the list, which reloads as it appears.
        await Shell.Current.GoToAsync("..");
        var lista = (ProdutoListaViewModel)Assert.IsType<ProdutoListaPage>(Ui.CurrentPage).BindingContext;
        await Ui.UntilAsync(() => lista.DetalheProdutoDTOFiltrados.Count == 1);
        var produto = Assert.Single(lista.DetalheProdutoDTOFiltrados);
        Assert.Equal((1, dados.Receita), (lista.TotalItens, produto.NomeReceita));
        // The filter ignores case: "fatia" finds "Fatia {tag}" while "nada" finds nothing, and
        // changing the text updates the filtered list at once.
        lista.TextoFiltro = "nada";
        Assert.Empty(lista.DetalheProdutoDTOFiltrados);
        lista.TextoFiltro = "fatia";
        Assert.Single(lista.DetalheProdutoDTOFiltrados);

        // With the product ID in the query, the same form opens in edit mode and loads the saved
        // name and recipe.
        var edit = (ProdutoFormViewModel)(await AbrirAsync<ProdutoFormPage>($"ProdutoFormPage?id={produto.ProdutoID}")).BindingContext;
        await Ui.UntilAsync(() => edit.CriarProdutoDTO.NomeProduto == produto.NomeProduto && edit.ReceitaSelecionada == dados.Receita);
        Assert.Equal(2, edit.NomeReceitas.Count);
        edit.CriarProdutoDTO.NomeProduto = $"Fatia de torta {dados.Tag}";
        edit.ReceitaSelecionada = outra;
        Assert.Contains("Produto atualizado com sucesso.", await Ui.RunAsync(() => edit.SalvarProdutoCommand.ExecuteAsync(null)));

        var page = await AbrirAsync<ProdutoDetailsPage>($"ProdutoDetailsPage?id={produto.ProdutoID}");
        var detalhe = (ProdutoDetalheViewModel)page.BindingContext;
        await Ui.UntilAsync(() => detalhe.DetalheProduto.NomeProduto == $"Fatia de torta {dados.Tag}");
        Assert.Contains($"Receita: {outra}", Ui.Texts(page));

        // The command waits on a confirmation popup. The first AnswerAsync picks "Sim", the second
        // reads the message that follows, and only then does the command's task complete.
        var remover = detalhe.DesabilitarProdutoCommand.ExecuteAsync(null);
        await Ui.AnswerAsync(remover, "Sim");
        Assert.Contains("Produto excluído com sucesso.", await Ui.AnswerAsync(remover));
        await remover;
        await Shell.Current.GoToAsync("..");
        Assert.IsType<ProdutoListaPage>(Ui.CurrentPage);
        // The list reloads as it reappears, so the test waits for loading to end and the count to
        // reach zero.
        await Ui.UntilAsync(() => !lista.Loading && lista.TotalItens == 0);
        Assert.Empty(lista.DetalheProdutoDTOFiltrados);
    }

    /// <summary>
    /// A product without a name fails validation before anything is saved. With the name set but
    /// the recipe deleted underneath, the service refuses it, and the typed values stay in the
    /// form.
    /// </summary>
    [Fact]
    public async Task Produto_SemNome_EhRecusadoComAMensagemDoValidador_ERecusadoPeloServicoGuardaOFormulario()
    {
        var dados = await PrepararAsync();
        // Resolved from the container without a page, the view model still loads the company's
        // single recipe.
        var form = app.Get<ProdutoFormViewModel>();
        await Ui.UntilAsync(() => form.NomeReceitas.Count == 1);
        form.ReceitaSelecionada = form.NomeReceitas[0];
        form.CriarProdutoDTO.ValorPorFatia = 1;
        form.CriarProdutoDTO.ValorTotalProduto = 8;

        Assert.Contains("O nome do produto é obrigatório.", await Ui.RunAsync(() => form.SalvarProdutoCommand.ExecuteAsync(null)));
        // The refused save stored nothing.
        Assert.Empty((await app.Get<IProdutoService>().ListarProdutosAsync()).Data);

        // Refused by the service (its recipe was removed meanwhile), the form keeps what was typed.
        form.CriarProdutoDTO.NomeProduto = "Fatia";
        Assert.True((await app.Get<IReceitaService>().ExcluirReceitaAsync(dados.ReceitaID)).IsSucesso);
        Assert.Contains("Receita associada não encontrada.", await Ui.RunAsync(() => form.SalvarProdutoCommand.ExecuteAsync(null)));
        // The service's refusal leaves both the typed name and the total in the DTO.
        Assert.Equal(("Fatia", 8m), (form.CriarProdutoDTO.NomeProduto, form.CriarProdutoDTO.ValorTotalProduto));
    }

    [Fact]
    public async Task Calculadora_CalculaGuardaAbreOProdutoEGereOHistorico()
    {
        var dados = await PrepararAsync();
        await Shell.Current.GoToAsync("//CalculadoraListaPage");
        var calc = (CalculadoraViewModel)(await AbrirAsync<CalculadoraPage>("CalculadoraPage")).BindingContext;
        await Ui.UntilAsync(() => !calc.Loading);
        // A new account has only its own cake recipe, so the list holds exactly one.
        calc.ReceitaSelecionada = Assert.Single(calc.ListaReceitas);
        // Both expenses, the fixed one and the variable one, go into the calculation.
        foreach (var despesa in calc.ListaDespesas)
            calc.DespesasSelecionadas.Add(despesa);
        (calc.Margem, calc.Quantidade, calc.QuantidadeProduzida) = (50, 2, 100);

        // An empty result means the calculation showed no message.
        Assert.Equal("", await Ui.RunAsync(() => calc.CalcularCommand.ExecuteAsync(null)));

        // Per cake: ingredients 7 + variable 1 + fixed 100/100 = 9; price 9 * 1.5; per slice (7 + 1 + 1) / 8 * 1.5.
        var r = calc.Resultado;
        Assert.True(calc.TemResultado);
        // Totals are for Quantidade 2. Cost 9 × 2 = 18, price 13.5 × 2 = 27, profit 13.5 − 9 = 4.5
        // per cake and 9 in all. DespesasTotais is the plain sum 100 + 1 = 101, and the per-slice
        // price is 9 / 8 × 1.5 = 1.6875.
        Assert.Equal((9m, 18m, 101m, 13.5m, 27m, 4.5m, 9m, 1.6875m),
            (r.CustoFinalUnitario, r.CustoFinalTotal, r.DespesasTotais, r.PrecoVendaUnitario, r.PrecoVendaTotal, r.LucroUnitario, r.LucroTotal, r.PrecoPorFatia));

        // Creating a product from the result opens the product form, prefilled with the recipe
        // name, the per-slice price and the unit price 13.5 as the product total.
        await calc.CriarProdutoCommand.ExecuteAsync(null);
        var form = (ProdutoFormViewModel)Assert.IsType<ProdutoFormPage>(Ui.CurrentPage).BindingContext;
        await Ui.UntilAsync(() => form.ReceitaSelecionada == dados.Receita);
        Assert.Equal((dados.Receita, 1.6875m, 13.5m), (form.CriarProdutoDTO.NomeProduto, form.CriarProdutoDTO.ValorPorFatia, form.CriarProdutoDTO.ValorTotalProduto));
        Assert.Contains("Produto criado com sucesso.", await Ui.RunAsync(() => form.SalvarProdutoCommand.ExecuteAsync(null)));

        // This list view model comes from the container rather than through its page, so its load
        // is started by hand.
        var lista = app.Get<CalculadoraListaViewModel>();
        lista.CarregarCalculosAsync(); // as its page does when it appears
        await Ui.UntilAsync(() => !lista.Loading);
        // The one calculation made above is now in the history, with its total sale price of 27.
        var calculo = Assert.Single(lista.DetalheCalculoDTOFiltrados);
        Assert.Equal((dados.Receita, 27m), (calculo.NomeReceita, calculo.PrecoVendaTotal));
        lista.TextoFiltro = "nada";
        Assert.Empty(lista.DetalheCalculoDTOFiltrados);
        // Clearing the filter shows the full list again.
        lista.LimparFiltroCommand.Execute(null);
        Assert.Single(lista.DetalheCalculoDTOFiltrados);

        var page = await AbrirAsync<CalculadoraDetailPage>($"CalculadoraDetailPage?id={calculo.CalculoReceitaID}");
        var detalhe = (CalculadoraDetalheViewModel)page.BindingContext;
        await Ui.UntilAsync(() => detalhe.DetalheCalculoDTO.NomeReceita == dados.Receita);
        Assert.Contains(dados.Receita, Ui.Texts(page));
        // Deletion follows the same two-step confirmation as product removal.
        var excluir = detalhe.ExcluirCalculadoraCommand.ExecuteAsync(null);
        await Ui.AnswerAsync(excluir, "Sim");
        Assert.Contains("Calculo excluído com sucesso.", await Ui.AnswerAsync(excluir));
        await excluir;
        await lista.RecarregarCalculosAsync();
        // With the history empty, TotalItens is 0 and CanClear is false.
        Assert.Equal((0, false), (lista.TotalItens, lista.CanClear));
        Assert.Empty(lista.DetalheCalculoDTOFiltrados);

        // Each repeat of the calculation with the same inputs stores another history entry, so the
        // list holds 2 and can be cleared again.
        Assert.Equal("", await Ui.RunAsync(() => calc.CalcularCommand.ExecuteAsync(null)));
        Assert.Equal("", await Ui.RunAsync(() => calc.CalcularCommand.ExecuteAsync(null)));
        await lista.RecarregarCalculosAsync();
        Assert.Equal((2, true), (lista.TotalItens, lista.CanClear));
        var limpar = lista.ExcluirAllCalculadoraCommand.ExecuteAsync(null);
        await Ui.AnswerAsync(limpar, "Sim");
        Assert.Contains("Histório de calculos excluído com sucesso.", await Ui.AnswerAsync(limpar));
        await limpar;
        await lista.RecarregarCalculosAsync();
        Assert.Empty(lista.DetalheCalculoDTOFiltrados);
    }

    /// <summary>
    /// Runs calculate-then-clear five times, checking each time that the reload the list page runs
    /// on reappearing shows the emptied history and not a stale count.
    /// </summary>
    [Fact]
    public async Task Calculadora_LimparHistorico_EsvaziaSempre_ComARecargaDaPaginaAoAparecer()
    {
        await PrepararAsync();
        var lista = (CalculadoraListaViewModel)(await AbrirAsync<CalculadoraListaPage>("//CalculadoraListaPage")).BindingContext;
        for (var vez = 0; vez < 5; vez++)
        {
            var calc = (CalculadoraViewModel)(await AbrirAsync<CalculadoraPage>("CalculadoraPage")).BindingContext;
            await Ui.UntilAsync(() => !calc.Loading);
            calc.ReceitaSelecionada = Assert.Single(calc.ListaReceitas);
            (calc.Margem, calc.Quantidade, calc.QuantidadeProduzida) = (50, 2, 100);
            Assert.Equal("", await Ui.RunAsync(() => calc.CalcularCommand.ExecuteAsync(null)));
            await Shell.Current.GoToAsync("..");
            // Returning with ".." shows the list page again, which reloads and must count only the
            // calculation just made.
            await Ui.UntilAsync(() => !lista.Loading && lista.TotalItens == 1);

            // Each popup that closes shows the list page again, which reloads as it appears.
            var limpar = lista.ExcluirAllCalculadoraCommand.ExecuteAsync(null);
            await Ui.AnswerAsync(limpar, "Sim");
            Assert.Contains("Histório de calculos excluído com sucesso.", await Ui.AnswerAsync(limpar));
            await limpar;
            await Ui.UntilAsync(() => !lista.Loading && lista.TotalItens == 0);
            Assert.Empty(lista.DetalheCalculoDTOFiltrados);
        }
    }

    /// <summary>
    /// A zero quantity is refused with the validator's message, leaves no result on screen and
    /// stores no calculation.
    /// </summary>
    [Fact]
    public async Task Calculadora_QuantidadeZero_EhRecusadaSemGuardar()
    {
        await PrepararAsync();
        // Used without a page, the view model is resolved from the container and waited on until
        // its first load ends.
        var calc = app.Get<CalculadoraViewModel>();
        await Ui.UntilAsync(() => !calc.Loading);
        calc.ReceitaSelecionada = Assert.Single(calc.ListaReceitas);
        (calc.Margem, calc.Quantidade, calc.QuantidadeProduzida) = (50, 0, 100);

        Assert.Contains("A quantidade deve ser maior que zero.", await Ui.RunAsync(() => calc.CalcularCommand.ExecuteAsync(null)));
        Assert.False(calc.TemResultado);
        Assert.Empty((await app.Get<ICalculadoraService>().PegarDadosCalculoAsync()).Data);
    }

    /// <summary>
    /// Forecasts 8 slices, checks the stored forecasts on the list and on each detail page, then
    /// deletes every one.
    /// </summary>
    [Fact]
    public async Task Producao_PreveGuardaMostraERemove()
    {
        var dados = await PrepararAsync();
        await Shell.Current.GoToAsync("//ProducaoListaPage");
        var prev = (ProducaoViewModel)(await AbrirAsync<ProducaoPage>("ProducaoPage")).BindingContext;
        await Ui.UntilAsync(() => !prev.IsLoading);
        prev.Quantidade = 8;
        // Selecting a recipe forecasts for the quantity already set, which is why Quantidade is
        // assigned first.
        await prev.SelecionarReceitaCommand.ExecuteAsync(Assert.Single(prev.ListaReceitas));

        // 8 slices (one cake) need 500 g of flour and 200 g of sugar: the flour's 1000 g make 16 slices.
        var r = prev.ResultadoDTO;
        // Sugar alone would allow 1000 / 200 = 5 cakes, but flour allows 1000 / 500 = 2, so 2 × 8
        // = 16 slices; all 8 requested fit, which gives 100 %.
        Assert.Equal(("Suficiente", true, 16m, 100m), (r.EstadoStock, r.TemStockSuficiente, r.QuantidadeMaximaProduzivel, r.PercentagemPrevisao));
        Assert.Equal("2/2 ingredientes suficientes", prev.ResumoIngredientes);
        Assert.Contains("Você pode produzir 16 unidades.", await Ui.RunAsync(() => prev.PreverProducaoCommand.ExecuteAsync(null)));

        var lista = app.Get<ProducaoListaViewModel>();
        await lista.CarregarPrevisaoAsync();
        // The list holds two forecasts, both for this cake and both with enough stock.
        Assert.Equal(2, lista.TotalItens);
        Assert.All(lista.DetalhesDTOFiltrados, p => Assert.Equal((dados.Receita, "Suficiente"), (p.NomeReceita, p.EstadoStock)));

        // The loop runs over a copy, so reloads of the filtered list while forecasts are deleted
        // cannot disturb it.
        foreach (var previsao in lista.DetalhesDTOFiltrados.ToList())
        {
            var page = await AbrirAsync<ProducaoDetailPage>($"ProducaoDetailPage?id={previsao.PrevisaoProducaoID}");
            // The detail page fills asynchronously, so the test waits for its status text before
            // reading the page.
            await Ui.UntilAsync(() => Ui.Texts(page).Contains("✅ Produção Possível"));
            Assert.Contains("16 unidades", Ui.Texts(page));
            var excluir = ((ProducaoDetalheViewModel)page.BindingContext).ExcluirPrevisaoCommand.ExecuteAsync(null);
            await Ui.AnswerAsync(excluir, "Sim");
            Assert.Contains("Previsão excluída com sucesso.", await Ui.AnswerAsync(excluir));
            await excluir;
        }
        await lista.RecarregarPrevisaoAsync();
        Assert.Equal(0, lista.TotalItens);
        Assert.Empty(lista.DetalhesDTOFiltrados);
    }

    /// <summary>
    /// Asks for more slices than the stock allows, and checks the forecast's overall state and the
    /// ingredient that falls short.
    /// </summary>
    [Fact]
    public async Task Producao_AlemDoStock_MarcaOsIngredientesEmFalta()
    {
        await PrepararAsync();
        var prev = app.Get<ProducaoViewModel>();
        await Ui.UntilAsync(() => !prev.IsLoading);
        prev.Quantidade = 20;
        await prev.SelecionarReceitaCommand.ExecuteAsync(Assert.Single(prev.ListaReceitas));

        // 20 slices need 1250 g of flour (1000 in stock) and 500 g of sugar.
        var r = prev.ResultadoDTO;
        // 16 producible slices out of 20 requested gives 80 %, and with one ingredient short the
        // whole forecast is Parcial.
        Assert.Equal(("Parcial", false, 16m, 80m), (r.EstadoStock, r.TemStockSuficiente, r.QuantidadeMaximaProduzivel, r.PercentagemPrevisao));
        Assert.Equal("1/2 ingredientes suficientes", prev.ResumoIngredientes);
        // Only the flour falls short; the sugar's 500 g fit within 1000.
        var farinha = Assert.Single(r.DetalhePrevisaoProducoes, d => d.EstadoStock != "Suficiente");
        Assert.Equal(("Farinha", "Parcial", 1250m, 1000m), (farinha.NomeIngrediente, farinha.EstadoStock, farinha.QuantidadeNecessaria, farinha.QuantidadeDisponivel));
        Assert.Contains("Máximo: 16 unidades", await Ui.RunAsync(() => prev.PreverProducaoCommand.ExecuteAsync(null)));

        // Cleared, the screen's quantity is the one the next forecast uses.
        prev.LimparResultadosCommand.Execute(null);
        await prev.SelecionarReceitaCommand.ExecuteAsync(Assert.Single(prev.ListaReceitas));
        // After clearing, a new selection builds a result whose requested quantity is the
        // Quantidade still on screen.
        Assert.Equal(prev.Quantidade, prev.ResultadoDTO.QuantidadeSolicitada);
    }

    /// <summary>
    /// The dashboard counts the logged-in company's products and recipes, and counts them again
    /// when HomePage is shown anew.
    /// </summary>
    [Fact]
    public async Task Dashboard_ContaOsProdutosEReceitasDaEmpresa()
    {
        var dados = await PrepararAsync();
        // Another item is shown first, so the move to HomePage shows it anew, which is when the
        // dashboard loads.
        await Shell.Current.GoToAsync("//ProdutoListaPage");
        var dashboard = (DashboardViewModel)(await AbrirAsync<HomePage>("//HomePage")).BindingContext;
        // Totais yields the Produtos and Receitas totals in card order, so the expected sequences
        // assume Produtos comes first.
        IEnumerable<int> Totais() => dashboard.DashBoard.Where(c => c.NomeCard is "Produtos" or "Receitas").Select(c => c.Total);
        // A new account starts with no products and the one cake recipe.
        await Ui.UntilAsync(() => !dashboard.IsLoading && Totais().SequenceEqual([0, 1]));

        // Shown again after a product and a recipe are added, it counts them.
        await CriarReceitaAsync(dados, $"Torta {dados.Tag}");
        var criar = await app.Get<IProdutoService>().CriarProdutoAsync(new() { ReceitaID = dados.ReceitaID, NomeProduto = $"Fatia {dados.Tag}", ValorPorFatia = 2, ValorTotalProduto = 16 });
        Assert.True(criar.IsSucesso, criar.Mensagem);
        // Leaving HomePage and coming back makes the dashboard load again and pick up the new
        // recipe and product.
        await Shell.Current.GoToAsync("//ProdutoListaPage");
        await Shell.Current.GoToAsync("//HomePage");
        await Ui.UntilAsync(() => !dashboard.IsLoading && Totais().SequenceEqual([1, 2]));
        // Three cards in all, of which only those two are checked.
        Assert.Equal(3, dashboard.DashBoard.Count);
        Assert.Equal($"Fatia {dados.Tag}", Assert.Single(dashboard.Produtos).NomeProduto);
    }
}

/*
 * Exercises units, ingredients and recipes end to end. Each test registers and logs in a fresh
 * account, navigates the shell to a page, drives its view model's properties and commands, and
 * then reads the stored data back through the services. Helpers create ingredients, catalogues and
 * recipes straight through the services so a test starts from known rows. They look up unit IDs by
 * acronym in the dictionary NovaContaAsync fills, so NovaContaAsync must be the first call of each
 * test. Ui.UntilAsync waits out asynchronous loads, and PuxarAsync reloads the current page.
 */
using DoceFinance.ViewModel.Ingrediente;
using DoceFinance.ViewModel.Receita;
using DoceFinance.ViewModel.Unidades;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using DoceFinance_Service.IService;
using Xunit;

namespace DoceFinance.Tests;

/// <summary>
/// Units, ingredients and recipes, worked through the shell's routes and the pages' view models.
/// </summary>
[Collection("App")]
public class UnitIngredientRecipeTests(AppFixture app)
{
    // ---- Units ----

    [Fact]
    public async Task Unidades_ListaAs13_FiltraLimpa_EODetalheMostraAUnidade()
    {
        await NovaContaAsync();
        var lista = await AbrirAsync<UnidadeListaViewModel>("//UnidadeListaPage");
        // Loading is asynchronous, so this waits until it has ended and both the total and the
        // filtered list show the 13 units a new account holds.
        await Ui.UntilAsync(() => !lista.Loading && lista.TotalItens == 13 && lista.UnidadeDetalhesFiltrados.Count == 13);

        // The filter matches parts of names regardless of case, so 'grama' catches both Grama and
        // Quilograma.
        lista.TextoFiltro = "grama";
        Assert.Equal(["Grama", "Quilograma"], lista.UnidadeDetalhesFiltrados.Select(u => u.NomeUnidade).Order());
        // 'kg' matches a single unit, the one opened below as Quilograma.
        lista.TextoFiltro = "kg";
        var kg = Assert.Single(lista.UnidadeDetalhesFiltrados);
        lista.LimparFiltroCommand.Execute(null);
        Assert.Equal(13, lista.UnidadeDetalhesFiltrados.Count);

        // Navigates by the unit's ID to its detail page, whose view model then loads the unit
        // asynchronously.
        await lista.NavegarParaDetalheUnidadeCommand.ExecuteAsync(kg.UnidadeMedidaID);
        var detalhe = Assert.IsType<UnidadeDetalheViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => detalhe.DetalheUnidade.NomeUnidade == "Quilograma");
        // KG stores 1000 as its conversion factor, and the page must phrase it as 1000 gramas.
        Assert.Equal(("KG", 1000m), (detalhe.DetalheUnidade.Sigla, detalhe.DetalheUnidade.FatorConversao));
        Assert.Contains("1000 gramas", Ui.Texts(Ui.CurrentPage));
    }

    // ---- Ingredients ----

    [Fact]
    public async Task IngredienteForm_CalculaOCustoUnitario_MostraAsDicas_EGuardaComStock()
    {
        await NovaContaAsync();
        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaCriarIngredienteCommand.ExecuteAsync(null);
        var form = Assert.IsType<IngredienteFormViewModel>(Ui.CurrentPage.BindingContext);
        // Waits for the unit options to load; Pacote is a purchase form and must not appear among
        // them.
        await Ui.UntilAsync(() => !form.Loading && form.UnidadeMedida.Contains("Grama"));
        Assert.DoesNotContain("Pacote", form.UnidadeMedida);

        // DicaFormCommand takes the tip number; tips 1 to 3 each raise a popup with its own
        // heading.
        Assert.Contains("Preço de Compra Real", await Ui.RunAsync(() => form.DicaFormCommand.ExecuteAsync(1)));
        Assert.Contains("Controle de Estoque", await Ui.RunAsync(() => form.DicaFormCommand.ExecuteAsync(2)));
        Assert.Contains("Unidade e Forma de Compra", await Ui.RunAsync(() => form.DicaFormCommand.ExecuteAsync(3)));

        form.CriarIngrediente.NomeIngrediente = "Farinha";
        // Bought as a pack holding 1000 grams for 2500, so the cost per gram is 2500 / 1000 = 2.5.
        form.SiglaUnidade = "Pacote";
        form.UnidadePacote = "Grama";
        form.QuantidadePacote = 1000;
        form.PrecoUnitario = 2500;
        Assert.Equal(2.5m, form.PrecoCalculado);
        form.CriarIngrediente.StockIngrediente.QuantidadeStock = 5000;
        form.CriarIngrediente.StockIngrediente.QuantidadeMinima = 1000;

        Assert.Contains("Ingrediente e Stock cadastrados com sucesso.", await Ui.RunAsync(() => form.SalvarIngredienteCommand.ExecuteAsync(null)));

        var guardado = Assert.Single((await app.Get<IIngredienteService>().PegarListaAsync()).Data);
        // The pack form is stored as the ingredient's unit and grams as the unit inside the pack,
        // with the price paid, per-unit cost and pack quantity.
        Assert.Equal(("Farinha", "Pacote", "Grama", 2500m, 2.5m, 1000m), (guardado.NomeIngrediente, guardado.UnidadeMedida,
            guardado.UnidadeMedidaCompra, guardado.CustoDeCompra, guardado.CustoUnitario, guardado.QuantidadeDeCompra));
        Assert.Equal((5000m, 1000m), (guardado.StockIngrediente.QuantidadeStock, guardado.StockIngrediente.QuantidadeMinima));
    }

    [Fact]
    public async Task IngredienteForm_PreenchidoPelaOrdemDaPagina_GuardaOCustoDaDuzia_ERecusaSemNomeOuSemCusto()
    {
        await NovaContaAsync();
        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await lista.NavegarParaCriarIngredienteCommand.ExecuteAsync(null);
        var page = Ui.CurrentPage;
        var form = Assert.IsType<IngredienteFormViewModel>(page.BindingContext);
        await Ui.UntilAsync(() => !form.Loading && form.UnidadeMedida.Contains("Grama"));

        // Fills the page top to bottom, as a person does: each value goes into the entry under its label.
        Task<string> PreencherESalvarAsync(string forma, string embalagem, params (string Rotulo, string Valor)[] valores)
        {
            (form.SiglaUnidade, form.UnidadePacote) = (forma, embalagem);
            // The most recent label passed that names a wanted field; the next Entry in tree order
            // takes its value and clears it, and labels not listed leave it alone.
            string? rotulo = null;
            foreach (var elemento in page.GetVisualTreeDescendants())
            {
                if (elemento is Label { Text: { } texto } && valores.Any(v => v.Rotulo == texto))
                    rotulo = texto;
                else if (elemento is Entry entry && rotulo is not null)
                    (entry.Text, rotulo) = (valores.Single(v => v.Rotulo == rotulo).Valor, null);
            }
            // Saves and returns the popup text the save raised.
            return Ui.RunAsync(() => form.SalvarIngredienteCommand.ExecuteAsync(null));
        }

        // A dozen bought for 1800 gives 1800 / 12 = 150 per unit; the empty name must still block
        // the save.
        var texts = await PreencherESalvarAsync("Dúzia", "Unidade", ("Nome do ingrediente", ""), ("Preço de compra", "1800"), ("Quantidade em stock", "1"));
        Assert.Equal(150m, form.PrecoCalculado);
        Assert.Contains("O campo 'Nome do Ingrediente' é obrigatório.", texts);
        // Only the name is set this time; price and stock keep the entry values from the first
        // call, so this save goes through.
        Assert.Contains("Ingrediente e Stock cadastrados com sucesso.", await PreencherESalvarAsync("Dúzia", "Unidade", ("Nome do ingrediente", "Ovos")));
        // A pack quantity of 0 leaves no positive unit price, and the save must be refused with
        // that message.
        texts = await PreencherESalvarAsync("Pacote", "Grama", ("Nome do ingrediente", "Farinha"), ("Quantidade por embalagem", "0"),
            ("Preço de compra", "2500"), ("Quantidade em stock", "5"));
        Assert.Contains("O campo 'Preço Unitário' deve ser maior que zero.", texts);

        // Only Ovos was stored: both refused saves wrote nothing.
        var guardado = Assert.Single((await app.Get<IIngredienteService>().PegarListaAsync()).Data);
        Assert.Equal(("Ovos", "Dúzia", 1800m, 150m, 1m), (guardado.NomeIngrediente, guardado.UnidadeMedida,
            guardado.CustoDeCompra, guardado.CustoUnitario, guardado.StockIngrediente.QuantidadeStock));
    }

    [Fact]
    public async Task IngredienteLista_MostraOsDaEmpresa_ContaTotal_FiltraERecarrega()
    {
        await NovaContaAsync();
        // Two ingredients with unit costs 2.5 and 1, each with a description ending in 'de teste'.
        await NovoIngredienteAsync("Farinha", "G", 2.5m);
        await NovoIngredienteAsync("Leite", "ML", 1m);

        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await PuxarAsync();
        // TotalIngredientes sums the unit costs: 2.5 + 1 = 3.5.
        Assert.Equal((2, 3.5m), (lista.TotalItens, lista.TotalIngredientes));
        Assert.Equal(["Farinha", "Leite"], lista.DetalheIngredienteFiltrados.Select(i => i.NomeIngrediente).Order());

        // No name contains 'leite de teste'; only Leite's description does, so the filter searches
        // descriptions too.
        lista.TextoFiltro = "leite de teste";
        Assert.Equal("Leite", Assert.Single(lista.DetalheIngredienteFiltrados).NomeIngrediente);
        lista.LimparFiltroCommand.Execute(null);
        Assert.Equal(2, lista.DetalheIngredienteFiltrados.Count);
    }

    [Fact]
    public async Task IngredienteEditar_GuardaAsAlteracoes_ComOStock()
    {
        await NovaContaAsync();
        // Bought in a box (CX) of 1000 grams, so the edit form must show Grama as the unit inside
        // the box.
        var id = await NovoIngredienteAsync("Farinha", "G", 2.5m, stock: 5000, forma: "CX");

        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await PuxarAsync();
        await lista.NavegarParaEditarIngredienteCommand.ExecuteAsync(id);
        var form = Assert.IsType<IngredienteFormViewModel>(Ui.CurrentPage.BindingContext);
        // Waits until the stored ingredient has filled the form, so the edits below apply to the
        // loaded values.
        await Ui.UntilAsync(() => !form.Loading && form.UnidadePacote == "Grama" && form.CriarIngrediente.NomeIngrediente == "Farinha");

        form.CriarIngrediente.NomeIngrediente = "Farinha fina";
        form.CriarIngrediente.StockIngrediente.QuantidadeStock = 7000;
        form.CriarIngrediente.StockIngrediente.QuantidadeMinima = 500;
        Assert.Contains("Ingrediente e Stock atualizados com sucesso.", await Ui.RunAsync(() => form.SalvarIngredienteCommand.ExecuteAsync(null)));

        var guardado = (await app.Get<IIngredienteService>().PegarAsync(id)).Data;
        // The box form reads back as Caixa and the costs stay as created, while the name and both
        // stock figures take the new values.
        Assert.Equal(("Farinha fina", "Caixa", "Grama", 2500m, 2.5m, 7000m, 500m), (guardado.NomeIngrediente, guardado.UnidadeMedida,
            guardado.UnidadeMedidaCompra, guardado.CustoDeCompra, guardado.CustoUnitario, guardado.StockIngrediente.QuantidadeStock,
            guardado.StockIngrediente.QuantidadeMinima));

        // Going back to the list and reloading must show the edited name and stock there too.
        await Shell.Current.GoToAsync("..");
        await PuxarAsync();
        var naLista = Assert.Single(lista.DetalheIngredienteFiltrados);
        Assert.Equal(("Farinha fina", 2.5m, 7000m), (naLista.NomeIngrediente, naLista.CustoUnitario, naLista.StockIngrediente.QuantidadeStock));

        // An update that names another ingredient's stock row changes this ingredient's own.
        var service = app.Get<IIngredienteService>();
        var acucar = await NovoIngredienteAsync("Açúcar", "G", 1m, stock: 300);
        var stockDoAcucar = (await service.PegarAsync(acucar)).Data.StockIngrediente.StockIngredienteID;
        var result = await service.AtualizarAsync(new AtualizarIngredienteDTO
        {
            IngredienteID = id, NomeIngrediente = "Farinha fina", CustoUnitario = 2.5m, CustoDeCompra = 2500, QuantidadeDeCompra = 1000,
            UnidadeMedidaID = unidades["CX"], UnidadeMedidaCompraID = unidades["G"],
            StockIngrediente = new() { StockIngredienteID = stockDoAcucar, QuantidadeStock = 9000, QuantidadeMinima = 500 }
        });
        Assert.True(result.IsSucesso, result.Mensagem);
        Assert.Equal(9000m, (await service.PegarAsync(id)).Data.StockIngrediente.QuantidadeStock);
        // Açúcar's stock row, though named in the update, keeps its 300.
        Assert.Equal(300m, (await service.PegarAsync(acucar)).Data.StockIngrediente.QuantidadeStock);
    }

    [Fact]
    public async Task IngredienteDetalhe_MostraCustoEStock_ERecarrega()
    {
        await NovaContaAsync();
        var id = await NovoIngredienteAsync("Farinha", "G", 2.5m, stock: 5000);

        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaDetalheIngredienteCommand.ExecuteAsync(id);
        var detalhe = Assert.IsType<IngredienteDetalheViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => detalhe.DetalheIngrediente.NomeIngrediente == "Farinha");
        Assert.Equal((2.5m, 5000m), (detalhe.DetalheIngrediente.CustoUnitario, detalhe.DetalheIngrediente.StockIngrediente.QuantidadeStock));

        // Formatted N2 in the current culture, as the page must show the unit cost.
        Assert.Contains($"Custo unitário: {2.5m:N2}", Ui.Texts(Ui.CurrentPage));

        await PuxarAsync();
        // After a reload the values are unchanged, and the creation date equals today's date with
        // no time part.
        Assert.Equal((2.5m, 5000m, DateTime.Today), (detalhe.DetalheIngrediente.CustoUnitario,
            detalhe.DetalheIngrediente.StockIngrediente.QuantidadeStock, detalhe.DetalheIngrediente.DataCriacao));
    }

    [Fact]
    public async Task IngredienteRemover_Confirmado_TiraOIngrediente_EAListaVazia()
    {
        await NovaContaAsync();
        var id = await NovoIngredienteAsync("Farinha", "G", 2.5m);

        var lista = await AbrirAsync<IngredienteListaViewModel>("//IngredientesListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaDetalheIngredienteCommand.ExecuteAsync(id);
        var detalhe = Assert.IsType<IngredienteDetalheViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => detalhe.DetalheIngrediente.IngredienteID == id);

        // Started without awaiting so the confirmation and then the result popup can each be
        // answered.
        var remover = detalhe.RemoverIngredienteCommand.ExecuteAsync(null);
        // The confirmation names the ingredient, and 'Sim' confirms the removal.
        Assert.Contains("Farinha", await Ui.AnswerAsync(remover, "Sim"));
        // The next popup's text reports the removal.
        Assert.Contains("Ingrediente removido com sucesso", await Ui.AnswerAsync(remover));
        await remover;

        // The ingredient can no longer be fetched, and the app is back on the list page.
        Assert.False((await app.Get<IIngredienteService>().PegarAsync(id)).IsSucesso);
        Assert.IsType<IngredienteListaViewModel>(Ui.CurrentPage.BindingContext);
        // The list, emptied, no longer shows it.
        await PuxarAsync();
        Assert.Empty(lista.DetalheIngredienteFiltrados);
        Assert.Equal(0, lista.TotalItens);
    }

    [Fact]
    public async Task Editar_UmIngredienteOuReceitaJaRemovidos_ERecusado_EAAppContinuaAGravar()
    {
        await NovaContaAsync();
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        var leite = await NovoIngredienteAsync("Leite", "ML", 1m);
        var receita = await NovaReceitaAsync("Bolo", await NovoCatalogoAsync("Bolos"), (leite, "ML", 200, 200));

        // Opens the edit form by route with the ID as a query value; the ingredient is then
        // removed through the service while the form stays open.
        await Shell.Current.GoToAsync($"IngredientesFormPage?id={farinha}");
        var ingredienteForm = Assert.IsType<IngredienteFormViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => !ingredienteForm.Loading && ingredienteForm.UnidadePacote == "Grama");
        Assert.True((await app.Get<IIngredienteService>().RemoverAsync(farinha)).IsSucesso);
        Assert.Contains("Ingrediente não encontrado.", await Ui.RunAsync(() => ingredienteForm.SalvarIngredienteCommand.ExecuteAsync(null)));

        await Shell.Current.GoToAsync($"ReceitaFormPage?id={receita}");
        var receitaForm = Assert.IsType<ReceitaFormViewModel>(Ui.CurrentPage.BindingContext);
        // Waits for the loaded total, 200 from the single Leite line.
        await Ui.UntilAsync(() => !receitaForm.Loading && receitaForm.ValorTotalReceita == 200m);
        Assert.True((await app.Get<IReceitaService>().ExcluirReceitaAsync(receita)).IsSucesso);
        Assert.Contains("Receita não encontrada.", await Ui.RunAsync(() => receitaForm.SalvarReceitaCommand.ExecuteAsync(null)));

        // The write after both refused saves must finish within five seconds, showing the database
        // still accepts writes.
        var gravar = System.Diagnostics.Stopwatch.StartNew();
        await NovoIngredienteAsync("Ovo", "UN", 50m);
        Assert.True(gravar.Elapsed < TimeSpan.FromSeconds(5));
    }

    // ---- Recipes ----

    [Fact]
    public async Task ReceitaForm_CriaComCatalogoEIngredientes_ComValorTotalEPorFatia()
    {
        await NovaContaAsync();
        await NovoCatalogoAsync("Bolos");
        await NovoIngredienteAsync("Farinha", "G", 2.5m);
        await NovoIngredienteAsync("Leite", "ML", 1m);

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaCriarReceitaCommand.ExecuteAsync(null);
        var form = Assert.IsType<ReceitaFormViewModel>(Ui.CurrentPage.BindingContext);
        // Waits until both ingredients and the one catalogue are in the form's pickers.
        await Ui.UntilAsync(() => !form.Loading && form.Ingredientes.Count == 2 && form.Catalogos.Count == 1);

        form.CriarReceita.NomeReceita = "Bolo de leite";
        form.CriarReceita.FatiasReceita = 10;
        form.CatalogoSelecionado = form.Catalogos[0];
        // Half a kilogram of flour at 2.5 per gram gives 0.5 × 1000 × 2.5 = 1250; 200 ml of milk
        // at 1 gives 200.
        await AdicionarAsync(form, "Farinha", "KG", 0.5m);
        await AdicionarAsync(form, "Leite", "ML", 200);
        Assert.Equal([1250m, 200m], form.DisplayIngredientes.Select(i => i.CustoCalculado));
        // 1250 + 200 = 1450; over 10 slices the stored per-slice value below is 145.
        Assert.Equal(1450m, form.ValorTotalReceita);

        Assert.Contains("Receita criada com sucesso.", await Ui.RunAsync(() => form.SalvarReceitaCommand.ExecuteAsync(null)));

        var receita = Assert.Single((await app.Get<IReceitaService>().ListarReceitasAsync()).Data);
        Assert.Equal(("Bolo de leite", "Bolos", 1450m, 145m), (receita.NomeReceita, receita.NomeCatalogo, receita.ValorTotalReceita, receita.ValorUnitarioFatia));
        Assert.Equal([("Farinha", 0.5m, 1250m), ("Leite", 200m, 200m)],
            receita.IngredientesReceita.Select(i => (i.NomeIngrediente, i.QuantidadeIngrediente, i.ValorIngrediente)).OrderBy(i => i.NomeIngrediente));
    }

    [Fact]
    public async Task Receita_SemCatalogoOServicoGuarda_SemQuantidadeOuSemNomeOFormularioRecusa()
    {
        await NovaContaAsync();
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        var leite = await NovoIngredienteAsync("Leite", "ML", 1m);

        // No catalogue; the line values 250 and 50 sum to the stored total of 300.
        var id = await NovaReceitaAsync("Pão", null, (farinha, "G", 100, 250), (leite, "ML", 50, 50));
        var guardada = (await app.Get<IReceitaService>().ObterReceitaAsync(id)).Data;
        // Without a catalogue, the recipe reads back with an empty catalogue name.
        Assert.Equal(("Pão", "", 300m, 2), (guardada.NomeReceita, guardada.NomeCatalogo, guardada.ValorTotalReceita, guardada.IngredientesReceita.Count));

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaCriarReceitaCommand.ExecuteAsync(null);
        var form = Assert.IsType<ReceitaFormViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => !form.Loading && form.Ingredientes.Count == 2);
        form.IngredienteSelecionado = form.Ingredientes[0];
        form.UnidadeSelecionada = form.Unidades[0];
        // Ingredient and unit are chosen but no quantity is set, so adding the line must be
        // refused.
        Assert.Contains("A quantidade deve ser maior que zero.", await Ui.RunAsync(() => form.AdicionarIngredienteCommand.ExecuteAsync(null)));
        Assert.Empty(form.DisplayIngredientes);
        await AdicionarAsync(form, "Farinha", "G", 100);

        // The form holds a line but no name, so the save is refused and the service still lists
        // only Pão.
        Assert.Contains("O nome da receita é obrigatório.", await Ui.RunAsync(() => form.SalvarReceitaCommand.ExecuteAsync(null)));
        Assert.Single((await app.Get<IReceitaService>().ListarReceitasAsync()).Data);
    }

    [Fact]
    public async Task ReceitaLista_MostraAsReceitas_ComTotais_EFiltra()
    {
        await NovaContaAsync();
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        await NovaReceitaAsync("Pão", null, (farinha, "G", 100, 250));
        await NovaReceitaAsync("Bolo", null, (farinha, "G", 200, 500));

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await PuxarAsync();
        // TotalReceita sums the recipe totals: 250 + 500 = 750.
        Assert.Equal((2, 750m), (lista.TotalItens, lista.TotalReceita));
        lista.TextoFiltro = "bolo";
        Assert.Equal("Bolo", Assert.Single(lista.DetalheReceitaFiltrados).NomeReceita);
        lista.LimparFiltroCommand.Execute(null);
        Assert.Equal(2, lista.DetalheReceitaFiltrados.Count);
    }

    [Fact]
    public async Task ReceitaEditar_MudaQuantidade_AdicionaERemoveIngrediente_EOsCustosAcompanham_MesmoComUmIngredienteDuasVezes()
    {
        await NovaContaAsync();
        var catalogoId = await NovoCatalogoAsync("Bolos");
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        var leite = await NovoIngredienteAsync("Leite", "ML", 1m);
        await NovoIngredienteAsync("Ovo", "UN", 50m);
        // 500 g of flour at 2.5 makes 1250 and 200 ml of milk makes 200, so the form loads with
        // 1450.
        var id = await NovaReceitaAsync("Bolo", catalogoId, (farinha, "G", 500, 1250), (leite, "ML", 200, 200));

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await PuxarAsync();
        await lista.NavegarParaEditarReceitaCommand.ExecuteAsync(id);
        var form = Assert.IsType<ReceitaFormViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => !form.Loading && form.CatalogoSelecionado != null && form.ValorTotalReceita == 1450m);

        // Both original lines go; flour returns at 800 g (2000) and eggs at 3 units of 50 (150),
        // for a total of 2150.
        form.RemoverIngredienteCommand.Execute(form.DisplayIngredientes.First(i => i.NomeIngrediente == "Farinha"));
        form.RemoverIngredienteCommand.Execute(form.DisplayIngredientes.First(i => i.NomeIngrediente == "Leite"));
        await AdicionarAsync(form, "Farinha", "G", 800);
        await AdicionarAsync(form, "Ovo", "UN", 3);
        Assert.Equal(2150m, form.ValorTotalReceita);

        Assert.Contains("Receita atualizada com sucesso.", await Ui.RunAsync(() => form.SalvarReceitaCommand.ExecuteAsync(null)));

        var receita = (await app.Get<IReceitaService>().ObterReceitaAsync(id)).Data;
        // The catalogue is kept, and 2150 over 10 slices gives 215 per slice.
        Assert.Equal(("Bolos", 2150m, 215m), (receita.NomeCatalogo, receita.ValorTotalReceita, receita.ValorUnitarioFatia));
        Assert.Equal([("Farinha", 800m, 2000m), ("Ovo", 3m, 150m)],
            receita.IngredientesReceita.Select(i => (i.NomeIngrediente, i.QuantidadeIngrediente, i.ValorIngrediente)).OrderBy(i => i.NomeIngrediente));

        await Shell.Current.GoToAsync("..");
        await PuxarAsync();
        Assert.Equal(2150m, Assert.Single(lista.DetalheReceitaFiltrados).ValorTotalReceita);

        // A recipe holding one ingredient twice, in two units, is edited too.
        var dupla = await NovaReceitaAsync("Pão", catalogoId, (farinha, "G", 500, 1250), (farinha, "KG", 1, 2500));
        await lista.NavegarParaEditarReceitaCommand.ExecuteAsync(dupla);
        form = Assert.IsType<ReceitaFormViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => !form.Loading && form.CatalogoSelecionado != null && form.ValorTotalReceita == 3750m);
        // Picks the gram line by its unit, since both lines carry the same ingredient name.
        form.RemoverIngredienteCommand.Execute(form.DisplayIngredientes.Single(i => i.UnidadeMedida == "G"));
        Assert.Contains("Receita atualizada com sucesso.", await Ui.RunAsync(() => form.SalvarReceitaCommand.ExecuteAsync(null)));
        var linha = Assert.Single((await app.Get<IReceitaService>().ObterReceitaAsync(dupla)).Data.IngredientesReceita);
        // Only the kilogram line remains, with its 2500.
        Assert.Equal(("Farinha", "KG", 2500m), (linha.NomeIngrediente, linha.UnidadeMedida, linha.ValorIngrediente));
    }

    [Fact]
    public async Task ReceitaDetalhe_MostraOsIngredientesComQuantidadesECustos()
    {
        await NovaContaAsync();
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        var leite = await NovoIngredienteAsync("Leite", "ML", 1m);
        var id = await NovaReceitaAsync("Bolo", null, (farinha, "G", 500, 1250), (leite, "ML", 200, 200));

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaDetalheReceitaCommand.ExecuteAsync(id);
        var detalhe = Assert.IsType<ReceitaDetalheViewModel>(Ui.CurrentPage.BindingContext);
        // Waits for both ingredient lines to load before reading the page.
        await Ui.UntilAsync(() => detalhe.DisplayIngredientes.Count == 2);

        // Per slice 1450 / 10 = 145, and TotalIngrediente counts the two lines.
        Assert.Equal(("Bolo", 1450m, 145m, 2m), (detalhe.DetalheReceita.NomeReceita, detalhe.DetalheReceita.ValorTotalReceita,
            detalhe.DetalheReceita.ValorUnitarioFatia, detalhe.TotalIngrediente));
        Assert.Equal([("Farinha", "G", 500m, 1250m), ("Leite", "ML", 200m, 200m)],
            detalhe.DisplayIngredientes.Select(i => (i.NomeIngrediente, i.UnidadeMedida, i.QuantidadeCalculada, i.CustoCalculado)).OrderBy(i => i.NomeIngrediente));
        Assert.Contains("Farinha", Ui.Texts(Ui.CurrentPage));
    }

    [Fact]
    public async Task ReceitaRemover_Confirmada_TiraAReceita_EAListaVazia()
    {
        await NovaContaAsync();
        var farinha = await NovoIngredienteAsync("Farinha", "G", 2.5m);
        var id = await NovaReceitaAsync("Bolo", null, (farinha, "G", 500, 1250));

        var lista = await AbrirAsync<ReceitaListaViewModel>("//ReceitaListaPage");
        await Ui.UntilAsync(() => !lista.Loading);
        await lista.NavegarParaDetalheReceitaCommand.ExecuteAsync(id);
        var detalhe = Assert.IsType<ReceitaDetalheViewModel>(Ui.CurrentPage.BindingContext);
        await Ui.UntilAsync(() => detalhe.DetalheReceita.ReceitaID == id);

        var remover = detalhe.RemoverReceitaCommand.ExecuteAsync(null);
        // The confirmation names the recipe; after 'Sim', the next popup reports the deletion.
        Assert.Contains("Bolo", await Ui.AnswerAsync(remover, "Sim"));
        Assert.Contains("Receita excluída com sucesso.", await Ui.AnswerAsync(remover));
        await remover;

        Assert.False((await app.Get<IReceitaService>().ObterReceitaAsync(id)).IsSucesso);
        Assert.IsType<ReceitaListaViewModel>(Ui.CurrentPage.BindingContext);
        // The list, emptied, no longer shows it.
        await PuxarAsync();
        Assert.Empty(lista.DetalheReceitaFiltrados);
        // An emptied list shows zero recipes and a zero total.
        Assert.Equal((0, 0m), (lista.TotalItens, lista.TotalReceita));
    }

    // ---- Helpers ----

    Dictionary<string, Guid> unidades = [];

    async Task NovaContaAsync()
    {
        // A new account per test, so each test's lists start without ingredients or recipes.
        var conta = await Conta.RegistrarAsync(app);
        await conta.LoginAsync(app);
        // Maps each unit acronym to its ID for this account; ToDictionary throws if two units
        // share an acronym.
        unidades = (await app.Get<IUnidadeService>().PegarUnidadesMedidaAsync()).Data.ToDictionary(u => u.Sigla, u => u.UnidadeMedidaID);
    }

    static async Task<T> AbrirAsync<T>(string rota)
    {
        await Shell.Current.GoToAsync(rota);
        // Asserts the page the route opened is bound to the expected view model type and returns
        // that view model.
        return Assert.IsType<T>(Ui.CurrentPage.BindingContext);
    }

    /// <summary>Pull to refresh on the current page, as the person does.</summary>
    static Task PuxarAsync() => Ui.PullToRefreshAsync(Ui.CurrentPage);


    /// <summary>An ingredient bought in a pack (or box) of 1000 of the given unit, at the given cost per unit.</summary>
    async Task<Guid> NovoIngredienteAsync(string nome, string unidade, decimal custoUnitario, decimal stock = 10, string forma = "PTC")
    {
        // Every ingredient is bought 1000 at a time, so the purchase cost is the unit cost times
        // 1000: 2.5 gives 2500.
        var result = await app.Get<IIngredienteService>().SalvarAsync(new CriarIngredienteDTO
        {
            NomeIngrediente = nome, DescricaoIngrediente = $"{nome} de teste",
            UnidadeMedidaID = unidades[forma], UnidadeMedidaCompraID = unidades[unidade],
            QuantidadeDeCompra = 1000, CustoDeCompra = custoUnitario * 1000, CustoUnitario = custoUnitario,
            StockIngrediente = new() { QuantidadeStock = stock, QuantidadeMinima = 1 }
        });
        // The service's message becomes the assert message if it refuses the ingredient.
        Assert.True(result.IsSucesso, result.Mensagem);
        return result.Data;
    }

    async Task<Guid> NovoCatalogoAsync(string nome)
    {
        // The ID is looked up by name after saving, so catalogue names must be unique in the
        // account or Single throws.
        var result = await app.Get<ICatalogoReceitaService>().SalvarAsync(new CriarCatalogoReceitaDTO { NomeCatalogo = nome });
        Assert.True(result.IsSucesso, result.Mensagem);
        return (await app.Get<ICatalogoReceitaService>().PegarListaAsync()).Data.Single(c => c.NomeCatalogo == nome).CatalogoReceitaID;
    }

    /// <summary>A recipe of 10 slices stored through the service.</summary>
    async Task<Guid> NovaReceitaAsync(string nome, Guid? catalogo, params (Guid Ingrediente, string Unidade, decimal Quantidade, decimal Valor)[] linhas)
    {
        // The total is the sum of the given line values, not computed from ingredient costs, so
        // callers pass matching values; per slice is total / 10, e.g. 1450 gives 145.
        var total = linhas.Sum(l => l.Valor);
        var result = await app.Get<IReceitaService>().CriarReceitaAsync(new CriarReceitaDTO
        {
            NomeReceita = nome, CatalogoID = catalogo, FatiasReceita = 10, ValorTotalReceita = total, ValorUnitarioFatia = total / 10,
            IngredientesReceita = linhas.Select(l => new CriarIngredienteReceitaDTO
            {
                IngredienteID = l.Ingrediente, UnidadeMedidaID = unidades[l.Unidade], QuantidadeIngrediente = l.Quantidade, ValorIngrediente = l.Valor
            }).ToList()
        });
        Assert.True(result.IsSucesso, result.Mensagem);
        return result.Data;
    }

    async Task AdicionarAsync(ReceitaFormViewModel form, string ingrediente, string unidade, decimal quantidade)
    {
        // Single throws unless exactly one ingredient and one unit match.
        form.IngredienteSelecionado = form.Ingredientes.Single(i => i.NomeIngrediente == ingrediente);
        form.UnidadeSelecionada = form.Unidades.Single(u => u.Sigla == unidade);
        form.QuantidadeIngrediente = quantidade;
        // Adding a line must raise no popup, which shows up as empty text.
        Assert.Equal("", await Ui.RunAsync(() => form.AdicionarIngredienteCommand.ExecuteAsync(null)));
    }
}

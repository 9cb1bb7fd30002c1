/*
 * Backs a calculation screen. The constructor starts loading recipes, expenses and the user's
 * company in the background, and the page binds to the resulting lists. CalcularAsync fetches the
 * chosen recipe again and packs it, together with the selected expenses, the margin and the
 * quantities, into a CalcularDTO; it validates that DTO and asks the calculator service for a
 * DetalheCalculoDTO. A successful result is kept in Resultado and enables CriarProdutoAsync, which
 * opens the product form route with the recipe and the computed prices in its query string.
 * Loading brackets each operation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DoceFinance.ViewModel.Calculadora
{
    public partial class CalculadoraViewModel : ObservableObject
    {
        /// <summary>
        /// Set at the start of loading and of calculating, and cleared before they return.
        /// </summary>
        [ObservableProperty]
        private bool _loading;

        /// <summary>
        /// Replaced with a new collection once the recipes arrive; it stays empty until then.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<DetalheReceitaDTO> _listaReceitas = new();

        /// <summary>
        /// Only its ReceitaID is used; the full recipe is fetched again at calculation time.
        /// </summary>
        [ObservableProperty]
        private DetalheReceitaDTO? _receitaSelecionada;

        /// <summary>
        /// The expenses offered for selection; like the recipes, this collection is replaced when
        /// the load finishes.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<DetalheDespesaDTO> _listaDespesas = new();

        /// <summary>
        /// Filled by the page's multiple selection; only these expenses enter the calculation.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<object> _despesasSelecionadas = new();

        [ObservableProperty]
        private decimal _margem;

        /// <summary>
        /// Starts at 1, so the calculation gets a nonzero quantity if the user never edits the
        /// field.
        /// </summary>
        [ObservableProperty]
        private decimal _quantidade = 1m;

        [ObservableProperty]
        private decimal _quantidadeProduzida;

        /// <summary>
        /// Starts as an empty DTO, so bindings to its prices have an object before any calculation
        /// runs.
        /// </summary>
        [ObservableProperty]
        private DetalheCalculoDTO _resultado = new();

        /// <summary>
        /// Stays true once a calculation succeeds; a later failure keeps the previous Resultado and
        /// ReceitaID.
        /// </summary>
        [ObservableProperty]
        private bool _temResultado;

        /// <summary>
        /// The recipe of the last successful calculation, sent to the product form.
        /// </summary>
        private Guid ReceitaID = Guid.Empty;

        /// <summary>
        /// The logged-in user's company, filled by CarregarDadosAsync. It is Guid.Empty until then,
        /// and also if neither the cache nor the login service supplies a company.
        /// </summary>
        private Guid EmpresaID = Guid.Empty;

        private readonly ICalculadoraService _calculadoraService;
        private readonly IReceitaService _receitaService;
        private readonly IDespesasService _despesasService;
        private readonly ILoginService _loginService;
        private readonly CacheServiceHelper _cacheServiceHelper;

        public CalculadoraViewModel(
            ICalculadoraService calculadoraService,
            IReceitaService receitaService,
            IDespesasService despesasService,
            ILoginService loginService,
            CacheServiceHelper cacheServiceHelper)
        {
            _calculadoraService = calculadoraService;
            _receitaService = receitaService;
            _despesasService = despesasService;
            _loginService = loginService;
            _cacheServiceHelper = cacheServiceHelper;

            // Not awaited: the view model is usable before the data arrives, and the lists and
            // EmpresaID fill in later.
            CarregarDadosAsync();
        }

        /// <summary>
        /// async void because it starts from the constructor; every error is shown here.
        /// </summary>
        private async void CarregarDadosAsync()
        {
            try
            {
                Loading = true;
                await Task.Delay(200);

                // When the response or its Data is null, the list keeps its current contents,
                // which start out empty.
                var receitas = await _receitaService.ListarReceitasAsync();
                if (receitas?.Data != null)
                {
                    ListaReceitas = new ObservableCollection<DetalheReceitaDTO>(receitas.Data);
                }

                var despesas = await _despesasService.PegarListaAsync();
                if (despesas?.Data != null)
                {
                    ListaDespesas = new ObservableCollection<DetalheDespesaDTO>(despesas.Data);
                }

                // The company comes from the cached user, or from the login service when the
                // cache entry has expired.
                if (!_cacheServiceHelper.IsExpired("usuario"))
                {
                    // A missing link anywhere in the cached user leaves EmpresaID as Guid.Empty.
                    EmpresaID = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario")?.DetalheEmpresaDTO?.EmpresaID ?? Guid.Empty;
                }
                else
                {
                    var usuarioLogado = await _loginService.PegarUsuarioLogado();
                    if (usuarioLogado?.IsSucesso == true && usuarioLogado.Data?.DetalheEmpresaDTO != null)
                    {
                        EmpresaID = usuarioLogado.Data.DetalheEmpresaDTO.EmpresaID;
                        // Caches the user for a day, so later loads skip the login service.
                        // Nothing is cached when the call fails or returns no company.
                        _cacheServiceHelper.Save("usuario", usuarioLogado.Data, TimeSpan.FromDays(1));
                    }
                }
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", $"Erro ao carregar dados: {ex.Message}");
            }
            finally
            {
                // Runs after errors as well, so a failed load still clears Loading.
                Loading = false;
            }
        }

        [RelayCommand]
        private async Task CalcularAsync()
        {
            Loading = true;
            await Task.Delay(200);

            // The recipe is fetched again on every calculation because the service scales its
            // ingredient values in place.
            DetalheReceitaDTO? detalheReceita = null;
            // With no recipe selected, DetalheReceita is sent as null and the validator decides.
            if (ReceitaSelecionada != null)
            {
                var receita = await _receitaService.ObterReceitaAsync(ReceitaSelecionada.ReceitaID);
                detalheReceita = receita?.Data;
            }

            var calcular = new CalcularDTO
            {
                DetalheReceita = detalheReceita,
                Despesas = DespesasSelecionadas.OfType<DetalheDespesaDTO>().ToList(),
                EmpresaID = EmpresaID,
                Margem = Margem,
                Quantidade = Quantidade,
                QuantidadeProduzida = QuantidadeProduzida
            };

            var validator = new CalculadoraValidator();
            var validation = await validator.ValidateAsync(calcular);

            // Invalid input never reaches the service. Loading is reset here because this path
            // returns early.
            if (!validation.IsValid)
            {
                var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<CalculadoraValidator>(validation);
                await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);
                Loading = false;
                return;
            }

            var result = await _calculadoraService.Calcular(calcular);

            if (result.IsSucesso && result.Data != null)
            {
                Resultado = result.Data;
                // Kept for CriarProdutoAsync, which sends it as idReceita.
                ReceitaID = detalheReceita!.ReceitaID;
                TemResultado = true;
            }
            else
            {
                // On failure, the earlier result, if there is one, stays in Resultado.
                await PopupService.ShowErrorAsync("Falha", result.Mensagem);
            }

            Loading = false;
        }

        /// <summary>
        /// Opens the product form prefilled with the calculated prices, written with the invariant
        /// culture that the form parses.
        /// </summary>
        [RelayCommand]
        private async Task CriarProdutoAsync()
        {
            // Without a successful calculation the command does nothing.
            if (!TemResultado)
                return;

            // For example, 7.5 becomes "7.5" even where the current culture would write "7,5".
            var valorPorFatia = Resultado.PrecoPorFatia.ToString(CultureInfo.InvariantCulture);
            var valorTotalProduto = Resultado.PrecoVendaUnitario.ToString(CultureInfo.InvariantCulture);

            // ReceitaID and both prices travel as query parameters of the ProdutoFormPage route
            // that the shell registers.
            await Shell.Current.GoToAsync($"{nameof(Pages.Dashboard.Produto.ProdutoFormPage)}?idReceita={ReceitaID}&valorPorFatia={valorPorFatia}&valorTotalProduto={valorTotalProduto}");
        }
    }
}

/*
 * Builds the dashboard's bindable state: the signed-in user's first name, three total cards and a
 * product list. CarregarDashboardAsync and RecarregarDashboardAsync run the same sequence. Each
 * takes _operacao, raises its own busy flag and resets both collections. It then resolves the user
 * name from the cache or the login service and fills the collections from the company service. Any
 * exception in either method is shown in an error popup instead of propagating. NavegarAsync
 * passes a route, such as a card's RotaUrl, to Shell navigation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.DashBoard;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel;

public partial class DashboardViewModel : ObservableObject
{
    UtilitarioHelper helper = new();

    private readonly ILoginService _loginService;
    /// <summary>
    /// Shared by both load methods. Each keeps the disposable from AguardarAsync until it returns,
    /// so whatever ordering this object enforces covers the entire load, including the error popup.
    /// </summary>
    private readonly OperacaoExclusiva _operacao = new();
    private readonly IEmpresaService _empresaService;
    /// <summary>
    /// Holds the logged-in user under the key "usuario". Both load methods read it first and write
    /// it only after a successful login lookup.
    /// </summary>
    private readonly CacheServiceHelper _cacheServiceHelper; 

    [ObservableProperty]
    private string _nomeUsuario = string.Empty;

    [ObservableProperty]
    private ObservableCollection<DashboardTotaisDTO> _dashBoard = [];

    [ObservableProperty]
    private ObservableCollection<DetalheDashboardProdutoDTO> _produtos = [];

    [ObservableProperty]
    private bool _isLoading;

    /// <summary>
    /// Set only by RecarregarDashboardAsync, while IsLoading is set only by CarregarDashboardAsync.
    /// </summary>
    [ObservableProperty]
    private bool _isRefreshing;
    public DashboardViewModel(IEmpresaService empresaService, ILoginService loginService, CacheServiceHelper cacheServiceHelper)
    {
        _empresaService = empresaService;
        _loginService = loginService;
        _cacheServiceHelper = cacheServiceHelper;
    }

    /// <summary>
    /// This is async void so the page can start it each time it appears, which means no caller can
    /// observe its failures. Like RecarregarDashboardAsync, it replaces the collections before
    /// refilling them.
    /// </summary>
    public async void CarregarDashboardAsync()
    {
        // The using declaration disposes only at method exit, so the operation is held through the
        // delay, both service calls and any popup.
        using var vez = await _operacao.AguardarAsync();
        try
        {
            try
            {
                IsLoading = true;

                await Task.Delay(200);

                // Assigned through the generated properties so PropertyChanged fires and bindings
                // switch to the new, empty collections. If the later fetch fails or returns no
                // data, they stay empty.
                DashBoard = new ObservableCollection<DashboardTotaisDTO>();
                Produtos = new ObservableCollection<DetalheDashboardProdutoDTO>();

                var usuarioCache = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");

                // A cached user skips the login service. When the cache misses and the lookup
                // fails or has no data, NomeUsuario keeps whatever value it already had.
                if (usuarioCache != null)
                {
                    NomeUsuario = helper.PegarPrimeiroNome(usuarioCache.Nome);
                }
                else
                {
                    var result = await _loginService.PegarUsuarioLogado();

                    if (result is not null && result.IsSucesso && result.Data is not null)
                    {
                        NomeUsuario = helper.PegarPrimeiroNome(result.Data.Nome);
                        // Only a successful result with data is cached, so a failed lookup is
                        // tried again on the next load.
                        _cacheServiceHelper.Save("usuario", result.Data, TimeSpan.FromDays(1));
                    }
                }

                var resultado = await _empresaService.DetalheDashboardAsync();

                // Only Data is checked here. When it is null, no cards or products are added, and
                // a null resultado or ListaProdutos throws and lands in the catch below.
                if (resultado.Data is not null)
                {
                    // Cards are added in a fixed order: clients, products, recipes. Each RotaUrl
                    // starts with "//", making it an absolute Shell route for NavegarAsync.
                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Clientes",
                        Imagem = "cliente.ico",
                        Total = resultado.Data.NumeroClientes,
                        RotaUrl = "//ClienteListaPage",
                    });

                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Produtos",
                        Imagem = "produtos.ico",
                        Total = resultado.Data.NumeroProdutos,
                        RotaUrl = "//ProdutoListaPage",

                    });

                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Receitas",
                        Imagem = "receitas.ico",
                        Total = resultado.Data.NumeroReceitas,
                        RotaUrl = "//ReceitaListaPage",

                    });

                    // Products are appended in the order the service returns them, each Add
                    // raising its own collection change.
                    foreach (var produto in resultado.Data.ListaProdutos)
                    {
                        Produtos.Add(produto);
                    }

                }
            }
            catch (Exception ex)
            {
                // Cleared before the popup is awaited so the busy indicator is gone while the
                // error is shown. The finally clears it on the success path.
                IsLoading = false;
                await PopupService.ShowErrorAsync(
                    title: "Erro",
                    message: ex.Message,
                    buttonText: "OK");
            }
        }
        finally
        {
            IsLoading = false;
        }

    }

    /// <summary>
    /// Generates RecarregarDashboardCommand. The body mirrors CarregarDashboardAsync but drives
    /// IsRefreshing, and returning Task lets the command track completion.
    /// </summary>
    [RelayCommand]
    public async Task RecarregarDashboardAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        try
        {
            try
            {
                IsRefreshing = true;

                await Task.Delay(200);

                DashBoard = new ObservableCollection<DashboardTotaisDTO>();
                Produtos = new ObservableCollection<DetalheDashboardProdutoDTO>();

                var usuarioCache = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");
                
                if (usuarioCache != null)
                {
                    NomeUsuario = helper.PegarPrimeiroNome(usuarioCache.Nome);
                }
                else
                {
                    var result = await _loginService.PegarUsuarioLogado();

                    if (result is not null && result.IsSucesso && result.Data is not null)
                    {
                        NomeUsuario = helper.PegarPrimeiroNome(result.Data.Nome);
                        // Same cache key and lifetime as the initial load, so either method can
                        // fill the entry for the other.
                        _cacheServiceHelper.Save("usuario", result.Data, TimeSpan.FromDays(1));
                    }

                }

                var resultado = await _empresaService.DetalheDashboardAsync();

                if (resultado.Data is not null)
                {
                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Clientes",
                        Imagem = "cliente.ico",
                        Total = resultado.Data.NumeroClientes,
                        RotaUrl = "//ClienteListaPage",

                    });

                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Produtos",
                        Imagem = "produtos.ico",
                        Total = resultado.Data.NumeroProdutos,
                        RotaUrl = "//ProdutoListaPage",
                    });

                    DashBoard.Add(new DashboardTotaisDTO
                    {
                        NomeCard = "Receitas",
                        Imagem = "receitas.ico",
                        Total = resultado.Data.NumeroReceitas,
                        RotaUrl = "//ReceitaListaPage",

                    });

                    foreach (var produto in resultado.Data.ListaProdutos)
                    {
                        Produtos.Add(produto);
                    }

                }
            }
            catch (Exception ex)
            {
                // Cleared before the popup for the same reason as in CarregarDashboardAsync.
                IsRefreshing = false;
                await PopupService.ShowErrorAsync(
                    title: "Erro",
                    message: ex.Message,
                    buttonText: "OK");
            }
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    /// <summary>
    /// Exposed as NavegarCommand, taking the route as its parameter.
    /// </summary>
    [RelayCommand]
    public async Task NavegarAsync(string route)
    {

        // Null, empty or whitespace routes are ignored silently. Anything else goes to
        // Shell.Current, so this needs a running Shell.
        if (!string.IsNullOrWhiteSpace(route))
        {
            await Shell.Current.GoToAsync(route);
        }

    }

}

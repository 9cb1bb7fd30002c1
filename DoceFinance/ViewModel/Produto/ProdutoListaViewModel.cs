using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Produto;
using DoceFinance_Service.IService;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Produto;

public partial class ProdutoListaViewModel : ObservableObject
{
    // Propriedades Observáveis - Estas propriedades são automaticamente geradas
    // pelo gerador de código do CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    // e podem ser usadas diretamente em XAML para binding.

    [ObservableProperty]
    public partial ObservableCollection<DetalheProdutoDTO> DetalheProdutoDTO { get; set; } = new ObservableCollection<DetalheProdutoDTO>();

    [ObservableProperty]
    public partial int TotalItens { get; set; }

    [ObservableProperty]
    public partial bool Loading { get; set; }

    [ObservableProperty]
    public partial bool IsRefreshing { get; set; }

    private readonly IProdutoService _produtoService;
    private readonly OperacaoExclusiva _operacao = new();

    [ObservableProperty]
    public partial string TextoFiltro { get; set; } = string.Empty;

    [ObservableProperty]
    public partial ObservableCollection<DetalheProdutoDTO> DetalheProdutoDTOFiltrados { get; set; } = new ObservableCollection<DetalheProdutoDTO>();


    /// <summary>
    /// Construtor do ProdutoListaViewModel.
    /// Recebe uma instância de IProdutoService via injeção de dependência.
    /// Responsável por inicializar as propriedades observáveis e comandos.
    /// </summary>
    /// <param name="produtoService"></param>
    public ProdutoListaViewModel(IProdutoService produtoService)
    {
        _produtoService = produtoService;

        this.PropertyChanged += (s, e) =>
        {
            // Sempre que o texto do filtro ou a lista original mudar, reaplica o filtro.
            if (e.PropertyName == nameof(TextoFiltro) || e.PropertyName == nameof(DetalheProdutoDTO))
            {
                AplicarFiltro();
            }
        };
    }

    /// <summary> 
    /// Comando para navegar para a página de edição de produto.
    /// A página de edição receberá o ID do produto como parâmetro.
    /// </summary>
    /// <param name="produtoID"></param>
    /// <returns></returns>
    [RelayCommand]
    private async Task NavegarParaEditarProdutoAsync(Guid produtoID)
    {
        string rota = nameof(Pages.Dashboard.Produto.ProdutoFormPage);

        var parametros = $"{rota}?id={produtoID}";

        await Shell.Current.GoToAsync(parametros);
    }

    /// <summary>
    /// Comando para navegar para a página de criação de novo produto.
    /// Não passa ID pois é um novo registro.
    /// </summary>
    /// <returns></returns>
    [RelayCommand]
    private async Task NavegarParaCriarProdutoAsync()
    {
        string rota = nameof(Pages.Dashboard.Produto.ProdutoFormPage);

        await Shell.Current.GoToAsync(rota);
    }

    /// <summary>
    /// Comando para navegar para a página de detalhes de um produto específico.
    /// Passa o ID do produto como parâmetro.
    /// </summary>
    /// <param name="produtoID"></param>
    /// <returns></returns>
    [RelayCommand]
    private async Task NavegarParaDetalheProdutoAsync(Guid produtoID)
    {
        string rota = nameof(Pages.Dashboard.Produto.ProdutoDetailsPage);

        var parametros = $"{rota}?id={produtoID}";

        await Shell.Current.GoToAsync(parametros);
    }

    /// <summary>
    /// Método para carregar a lista de produtos de forma assíncrona.
    /// Chama o serviço de produtos e processa o resultado.
    /// </summary>
    public async void CarregarProdutosAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        Loading = true;

        await Task.Delay(200);

        var resultado = await _produtoService.ListarProdutosAsync();

        if (resultado.Data is not null)
        {
            // Assigning a new collection raises PropertyChanged for DetalheProdutoDTO, which runs
            // AplicarFiltro through the handler before any item is added; the explicit
            // AplicarFiltro call below is what picks up the filled list.
            DetalheProdutoDTO = new ObservableCollection<DetalheProdutoDTO>();

            // Counts all items returned, not the filtered subset shown.
            TotalItens = resultado.Data.Count();

            foreach (var produto in resultado.Data)
            {
                DetalheProdutoDTO.Add(produto);
            }

        }


        // Needed because items are added after the collection was swapped, and Add does not raise
        // PropertyChanged on DetalheProdutoDTO.
        AplicarFiltro();

        Loading = false;
    }

    /// <summary>
    /// Same flow as CarregarProdutosAsync but drives IsRefreshing, the flag bound to
    /// pull-to-refresh, and can be awaited by the command.
    /// </summary>
    [RelayCommand]
    public async Task RecarregarProdutosAsync()
    {
        using var vez = await _operacao.AguardarAsync();
        IsRefreshing = true;

        await Task.Delay(200);

        var resultado = await _produtoService.ListarProdutosAsync();

        if (resultado.Data is not null)
        {
            DetalheProdutoDTO = new ObservableCollection<DetalheProdutoDTO>();

            TotalItens = resultado.Data.Count();

            foreach (var produto in resultado.Data)
            {
                DetalheProdutoDTO.Add(produto);
            }

        }


        AplicarFiltro();

        IsRefreshing = false;
    }

    /// <summary>
    /// Always builds a new collection, so the view rebinds to DetalheProdutoDTOFiltrados instead of
    /// receiving item-level changes.
    /// </summary>
    private void AplicarFiltro()
    {
        // Whitespace-only text counts as no filter and shows every product.
        if (string.IsNullOrWhiteSpace(TextoFiltro))
        {
            DetalheProdutoDTOFiltrados = new ObservableCollection<DetalheProdutoDTO>(DetalheProdutoDTO);
            return;
        }

        // Case-insensitive substring match on name or description; a null field counts as no
        // match, e.g. filter "bolo" matches "Bolo de Cenoura".
        var filtrado = DetalheProdutoDTO
            .Where(p =>
                (p.NomeProduto?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                (p.DescricaoProduto?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false))
            .ToList();

        DetalheProdutoDTOFiltrados = new ObservableCollection<DetalheProdutoDTO>(filtrado);
    }

    [RelayCommand]
    public void LimparFiltro()
    {
        // Setting the text raises PropertyChanged, which reapplies the filter and restores the
        // full list.
        TextoFiltro = string.Empty;
    }
}

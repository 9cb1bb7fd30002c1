/*
 * Loads the ingredient list from the service and keeps two collections: the full list and a
 * filtered copy shown to the user. Every reload also recomputes the item count and the summed unit
 * cost. A PropertyChanged handler rebuilds the filtered copy whenever the filter text or the full
 * list is reassigned. The two loaders also call the filter explicitly, because adding items to the
 * collection does not fire that handler. The navigation commands open the form or details page,
 * passing the ingredient id as the "id" query parameter.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.Pages.Dashboard.Ingrediente;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.IService;
using System.Collections.ObjectModel;

namespace DoceFinance.ViewModel.Ingrediente
{
    public partial class IngredienteListaViewModel : ObservableObject
    {
        readonly IIngredienteService _ingredienteService;
        /// <summary>
        /// Both loaders await this first. The object it returns is disposed when the method exits.
        /// </summary>
        private readonly OperacaoExclusiva _operacao = new();

        [ObservableProperty]
        private int _totalItens;

        [ObservableProperty]
        private decimal _totalIngredientes;

        [ObservableProperty]
        ObservableCollection<DetalheIngredienteDTO> _detalheIngrediente = new ObservableCollection<DetalheIngredienteDTO>();

        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        private bool _isRefreshing;

        [ObservableProperty]
        string _textoFiltro = string.Empty;

        [ObservableProperty]
        ObservableCollection<DetalheIngredienteDTO> _detalheIngredienteFiltrados = new ObservableCollection<DetalheIngredienteDTO>();

        public IngredienteListaViewModel(IIngredienteService ingredienteService)
        {
            _ingredienteService = ingredienteService;

            // Observa mudanças em DetalheIngrediente e TextoFiltro
            this.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(TextoFiltro) ||
                    e.PropertyName == nameof(DetalheIngrediente))
                {
                    AplicarFiltro();
                }
            };
        }

        [RelayCommand]
        async Task NavegarParaEditarIngredienteAsync(Guid ingredienteID)
        {
            // For example, this yields "IngredientesFormPage?id=" followed by the Guid text.
            var navigationparam = $"{nameof(IngredientesFormPage)}?id={ingredienteID}";

            //Chamada do método de navegação direta atraves do shell
            await Shell.Current.GoToAsync(navigationparam);
        }

        [RelayCommand]
        async Task NavegarParaCriarIngredienteAsync()
        {
            //Chamada do método de navegação direta atraves do shell
            await Shell.Current.GoToAsync(nameof(IngredientesFormPage));
        }

        [RelayCommand]
        async Task NavegarParaDetalheIngredienteAsync(Guid ingredienteID)
        {
            var navigationparam = $"{nameof(IngredienteDetailsPage)}?id={ingredienteID}";

            //Chamada do método de navegação direta atraves do shell
            await Shell.Current.GoToAsync(navigationparam);
        }

        //Função para atualizar a pagina 
        [RelayCommand]
        public async Task RecarregarIngredienteAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            // Ativa o estado de "Refreshing" (aparece o spinner)
            IsRefreshing = true;

            await Task.Delay(200);

            var result = await _ingredienteService.PegarListaAsync();

            // When Data is null, the previous list and totals are kept, and the filter is still
            // reapplied below.
            if (result.Data is not null)
            {
                // This assignment triggers the handler, which filters the still-empty list. The
                // filter is therefore run again after the items are added.
                DetalheIngrediente = new ObservableCollection<DetalheIngredienteDTO>();

                TotalItens = result.Data.Count();
                // This is a plain sum of unit costs, not weighted by quantity; for example, 2.50
                // and 4.00 give 6.50.
                TotalIngredientes = result.Data.Sum(i => i.CustoUnitario);

                foreach (var item in result.Data)
                {
                    DetalheIngrediente.Add(item);
                }
            }

            AplicarFiltro();

            IsRefreshing = false;
        }

        /// <summary>
        /// Same flow as the refresh method, but it shows the Loading indicator.
        /// </summary>
        public async void CarregarIngredienteAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            Loading = true;

            await Task.Delay(200);

            var result = await _ingredienteService.PegarListaAsync();

            if (result.Data is not null)
            {
                DetalheIngrediente = new ObservableCollection<DetalheIngredienteDTO>();

                TotalItens = result.Data.Count();
                TotalIngredientes = result.Data.Sum(i => i.CustoUnitario);
               
                foreach (var item in result.Data)
                {
                    DetalheIngrediente.Add(item);
                }
            }

            AplicarFiltro();

            Loading = false;
        }
        /// <summary>
        /// Always replaces DetalheIngredienteFiltrados with a new collection, so its setter
        /// notifies the view. That name is not watched by the handler, so there is no loop.
        /// </summary>
        private void AplicarFiltro()
        {
            // Se não tem filtro, mostra todos os ingredientes
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                DetalheIngredienteFiltrados = new ObservableCollection<DetalheIngredienteDTO>(DetalheIngrediente);
                return;
            }

            // Filtra por nome ou descrição (case-insensitive)
            var ingredientesFiltrados = DetalheIngrediente
                .Where(i => 
                    (i.NomeIngrediente?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) == true) ||
                    (i.DescricaoIngrediente?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) == true))
                .ToList();

            DetalheIngredienteFiltrados = new ObservableCollection<DetalheIngredienteDTO>(ingredientesFiltrados);
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // Setting the text triggers the handler, which restores the full list.
            TextoFiltro = string.Empty;
        }


    }
}

/*
 * Backs a form that either creates a product or edits an existing one. The constructor starts
 * loading recipes into two lists kept in the same order: names for the picker and DTOs for
 * lookups. ApplyQueryAttributes prefills the form from a recipe ("idReceita", after awaiting that
 * load) or from an existing product ("id"). A non-empty ID turns saving into an update.
 * SalvarProdutoAsync maps the selected recipe name back to its ID, validates CriarProdutoDTO, then
 * updates or creates.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using Dialogs = DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Produto;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Produto
{
    public partial class ProdutoFormViewModel : ObservableObject, IQueryAttributable
    {
        #region Header

        /// <summary>
        /// Raised at the start of SalvarProdutoAsync and reset on each of its three exits.
        /// </summary>
        [ObservableProperty]
        private bool _loading;

        #endregion

        #region Atributos/variáveis

        private readonly IProdutoService _produtoService;

        private readonly IReceitaService _receitaService;

        /// <summary>
        /// Once true, later ApplyQueryAttributes calls do nothing.
        /// </summary>
        private bool isEdit = false; // Utilizada para verificar com ocorre a edição de um produto

        #endregion

        #region Propriedades

        /// <summary>
        /// Holds the form fields for both create and edit; AtualizarProdutoAsync copies its values.
        /// </summary>
        [ObservableProperty]
        private CriarProdutoDTO _criarProdutoDTO = new();

        [ObservableProperty]
        private AtualizarProdutoDTO _atualizarProdutoDTO = new();

        /// <summary>
        /// Filled in the same order as ListaReceitas; the picker shows names only.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<string> _nomeReceitas = [];

        /// <summary>
        /// On save, this name is matched against ListaReceitas; if two recipes share a name, the
        /// first one wins.
        /// </summary>
        [ObservableProperty]
        private string _receitaSelecionada = string.Empty;

        /// <summary>
        /// Non-empty means edit mode: saving calls AtualizarProdutoAsync instead of creating.
        /// </summary>
        private Guid ID = Guid.Empty;

        /// <summary>
        /// Set only from "idReceita" and copied into CriarProdutoDTO when a product is loaded;
        /// saving overwrites CriarProdutoDTO.ReceitaID from the selected name.
        /// </summary>
        private Guid ReceitaID = Guid.Empty;

        /// <summary>
        /// Recipe name of the loaded product, used to select it in the picker.
        /// </summary>
        private string NomeReceita = string.Empty;

        private ObservableCollection<DetalheReceitaDTO> ListaReceitas = [];

        /// <summary>
        /// Lets ApplyQueryAttributes await the recipe load that the constructor started.
        /// </summary>
        private readonly Task _carregamento;

        #endregion

        #region Construtor

        public ProdutoFormViewModel(IProdutoService produtoService, IReceitaService receitaService)
        {
            _produtoService = produtoService;
            _receitaService = receitaService;
            // Started without awaiting; ApplyQueryAttributes waits for it before reading
            // ListaReceitas.
            _carregamento = CarregarReceitas();
        }

        #endregion

        #region Carregamento

        /// <summary>
        /// Método para carregar a lista de receitas para o campo de escolha no formulário de produto
        /// </summary>
        private async Task CarregarReceitas()
        {
            // If Data is null, both lists stay empty, so later name and id lookups find nothing.
            var response = await _receitaService.ListarReceitasAsync();

            if (response.Data is not null)
            {
                foreach (var r in response.Data)
                {
                    NomeReceitas.Add(r.NomeReceita);

                    ListaReceitas.Add(new DetalheReceitaDTO()
                    {
                        ReceitaID = r.ReceitaID,
                        NomeReceita = r.NomeReceita,
                        TempoPreparo = r.TempoPreparo,
                        FatiasReceita = r.FatiasReceita,
                        DescricaoReceita = r.DescricaoReceita,
                        ValorTotalReceita = r.ValorTotalReceita,
                        ValorUnitarioFatia = r.ValorUnitarioFatia
                    });
                }

                // Covers the case where the product loaded before the recipes did: the name is
                // selected again once the picker has items.
                if (ID != Guid.Empty)
                    ReceitaSelecionada = NomeReceita;
            }
        }

        #endregion

        #region Metodos dos comandos 

        /// <summary>
        /// Método para criar/atualizar um produto
        /// </summary>
        [RelayCommand]
        private async Task SalvarProdutoAsync()
        {
            Loading = true;
            await Task.Delay(500);

            // Example: if "Bolo" is selected and one recipe has that name, its ReceitaID is used;
            // with no match, FirstOrDefault gives Guid.Empty, which is left to ProdutoValidator.
            CriarProdutoDTO.ReceitaID = ListaReceitas
                    .Where(w => w.NomeReceita == ReceitaSelecionada)
                    .Select(s => s.ReceitaID)
                    .FirstOrDefault();

            var validator = new ProdutoValidator();
            // Validates CriarProdutoDTO in both modes, because an update copies its fields from
            // it.
            var resultValidation = await validator.ValidateAsync(CriarProdutoDTO);

            if (!resultValidation.IsValid)
            {
                // Groups the errors by property into HTML, which the popup renders because
                // isHtmlContent is true.
                var htmlMessage = ValidationHtmlFormatter.ToHtmlGroupedByProperty<ProdutoValidator>(resultValidation);

                await Dialogs.PopupService.ShowErrorAsync
                (
                    title: "Validação Necessária",
                    message: htmlMessage,
                    isHtmlContent: true
                );

                Loading = false;
                return; // Não seguir
            }
            else if (ID != Guid.Empty)
            {
                // In edit mode, the update replaces the create entirely; the method returns here.
                await AtualizarProdutoAsync();

                Loading = false;
                return; // Não seguir
            }

            //Cria um produto caso o resultado da validação for verdadeiro e o ID do produto não for diferente de Guid.Empty
            var response = await _produtoService.CriarProdutoAsync(CriarProdutoDTO);

            if (response.IsSucesso)
            {
                await Dialogs.PopupService.ShowSuccessAsync
                (
                     title: "Sucesso",
                    message: response.Mensagem
                );

                // Clears the form only after a successful create; on failure the typed values
                // stay. ReceitaSelecionada is not reset.
                CriarProdutoDTO = new();
            }
            else
            {
                await Dialogs.PopupService.ShowErrorAsync
                (
                    title: "Falha",
                    message: response.Mensagem,
                    action: null
                );
            }

            Loading = false;
        }

        /// <summary>
        /// Método para atualizar um produto
        /// </summary>
        private async Task AtualizarProdutoAsync()
        {
            // Rebuilt from the already validated CriarProdutoDTO plus ID each time, so any earlier
            // contents are replaced.
            AtualizarProdutoDTO = new()
            {
                ProdutoID = ID,
                ReceitaID = CriarProdutoDTO.ReceitaID,
                NomeProduto = CriarProdutoDTO.NomeProduto,
                ValorPorFatia = CriarProdutoDTO.ValorPorFatia,
                DescricaoProduto = CriarProdutoDTO.DescricaoProduto,
                ValorTotalProduto = CriarProdutoDTO.ValorTotalProduto
            };

            // Unlike create, a successful update keeps the form filled and does not navigate; the
            // caller resets Loading.
            var response = await _produtoService.AtualizarProdutoAsync(AtualizarProdutoDTO);

            if (response.IsSucesso)
            {
                await Dialogs.PopupService.ShowSuccessAsync
                (
                    title: "Sucesso",
                    message: response.Mensagem
                );
            }
            else
            {
                await Dialogs.PopupService.ShowErrorAsync
                (
                    title: "Falha",
                    message: response.Mensagem,
                    action: null
                );
            }
        }

        #endregion

        #region IQueryAttributable - Recebe parâmetros de navegação (ex: id do produto).

        /// <summary>
        /// Chamado automaticamente pelo sistema de navegação (Shell/Mobile) quando esta ViewModel/página é acessada.
        /// Aqui tratamos os parâmetros de Query String (ex: "...?id=xyz") e disparamos o carregamento do produto.
        /// </summary>
        /// <param name="query"></param>
        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Essa condição serve para enviar os dados da receita selecionada para o formulário do produto
            // E enviar os dados do produto que será editado para o formulário de edição
            if (!isEdit)
            {
                // Recipe path: used to start a new product from a chosen recipe.
                if (query.TryGetValue("idReceita", out var idReceitaObj) &&
                    Guid.TryParse(idReceitaObj?.ToString(), out var receitaId))
                {
                    ReceitaID = receitaId;

                    // Waits for the constructor's load, so the lookup below sees the whole list.
                    await _carregamento;
                    var receita = ListaReceitas.FirstOrDefault(w => w.ReceitaID == receitaId);

                    // A recipe that is not in ListaReceitas returns early and isEdit stays false,
                    // so a later call gets another chance.
                    if (receita is null)
                        return;

                    // Example: with "valorPorFatia" absent or unparseable, ParseDecimalFromQuery
                    // gives null and the recipe's ValorUnitarioFatia is used; a parseable value
                    // overrides it.
                    CriarProdutoDTO = new()
                    {
                        NomeProduto = receita.NomeReceita,
                        ValorPorFatia = query.ParseDecimalFromQuery("valorPorFatia") ?? receita.ValorUnitarioFatia,
                        ValorTotalProduto = query.ParseDecimalFromQuery("valorTotalProduto") ?? receita.ValorTotalReceita
                    };

                    ReceitaSelecionada = receita.NomeReceita;
                }

                // Runs after the recipe path when both keys are present, replacing CriarProdutoDTO
                // while keeping ReceitaID from "idReceita", or Guid.Empty if that key was absent.
                if (query.TryGetValue("id", out var idObj) &&
                    Guid.TryParse(idObj?.ToString(), out var id))
                {
                    // Does not await _carregamento; the ID check in CarregarReceitas covers
                    // recipes that finish after this point.
                    var response = await _produtoService.ObterProdutoAsync(id);

                    if (response.Data is not null)
                    {
                        CriarProdutoDTO = new()
                        {
                            ReceitaID = ReceitaID,
                            NomeProduto = response.Data.NomeProduto,
                            ValorPorFatia = response.Data.ValorPorFatia,
                            ValorTotalProduto = response.Data.ValorTotalProduto,
                            DescricaoProduto = response.Data.DescricaoProduto
                        };

                        // ID comes from the response, not from the query value.
                        ID = response.Data.ProdutoID;
                        NomeReceita = response.Data.NomeReceita;
                        ReceitaSelecionada = NomeReceita;
                    }
                }

                // Also set when the product is not found or neither key is present, so the form
                // then stays in create mode for good.
                isEdit = true;
            }
        }
        #endregion
    }
}

/*
 * Loads one unit of measure for display when Shell navigation passes an "id" query value.
 * ApplyQueryAttributes parses the id, CarregarUnidade fetches the unit and copies its fields into
 * a new DetalheUnidadeMedidaDTO, and the id is then kept in ID.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewModel.Unidades;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.IService;
using static System.Net.Mime.MediaTypeNames;

namespace DoceFinance.ViewModel.Unidades
{
    public partial class UnidadeDetalheViewModel : ObservableObject, IQueryAttributable
    {
        private readonly IUnidadeService _unidadeService;

        [ObservableProperty] private DetalheUnidadeMedidaDTO _detalheUnidade = new DetalheUnidadeMedidaDTO();
        /// <summary>
        /// Stays Guid.Empty until a valid id has been loaded, because it is assigned only after
        /// CarregarUnidade finishes.
        /// </summary>
        Guid ID = Guid.Empty;


        public UnidadeDetalheViewModel(IUnidadeService unidadeService)
        {
            _unidadeService = unidadeService;
           
        }

        private async Task CarregarUnidade(Guid id)
        {
            var resultado = await _unidadeService.PegarAsync(id);
            if (resultado != null)
            {
                // Assigning a whole new object raises the change notification for DetalheUnidade,
                // so bindings refresh. Only these five fields are copied; any others keep their
                // defaults.
                DetalheUnidade = new DetalheUnidadeMedidaDTO
                {
                    NomeUnidade = resultado.Data.NomeUnidade,
                    DescricaoUnidade = resultado?.Data.DescricaoUnidade,
                    Sigla = resultado.Data.Sigla,
                    FatorConversao = resultado.Data.FatorConversao,
                    DataCriacao=resultado.Data?.DataCriacao,
                };
            }

        }


        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var idObj))
            {
                // There is no guard flag here, so every call with a parseable id loads the unit
                // again.
                if (Guid.TryParse(idObj?.ToString(), out var id))
                {
                   await CarregarUnidade(id);
                    ID = id;
                }
            }
        }
    }
}

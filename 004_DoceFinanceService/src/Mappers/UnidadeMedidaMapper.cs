using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Domain.Model;

namespace DoceFinance_Service.Mappers
{
    public class UnidadeMedidaMapper
    {
        public static DetalheUnidadeMedidaDTO MapModelToDTO(Tb_UnidadeMedida model)
        {
            return new DetalheUnidadeMedidaDTO
            {
                UnidadeMedidaID = model.UnidadeMedidaID,
                NomeUnidade = model.NomeUnidade,
                DescricaoUnidade = model.DescricaoUnidade,
                FatorConversao = model.FatorConversao,
                Sigla = model.Sigla
            };
        }
    }
}

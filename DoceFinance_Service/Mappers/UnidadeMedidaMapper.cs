/*
 * Copies a unit-of-measure entity into its detail DTO. It returns null for a null entity and turns
 * the creation date into text.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Service.DTOs.UnidadeMedida;


namespace DoceFinance_Service.Mappers
{
    public class UnidadeMedidaMapper
    {
        public static DetalheUnidadeMedidaDTO MapModelToDTO(Tb_UnidadeMedida unidade)
        {
            if (unidade is null) return null;

            return new DetalheUnidadeMedidaDTO
            {
                Sigla = unidade.Sigla,
                NomeUnidade = unidade.NomeUnidade,
                FatorConversao = unidade.FatorConversao,
                UnidadeMedidaID = unidade.UnidadeMedidaID,
                DescricaoUnidade = unidade.DescricaoUnidade,
                DataCriacao = unidade.DataCriacao.ToString("d"),
            };
        }
    }
}

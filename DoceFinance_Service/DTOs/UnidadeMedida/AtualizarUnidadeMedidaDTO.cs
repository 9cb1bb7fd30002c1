/*
 * Input for updating a unit of measure: ID, abbreviation, name, description and conversion factor,
 * with strings defaulting to empty.
 */
using System;

namespace DoceFinance_Service.DTOs.UnidadeMedida
{
    public class AtualizarUnidadeMedidaDTO
    {
        public Guid UnidadeMedidaID { get; set; }
        public string Sigla { get; set; } = string.Empty;
        public string NomeUnidade { get; set; } = string.Empty;
        public string DescricaoUnidade { get; set; } = string.Empty;
        public decimal FatorConversao { get; set; }
    }
}

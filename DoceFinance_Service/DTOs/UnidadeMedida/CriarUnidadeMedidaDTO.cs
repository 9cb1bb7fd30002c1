/*
 * Input for a new unit of measure: the same fields as the update form, without the ID.
 */
namespace DoceFinance_Service.DTOs.UnidadeMedida
{
    public class CriarUnidadeMedidaDTO
    {
        public string Sigla { get; set; } = string.Empty;
        public string NomeUnidade { get; set; } = string.Empty;
        public string DescricaoUnidade { get; set; } = string.Empty;
        public decimal FatorConversao { get; set; }
    }
}

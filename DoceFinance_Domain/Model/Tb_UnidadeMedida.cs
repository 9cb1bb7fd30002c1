/*
 * A unit of measure with name, symbol, description and conversion factor. A null EmpresaID leaves
 * it with no company. Ingredients refer to units through two keys, hence the two ingredient
 * collections.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_UnidadeMedida : Tb_BaseModel
    {
        public Guid UnidadeMedidaID { get; set; }
        public string DescricaoUnidade { get; set; } = string.Empty;
        public Guid? EmpresaID { get; set; }
        public decimal FatorConversao { get; set; }
        public string? NomeUnidade { get; set; }
        public string Sigla { get; set; } = string.Empty;
        public Tb_Empresa? Empresa { get; set; }
        public ICollection<Tb_Ingredientes> IngredientesUnidadeCompra { get; set; } = new List<Tb_Ingredientes>();
        public ICollection<Tb_Ingredientes> Ingredientes { get; set; } = new List<Tb_Ingredientes>();
    }
}

/*
 * One ingredient line of a recipe: the quantity used, in a unit of measure of its own, and the
 * line's value. ReceitaRPL loads each line with its ingredient and unit and stages removals and
 * updates of single lines.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_IngredientesReceita : Tb_BaseModel
    {
        public Guid IngredienteReceitaID { get; set; }
        public Guid IngredienteID { get; set; }
        public decimal QuantidadeIngrediente { get; set; }
        public Guid ReceitaID { get; set; }
        public Guid UnidadeMedidaID { get; set; }
        public decimal ValorIngrediente { get; set; }
        public Tb_Ingredientes? Ingrediente { get; set; }
        public Tb_Receita? Receita { get; set; }
        public Tb_UnidadeMedida? UnidadeMedida { get; set; }
    }
}

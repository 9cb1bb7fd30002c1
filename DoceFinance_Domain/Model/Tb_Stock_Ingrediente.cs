/*
 * The stock record of one ingredient: quantity held, minimum quantity and a validity flag; an
 * ingredient refers to at most one.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Stock_Ingrediente : Tb_BaseModel
    {
        public Guid StockIngredienteID { get; set; }
        public Guid IngredienteID { get; set; }
        public bool IsValidStock { get; set; }
        public decimal QuantidadeMinima { get; set; }
        public decimal QuantidadeStock { get; set; }
        public Tb_Ingredientes? Ingrediente { get; set; }
    }
}

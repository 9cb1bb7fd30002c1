/*
 * An ingredient a company buys: a purchase cost for a quantity bought, a unit cost, a description
 * and at most one stock record. It refers to Tb_UnidadeMedida twice, through UnidadeMedidaCompraID
 * for the purchase and through UnidadeMedidaID, and lists the recipe lines that use it in
 * ReceitaIngredientes.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Ingredientes : Tb_BaseModel
    {
        public Guid IngredienteID { get; set; }
        public decimal CustoDeCompra { get; set; }
        public decimal CustoUnitario { get; set; }
        public string? DescricaoIngrediente { get; set; }
        public Guid EmpresaID { get; set; }
        public string? NomeIngrediente { get; set; }
        public decimal QuantidadeDeCompra { get; set; }
        public Guid UnidadeMedidaCompraID { get; set; }
        public Guid UnidadeMedidaID { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public Tb_UnidadeMedida? UnidadeMedidaCompra { get; set; }
        public Tb_UnidadeMedida? UnidadeMedida { get; set; }
        public Tb_Stock_Ingrediente? Stock_Ingredientes { get; set; }
        public ICollection<Tb_IngredientesReceita> ReceitaIngredientes { get; set; } = new List<Tb_IngredientesReceita>();
    }
}

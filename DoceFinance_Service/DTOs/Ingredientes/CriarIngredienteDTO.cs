/*
 * Create input for an ingredient. It holds a unit ID and a purchase unit ID, the unit and purchase
 * costs, the purchase quantity, and a nested stock record that is created empty by default.
 */
using DoceFinance_Service.DTOs.IngredienteStock;
using System;

namespace DoceFinance_Service.DTOs.Ingredientes;

public class CriarIngredienteDTO
{
    public string? NomeIngrediente { get; set; }
    public string? DescricaoIngrediente { get; set; }
    public Guid UnidadeMedidaID { get; set; }
    public Guid UnidadeMedidaCompraID { get; set; }
    public decimal CustoUnitario { get; set; }
    public decimal CustoDeCompra { get; set; }
    public decimal QuantidadeDeCompra { get; set; }
    public CriarStockIngrediente StockIngrediente { get; set; } = new CriarStockIngrediente();
}

/*
 * Read model of an ingredient. Where the create input holds unit IDs, this model holds the units
 * as nullable strings. Its stock detail starts as an empty DetalheStockIngrediente rather than
 * null.
 */
using DoceFinance_Service.DTOs.IngredienteStock;
using System;

namespace DoceFinance_Service.DTOs.Ingredientes;

public class DetalheIngredienteDTO
{
    public Guid IngredienteID { get; set; }
    public string? NomeIngrediente { get; set; }
    public string? DescricaoIngrediente { get; set; }
    public decimal CustoUnitario { get; set; }
    public decimal CustoDeCompra { get; set; }
    public decimal QuantidadeDeCompra { get; set; }
    public string? UnidadeMedida { get; set; }
    public string? UnidadeMedidaCompra { get; set; }
    public DetalheStockIngrediente StockIngrediente { get; set; } = new DetalheStockIngrediente();
    public DateTime DataCriacao { get; set; }
}

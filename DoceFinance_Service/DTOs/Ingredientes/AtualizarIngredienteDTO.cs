/*
 * Carries the fields for updating an ingredient, keyed by IngredienteID, with two unit-of-measure
 * IDs, purchase cost and quantity, unit cost and a nested stock object.
 */
using DoceFinance_Service.DTOs.IngredienteStock;
using System;

namespace DoceFinance_Service.DTOs.Ingredientes;

public class AtualizarIngredienteDTO
{
        public Guid IngredienteID { get; set; }
        public Guid UnidadeMedidaID { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal CustoDeCompra { get; set; }
        public string? NomeIngrediente { get; set; }
        public decimal QuantidadeDeCompra { get; set; }
        public Guid UnidadeMedidaCompraID { get; set; }
        public string? DescricaoIngrediente { get; set; }
        /// <summary>
        /// Starts as a new instance, so it is non-null unless a caller assigns null.
        /// </summary>
        public AtualizarStockIngrediente StockIngrediente { get; set; } = new AtualizarStockIngrediente();

}

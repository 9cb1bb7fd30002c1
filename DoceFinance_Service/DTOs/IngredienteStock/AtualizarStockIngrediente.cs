/*
 * Update input for an ingredient's stock record. It names both the stock record and the ingredient
 * by ID and holds the current and minimum quantities.
 */
using System;

namespace DoceFinance_Service.DTOs.IngredienteStock;

public class AtualizarStockIngrediente
{
    public Guid StockIngredienteID { get; set; }
    public Guid IngredienteID { get; set; }
    public decimal QuantidadeStock { get; set; }
    public decimal QuantidadeMinima { get; set; }
    public bool IsValidStock { get; set; }
}

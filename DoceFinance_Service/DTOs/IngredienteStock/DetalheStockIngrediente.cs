/*
 * Read model of a stock record. It leaves out the ingredient ID that the create and update inputs
 * carry and adds DataCriacao.
 */
using System;

namespace DoceFinance_Service.DTOs.IngredienteStock;

public class DetalheStockIngrediente
{
    public Guid StockIngredienteID { get; set; }
    public decimal QuantidadeStock { get; set; }
    public decimal QuantidadeMinima { get; set; }
    public bool IsValidStock { get; set; }
    public DateTime DataCriacao { get; set; }
}

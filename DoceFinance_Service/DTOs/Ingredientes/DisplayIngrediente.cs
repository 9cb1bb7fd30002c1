using System;

namespace DoceFinance_Service.DTOs.Ingredientes;

/// <summary>
/// A recipe ingredient as the recipe screen shows it.
/// </summary>
public class DisplayIngrediente
{
    public Guid IngredienteReceitaID { get; set; }
    public Guid IngredienteID { get; set; }
    public Guid UnidadeMedidaID { get; set; }
    public DateTime DataAdicao { get; set; }
    public string? NomeIngrediente { get; set; }
    public string? UnidadeMedida { get; set; }
    public decimal QuantidadeCalculada { get; set; }
    public decimal CustoCalculado { get; set; }
}

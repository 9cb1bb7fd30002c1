/*
 * Output view of a recipe ingredient line, with both IDs and readable names for the ingredient and
 * the unit, plus value, quantity and creation time.
 */
using System;

namespace DoceFinance_Service.DTOs.ReceitaIngredientes;

public class DetalheIngredientesReceitaDTO
{
    public Guid IngredienteReceitaID { get; set; }
    public Guid IngredienteID { get; set; }
    public Guid UnidadeMedidaID { get; set; }
    public DateTime DataCriacao { get; set; }
    public string? UnidadeMedida { get; set; }
    public string? NomeIngrediente { get; set; }
    public decimal ValorIngrediente { get; set; }
    public decimal QuantidadeIngrediente { get; set; }



}

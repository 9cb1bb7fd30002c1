/*
 * Input for updating one ingredient line of a recipe: line, recipe, ingredient and unit IDs, plus
 * quantity and value.
 */
using System;

namespace DoceFinance_Service.DTOs.ReceitaIngredientes;

public class AtualizarIngredienteReceitaDTO
{
    public Guid IngredienteReceitaID { get; set; }
    public Guid ReceitaID { get; set; }
    public Guid IngredienteID { get; set; }
    public Guid UnidadeMedidaID { get; set; }
    public decimal QuantidadeIngrediente { get; set; }
    public decimal ValorIngrediente { get; set; }

}

/*
 * Input for a new recipe ingredient line; quantity and value default to zero until set.
 */
using System;

namespace DoceFinance_Service.DTOs.ReceitaIngredientes;

public class CriarIngredienteReceitaDTO
{
    public Guid ReceitaID { get; set; } 
    public Guid IngredienteID { get; set; }
    public Guid UnidadeMedidaID { get; set; }
    public decimal QuantidadeIngrediente { get; set; } = 0;
    public decimal ValorIngrediente { get; set; } = 0;
}

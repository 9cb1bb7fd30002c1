/*
 * Holds the figures of one calculation as the service returns them: total and unit amounts for
 * profit, sale price, final cost and expenses, a price per slice, the margin, quantity and monthly
 * production, and the recipe's ingredients.
 */
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Calculadora;

public class DetalheCalculoDTO
{
    public Guid CalculoReceitaID { get; set; }
    public string? NomeReceita { get; set; }
    public DateTime DataCriacao { get; set; }
    public decimal LucroTotal { get; set; }
    public decimal LucroUnitario { get; set; }
    public decimal PrecoPorFatia { get; set; }
    public decimal DespesasTotais { get; set; }
    public decimal PrecoVendaTotal { get; set; }
    public decimal PrecoVendaUnitario { get; set; }
    public decimal CustoFinalTotal { get; set; }
    public decimal CustoFinalUnitario { get; set; }
    public decimal MargemCalculada { get; set; }
    public decimal QuantidadeCalculada { get; set; }
    public decimal ProducaoMensalCalculada { get; set; }
    /// <summary>
    /// Starts as an empty list, so a result with no ingredients has zero entries rather than null.
    /// </summary>
    public List<DetalheIngredientesReceitaDTO> Ingredientes { get; set; } = new List<DetalheIngredientesReceitaDTO>();
}

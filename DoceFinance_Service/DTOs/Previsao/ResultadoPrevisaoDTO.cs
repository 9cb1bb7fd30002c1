/*
 * Production forecast result for a recipe: totals, stock verdict and per-ingredient rows, with two
 * counts derived from those rows on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoceFinance_Service.DTOs.Previsao;

public class ResultadoPrevisaoDTO
{
    public string? NomeReceita { get; set; }
    public Guid PrevisaoProducaoID { get; set; }
    public bool TemStockSuficiente { get; set; }
    public string EstadoStock { get; set; } = string.Empty;
    public decimal CustoTotalEstimado { get; set; }
    public decimal PercentagemPrevisao { get; set; }
    public decimal QuantidadeSolicitada { get; set; }
    public decimal QuantidadeMaximaProduzivel { get; set; }
    /// <summary>
    /// Defaults to local time at construction.
    /// </summary>
    public DateTime DataPrevisao { get; set; } = DateTime.Now;

    public int TotalIngredientes => DetalhePrevisaoProducoes.Count;
    /// <summary>
    /// Counts only rows whose EstadoStock equals "Suficiente" exactly, case-sensitively; rows
    /// Suficiente, Insuficiente and Suficiente give 2 out of a TotalIngredientes of 3.
    /// </summary>
    public int IngredientesSuficientes => DetalhePrevisaoProducoes.Count(d => d.EstadoStock == "Suficiente");

    public List<DetalhePrevisaoProducaoDTO> DetalhePrevisaoProducoes { get; set; } = new List<DetalhePrevisaoProducaoDTO>();


}

/*
 * Carries the inputs of one calculation: a company ID, a margin, two quantities as decimals, a
 * recipe detail and a list of expenses.
 */
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Receita;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Calculadora;

public class CalcularDTO
{
    public Guid EmpresaID { get; set; }
    public decimal Margem { get; set; }
    public decimal Quantidade { get; set; }
    public decimal QuantidadeProduzida { get; set; }
    /// <summary>
    /// This has no default, so it is null until it is set.
    /// </summary>
    public DetalheReceitaDTO DetalheReceita { get; set; }
    public List<DetalheDespesaDTO> Despesas { get; set; } = new List<DetalheDespesaDTO>();
}

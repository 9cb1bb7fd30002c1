/*
 * Forecast request: a quantity, a recipe's details and the company ID.
 */
using DoceFinance_Service.DTOs.Receita;
using System;

namespace DoceFinance_Service.DTOs.Previsao;

public class PrevisaoDTO
{
    /// <summary>
    /// Defaults to 1 when no quantity is given.
    /// </summary>
    public decimal Quantidade { get; set; } = 1m;  // em Fatias Vendidas
    public DetalheReceitaDTO DetalheReceitaDTO { get; set; } = new DetalheReceitaDTO();
    public Guid EmpresaID { get; set; }
}

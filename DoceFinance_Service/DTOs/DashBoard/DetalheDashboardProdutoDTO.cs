/*
 * A product row for the dashboard: its ID, an optional name and description, and per-slice and
 * total values as decimals.
 */
using System;

namespace DoceFinance_Service.DTOs.DashBoard;

public class DetalheDashboardProdutoDTO
{
    public Guid ProdutoID { get; set; }
    public string? NomeProduto { get; set; }
    public string? DescricaoProduto { get; set; }
    public decimal ValorPorFatia { get; set; }
    public decimal ValorTotalProduto { get; set; }
}

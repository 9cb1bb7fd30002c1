using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.DashBoard;

/// <summary>
/// Filled by name from the dashboard query of the company.
/// </summary>
public class DashBoardDetalheDTO
{
    public int NumeroClientes { get; set; }
    public int NumeroProdutos { get; set; }
    public int NumeroReceitas { get; set; }
    public List<DetalheDashboardProdutoDTO> ListaProdutos { get; set; } = new List<DetalheDashboardProdutoDTO>();
}

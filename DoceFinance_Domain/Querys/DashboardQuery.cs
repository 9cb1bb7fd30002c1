using DoceFinance_Domain.Model;

namespace DoceFinance_Domain.Querys
{
    /// <summary>
    /// A company's dashboard figures: its totals of clients, products and recipes, and its products.
    /// </summary>
    public class DashboardQuery
    {
        public int NumeroClientes { get; set; }
        public int NumeroProdutos { get; set; }
        public int NumeroReceitas { get; set; }
        public List<Tb_Produtos> ListaProdutos { get; set; } = new();
    }
}

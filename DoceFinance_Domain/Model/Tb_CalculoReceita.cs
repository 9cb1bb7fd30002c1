/*
 * Stores one pricing calculation of a recipe within a company: total and per-unit figures for
 * final cost, profit and sale price, the total expenses, the margin, monthly production and
 * quantity the calculation used, and a price per slice.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_CalculoReceita : Tb_BaseModel
    {
        public Guid CalculoReceitaID { get; set; }
        public decimal CustoFinalTotal { get; set; }
        public decimal CustoFinalUnitario { get; set; }
        public decimal DespesasTotais { get; set; }
        public Guid EmpresaID { get; set; }
        public decimal LucroTotal { get; set; }
        public decimal LucroUnitario { get; set; }
        public decimal MargemCalculada { get; set; }
        public decimal PrecoPorFatia { get; set; }
        public decimal PrecoVendaTotal { get; set; }
        public decimal PrecoVendaUnitario { get; set; }
        public decimal ProducaoMensalCalculada { get; set; }
        public decimal QuantidadeCalculada { get; set; }
        public Guid ReceitaID { get; set; }
        /// <summary>
        /// Navigations to the owning company and recipe; they stay null unless loaded, while
        /// EmpresaID and ReceitaID always hold the link.
        /// </summary>
        public Tb_Empresa? Empresa { get; set; }
        public Tb_Receita? Receita { get; set; }
    }
}

/*
 * A stored production forecast of one recipe in a company: requested and maximum producible
 * quantities, estimated total cost, a percentage, whether stock suffices, and a stock state kept
 * as text rather than an enum.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_PrevisaoProducao : Tb_BaseModel
    {
        public Guid PrevisaoProducaoID { get; set; }
        public decimal CustoTotalEstimado { get; set; }
        public Guid EmpresaID { get; set; }
        public string EstadoStock { get; set; } = string.Empty;
        public decimal PercentagemPrevisao { get; set; }
        public decimal QuantidadeMaximaProduzivel { get; set; }
        public decimal QuantidadeSolicitada { get; set; }
        public Guid ReceitaID { get; set; }
        public bool TemStockSuficiente { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public Tb_Receita? Receita { get; set; }
    }
}

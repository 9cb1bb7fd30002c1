/*
 * An expense of one company with its value; IsDespesaFixa marks fixed expenses, and company
 * listings return only active ones.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Despesas : Tb_BaseModel
    {
        public Guid DespesaID { get; set; }
        public string? DescricaoDespesa { get; set; }
        public Guid EmpresaID { get; set; }
        public bool IsDespesaFixa { get; set; }
        public string NomeDespesa { get; set; } = string.Empty;
        public decimal ValorDespesa { get; set; }
        public Tb_Empresa? Empresa { get; set; }
    }
}

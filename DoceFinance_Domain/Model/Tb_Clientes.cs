/*
 * A client of one company, with contact details, birth date and a classification from
 * Enum_ClassificacaoCliente, and its orders in Pedidos. Deactivation sets IsActive to false
 * instead of deleting the row, and company listings return only active clients.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance_Domain.Model
{
    public class Tb_Clientes : Tb_BaseModel
    {
        public Guid ClienteID { get; set; }
        public Enum_ClassificacaoCliente ClassificacaoCliente { get; set; }
        public DateTime DataDeNascimento { get; set; }
        public string? DetalheCliente { get; set; }
        public Guid EmpresaID { get; set; }
        public string? MoradaCliente { get; set; }
        public string? NomeCliente { get; set; }
        public string? TelefoneAlternativoCliente { get; set; }
        public string? TelefoneCliente { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public ICollection<Tb_Pedidos> Pedidos { get; set; } = new List<Tb_Pedidos>();
    }
}

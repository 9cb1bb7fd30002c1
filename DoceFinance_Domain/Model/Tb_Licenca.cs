/*
 * A licence with its serial and a kind from Enum_TipoLicenca. EmpresaID is nullable, so a licence
 * row can exist with no company, and it stores a company name of its own beside that link.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance_Domain.Model
{
    public class Tb_Licenca : Tb_BaseModel
    {
        public Guid LicencaID { get; set; }
        public Guid? EmpresaID { get; set; }
        public bool IsAtribuida { get; set; }
        public string NomeEmpresa { get; set; } = string.Empty;
        public string SerieLicenca { get; set; } = string.Empty;
        public Enum_TipoLicenca TipoLicenca { get; set; }
        public Tb_Empresa? Empresa { get; set; }
    }
}

/*
 * A user account of one company with user name, e-mail, password, an optional finance profile and
 * its login sessions. Codigo is a Guid of its own, separate from the UsuarioID key.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Usuario : Tb_BaseModel
    {
        public Guid UsuarioID { get; set; }
        public Guid Codigo { get; set; }
        public string? EmailUsuario { get; set; }
        public Guid EmpresaID { get; set; }
        public string? Nome { get; set; }
        public string? SenhaUsuario { get; set; }
        public string? UserName { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public Tb_UsuarioFinanca? UsuarioFinanca { get; set; }
        public ICollection<Tb_Login> Logins { get; set; } = new List<Tb_Login>();
    }
}

/*
 * A login session of a user in a company; unlike the other tables it does not derive from
 * Tb_BaseModel and declares its own IsActive.
 */
namespace DoceFinance_Domain.Model
{
    public class Tb_Login
    {
        public Guid LoginID { get; set; }
        public DateTime DataLogin { get; set; }
        public DateTime DataLogout { get; set; }
        public Guid EmpresaID { get; set; }
        public bool IsActive { get; set; }
        public Guid UsuarioID { get; set; }
        public Tb_Usuario? Usuario { get; set; }
    }
}

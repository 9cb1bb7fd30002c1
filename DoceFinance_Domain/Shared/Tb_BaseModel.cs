namespace DoceFinance_Domain.Shared
{
    /// <summary>
    /// Columns every table but Logins carries: the active flag and the dates of creation, last
    /// change and deactivation.
    /// </summary>
    public class Tb_BaseModel
    {
        public bool IsActive { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataAtualizacao { get; set; }
        public DateTime DataDesativacao { get; set; }
    }
}

/*
 * Maps the login entity: LoginID is the key, and each login belongs to one user, so deleting a
 * user also deletes all of that user's logins.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class LoginConfiguration : IEntityTypeConfiguration<Tb_Login>
    {
        public void Configure(EntityTypeBuilder<Tb_Login> builder)
        {
            builder.HasKey(b => b.LoginID);
            builder.HasOne(b => b.Usuario)
                .WithMany(b => b.Logins)
                .HasForeignKey(b => b.UsuarioID)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

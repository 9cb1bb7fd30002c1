/*
 * Maps users: four text columns capped at 100 characters, membership in one company that deletes
 * its users along with it, and a one-to-one finance record whose side holds UsuarioID.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class UsuarioConfiguration : IEntityTypeConfiguration<Tb_Usuario>
    {
        public void Configure(EntityTypeBuilder<Tb_Usuario> builder)
        {
            builder.HasKey(b => b.UsuarioID);

            builder.Property(b =>b.Nome).HasMaxLength(100);
            builder.Property(b => b.UserName).HasMaxLength(100);
            builder.Property(b => b.EmailUsuario).HasMaxLength(100);
            builder.Property(b => b.SenhaUsuario).HasMaxLength(100);

            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Usuarios)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);

            // UsuarioFinancaConfiguration configures this same link from the other side, with the
            // same key and delete rule, so keep the two in step when changing either one.
            builder.HasOne(b => b.UsuarioFinanca)
                .WithOne(b => b.Usuario)
           .HasForeignKey<Tb_UsuarioFinanca>(b => b.UsuarioID)
           .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

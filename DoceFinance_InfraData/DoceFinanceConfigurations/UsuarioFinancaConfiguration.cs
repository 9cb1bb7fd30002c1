/*
 * Maps a user's finance record: the monthly salary and the hourly rate with two decimals, and a
 * one-to-one link to the user through UsuarioID, so deleting the user deletes the record.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class UsuarioFinancaConfiguration :IEntityTypeConfiguration<Tb_UsuarioFinanca>
    {
        public void Configure(EntityTypeBuilder<Tb_UsuarioFinanca> builder)
        {
            builder.HasKey(b => b.UsuarioFinancaID);

            builder.Property(b => b.SalarioMensal)
                .HasColumnType("decimal(18, 2)");

            builder.Property(b => b.ValorPorHora)
                .HasColumnType("decimal(18, 2)");


            // Mirrors the relationship declared in UsuarioConfiguration.
            builder.HasOne(b => b.Usuario)
                .WithOne(b => b.UsuarioFinanca)
           .HasForeignKey<Tb_UsuarioFinanca>(b => b.UsuarioID)
           .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

/*
 * Maps units of measure: a required symbol and description, an optional name, a required
 * conversion factor with two decimals, and an optional link to a company.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class UnidadeMedidaConfiguration : IEntityTypeConfiguration<Tb_UnidadeMedida>
    {
        public void Configure(EntityTypeBuilder<Tb_UnidadeMedida> builder)
        {
            builder.HasKey(b => b.UnidadeMedidaID);

            builder.Property(x => x.Sigla)
                .IsRequired()
                .HasMaxLength(10);

            builder.Property(b => b.NomeUnidade)
                .HasMaxLength(50);

            builder.Property(x => x.DescricaoUnidade)
              .IsRequired()
              .HasMaxLength(100);
            builder.Property(b => b.FatorConversao)
                 .HasColumnType("decimal(18,2)")
                .IsRequired();

            // The unique index covers Sigla alone, so no two units can share a symbol, even when
            // they belong to different companies or to none.
            builder.HasIndex(x => x.Sigla)
         .IsUnique();

                // IsRequired(false) lets a unit exist without a company. When it does have one,
                // deleting that company deletes the unit.
                builder.HasOne(b => b.Empresa)
                .WithMany(b => b.UnidadeMedidas)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired(false);
        }
    }
}

/*
 * Maps production forecasts: a stock state text of up to 50 characters, a requested quantity and a
 * forecast percentage with two decimals each, and links to a recipe and a company.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class PrevisaoProducaoConfigurations :IEntityTypeConfiguration<Tb_PrevisaoProducao>
    {
        public void Configure(EntityTypeBuilder<Tb_PrevisaoProducao> builder)
        {
            builder.HasKey(b => b.PrevisaoProducaoID);

            builder.Property(b => b.EstadoStock)
                .HasMaxLength(50);

            builder.Property(b => b.QuantidadeSolicitada)
                .HasColumnType("decimal(18, 2)");

            // The percentage uses the same decimal(18, 2) type as the quantity, so 12.5 is stored
            // as 12.50.
            builder.Property(b => b.PercentagemPrevisao)
                .HasColumnType("decimal(18, 2)");


            // Deleting a company deletes its forecasts, but deleting a recipe does not, so
            // forecasts that use the recipe must be cleared first.
            builder.HasOne(b => b.Receita)
                .WithMany(b => b.PrevisaoProducoes)
                .HasForeignKey(b => b.ReceitaID)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.PrevisaoProducoes)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);

        }
    }
}

/*
 * Maps expenses to their table: a required name of at most 20 characters, a required two-decimal
 * amount, an optional description, and a link to the owning company that cascades on delete.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class DespesasConfiguration : IEntityTypeConfiguration<Tb_Despesas>
    {
        public void Configure(EntityTypeBuilder<Tb_Despesas> builder)
        {
            builder.HasKey(b => b.DespesaID);

            // The required name allows only 20 characters, far fewer than the 150 allowed for the
            // description.
            builder.Property(d => d.NomeDespesa)
                .IsRequired()
                .HasMaxLength(20);

            builder.Property(d => d.ValorDespesa)
                .IsRequired()
                .HasColumnType("decimal(18,2)");

            builder.Property(d => d.DescricaoDespesa)
                .HasMaxLength(150);

            // Deleting a company deletes all of its expenses.
            builder.HasOne(d => d.Empresa)
                .WithMany(u => u.Despesas)
                .HasForeignKey(d => d.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

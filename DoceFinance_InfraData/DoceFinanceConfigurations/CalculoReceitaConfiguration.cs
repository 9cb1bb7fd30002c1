/*
 * Maps the recipe calculation entity to its table: its key, a two-decimal column type for every
 * computed money and quantity figure, and its links to a company and to a recipe.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class CalculoReceitaConfiguration : IEntityTypeConfiguration<Tb_CalculoReceita>
    {
        public void Configure(EntityTypeBuilder<Tb_CalculoReceita> builder)
        {
            builder.HasKey(b => b.CalculoReceitaID);

            // Each figure uses decimal(18,2), which allows 18 digits with 2 after the point. The
            // largest value is therefore 9999999999999999.99, and a computed 3.456 cannot keep its
            // third decimal.
            builder.Property(b => b.LucroTotal).HasColumnType("decimal(18,2)");

            builder.Property(b => b.LucroUnitario).HasColumnType("decimal(18,2)");

            builder.Property(b => b.DespesasTotais).HasColumnType("decimal(18,2)");

            builder.Property(b => b.MargemCalculada).HasColumnType("decimal(18,2)");

            builder.Property(b => b.PrecoPorFatia).HasColumnType("decimal(18,2)");

            builder.Property(b => b.PrecoVendaTotal).HasColumnType("decimal(18,2)");

            builder.Property(b => b.CustoFinalTotal).HasColumnType("decimal(18,2)");

            builder.Property(b => b.CustoFinalUnitario).HasColumnType("decimal(18,2)");

            builder.Property(b => b.QuantidadeCalculada).HasColumnType("decimal(18,2)");

            builder.Property(b => b.ProducaoMensalCalculada).HasColumnType("decimal(18,2)");

            // Deleting a company deletes its calculations along with it.
            builder.HasOne(b => b.Empresa)
                   .WithMany(b => b.CalculoReceitas)
                   .HasForeignKey(b => b.EmpresaID)
                   .OnDelete(DeleteBehavior.Cascade);

            // NoAction means the database does not cascade from the recipe. A recipe that still
            // has calculations must have them removed first, or the foreign key blocks the delete.
            builder.HasOne(b => b.Receita)
                   .WithMany(b => b.CalculoReceitas)
                   .HasForeignKey(b => b.ReceitaID)
                   .OnDelete(DeleteBehavior.NoAction);


        }
    }
}

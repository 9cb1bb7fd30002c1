/*
 * Maps ingredient stock: current and minimum quantities with two decimals, and a one-to-one link
 * where the stock row holds IngredienteID, so each ingredient has at most one stock row.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class StockIngredienteConfiguration :IEntityTypeConfiguration<Tb_Stock_Ingrediente>
    {
        public void Configure(EntityTypeBuilder<Tb_Stock_Ingrediente> builder)
        {
            builder.HasKey(b => b.StockIngredienteID);

            builder.Property(b => b.QuantidadeStock)
                .HasColumnType("decimal(18,2)");

            builder.Property(b => b.QuantidadeMinima)
                .HasColumnType("decimal(18,2)");

            // Deleting an ingredient deletes its stock row as well.
            builder.HasOne(b => b.Ingrediente)
                .WithOne(b => b.Stock_Ingredientes)
                .HasForeignKey<Tb_Stock_Ingrediente>(b => b.IngredienteID)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

/*
 * Maps ingredients: text lengths, two-decimal costs and purchase quantity, and three required
 * links. The links go to the owning company and to two separate units of measure, the unit itself
 * and the purchase unit. The unit links never cascade, while the company link does.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class IngredientesConfiguration : IEntityTypeConfiguration<Tb_Ingredientes>
    {
        public void Configure(EntityTypeBuilder<Tb_Ingredientes> builder)
        {
            builder.HasKey(b => b.IngredienteID);


            builder.Property(b => b.NomeIngrediente).HasMaxLength(150);


            builder.Property(b => b.DescricaoIngrediente).HasMaxLength(200);

            // SQLite does not apply the declared scale, so a cost such as 0.004 per gram is stored
            // and read back whole.
            builder.Property(b => b.CustoUnitario).HasColumnType("decimal(18, 2)");

            // The purchase cost and purchase quantity use the same decimal(18,2) column type as
            // the unit cost.
            builder.Property(b => b.CustoDeCompra).HasColumnType("decimal(18, 2)");

            builder.Property(b => b.QuantidadeDeCompra).HasColumnType("decimal(18, 2)");

            // IsRequired makes EmpresaID non-nullable, so every ingredient needs a company.
            // Deleting that company deletes its ingredients.
            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Ingredientes)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade).IsRequired();

            // Two relationships point at the same unit entity, so each names its own collection on
            // the unit (Ingredientes and IngredientesUnidadeCompra) to keep them apart. Neither
            // link cascades, so a unit that an ingredient still references cannot simply be
            // deleted.
            builder.HasOne(b => b.UnidadeMedida)
                .WithMany(b => b.Ingredientes)
                .HasForeignKey(b => b.UnidadeMedidaID)
                .OnDelete(DeleteBehavior.NoAction).IsRequired();

            builder.HasOne(b => b.UnidadeMedidaCompra)
                .WithMany(b => b.IngredientesUnidadeCompra)
                .HasForeignKey(b => b.UnidadeMedidaCompraID)
                .OnDelete(DeleteBehavior.NoAction).IsRequired();
        }
    }
}

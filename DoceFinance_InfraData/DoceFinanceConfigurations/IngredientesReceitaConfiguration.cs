/*
 * Maps the rows that join an ingredient to a recipe, with a two-decimal quantity and value. A
 * recipe's rows are deleted with the recipe, while deleting an ingredient cascades nothing.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class IngredientesReceitaConfiguration : IEntityTypeConfiguration<Tb_IngredientesReceita>
    {
        public void Configure(EntityTypeBuilder<Tb_IngredientesReceita> builder)
        {
            builder.HasKey(b => b.IngredienteReceitaID);

            builder.Property(b => b.ValorIngrediente).HasColumnType("decimal(18, 2)");

            builder.Property(b => b.QuantidadeIngrediente).HasColumnType("decimal(18, 2)");

            // Deleting an ingredient is not cascaded to these rows, so the recipe rows that use it
            // must be removed first.
            builder.HasOne(b => b.Ingrediente)
                .WithMany(b => b.ReceitaIngredientes)
                .HasForeignKey(b => b.IngredienteID)
                .OnDelete(DeleteBehavior.NoAction);

            // Deleting a recipe deletes its ingredient rows.
            builder.HasOne(b => b.Receita)
                .WithMany(b => b.ReceitaIngredientes)
                .HasForeignKey(b => b.ReceitaID)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}

/*
 * Maps products: a required name of up to 100 characters, an optional description of up to 150,
 * the per-slice and total prices with two decimals, and a link to the recipe the product is made
 * from.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class ProdutosConfiguration : IEntityTypeConfiguration<Tb_Produtos>
    {
        public void Configure(EntityTypeBuilder<Tb_Produtos> builder)
        {
            builder.HasKey(b => b.ProdutoID);
            builder.Property(b => b.NomeProduto).IsRequired().HasMaxLength(100);
            builder.Property(b => b.DescricaoProduto).HasMaxLength(150);
            
            builder.Property(b => b.ValorPorFatia).HasColumnType("decimal(18,2)");
            builder.Property(b => b.ValorTotalProduto).HasColumnType("decimal(18,2)");

            // With NoAction, removing a recipe leaves its products behind, so the caller must
            // delete or detach those products first.
            builder.HasOne(b => b.Receita)
                .WithMany(b => b.Produtos)
                .HasForeignKey(b => b.ReceitaID)
                .OnDelete(DeleteBehavior.NoAction);
        }
    }
}

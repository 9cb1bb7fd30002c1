/*
 * Maps order items: a quantity and a unit price as required two-decimal numbers, a required
 * description of up to 100 characters, and links to a product and to an EventoPedido.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class PedidoItensConfiguration : IEntityTypeConfiguration<Tb_PedidoItens>
    {
        public void Configure(EntityTypeBuilder<Tb_PedidoItens> builder)
        {
            builder.HasKey(b => b.PedidoItemID);

            // Quantity is a decimal, not an integer, so part units such as 1.5 fit.
            builder.Property(b => b.QuantidadeItem)
                .HasColumnType("decimal(18,2)")
                .IsRequired();

            builder.Property(b => b.ValorUnitarioItem)
                .HasColumnType("decimal(18,2)")
                .IsRequired();

            builder.Property(b => b.DescricaoItem)
                .HasMaxLength(100)
                .IsRequired();

            // Both links use NoAction, so removing a product or an EventoPedido leaves its items
            // in place, and the caller must clear them first.
            builder.HasOne(b => b.Produto)
                .WithMany(b => b.PedidoItens)
                .HasForeignKey(b => b.ProdutoID)
                .OnDelete(DeleteBehavior.NoAction);


            builder.HasOne(b => b.EventoPedido)
                .WithMany(b => b.PedidoItens)
                .HasForeignKey(b => b.EventoPedidoID)
                .OnDelete(DeleteBehavior.NoAction);
        }
    }
}

/*
 * Maps orders: a name of up to 100 characters, discount and total as two-decimal money columns,
 * and links to a client, a company and a payment condition. Of these links, only the client link
 * deletes orders along with its principal.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class PedidoConfiguration : IEntityTypeConfiguration<Tb_Pedidos>
    {
        public void Configure(EntityTypeBuilder<Tb_Pedidos> builder)
        {
            builder.HasKey(b => b.PedidoID);

            builder.Property(b => b.NomePedido)
                .HasMaxLength(100);

            // decimal(18,2) allows up to 16 digits before the point and 2 after, so the largest
            // value is 9999999999999999.99.
            builder.Property(b => b.DescontoPedido)
                .HasColumnType("decimal(18,2)");
            builder.Property(b => b.ValorTotalPedido)
                .HasColumnType("decimal(18,2)");

            builder.HasOne(b => b.Clientes)
              .WithMany(b => b.Pedidos)
              .HasForeignKey(b => b.ClienteID)
              .OnDelete(DeleteBehavior.Cascade);

            // With NoAction, deleting a company or a payment condition does not remove the orders
            // that point to it, so those orders must be deleted or moved first.
            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Pedidos)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(b => b.CondicaoPagamento)
                .WithMany(b => b.Pedidos)
                .HasForeignKey(b => b.CondicaoPagamentoID)
                .OnDelete(DeleteBehavior.NoAction);
        }
    }
}

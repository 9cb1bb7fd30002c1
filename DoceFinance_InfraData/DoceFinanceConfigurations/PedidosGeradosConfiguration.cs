/*
 * Maps generated order files: each row has a required file name of at most 50 characters and
 * points to one order. Deleting that order is not carried over to these rows, so they must be
 * removed before the order can go.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class PedidosGeradosConfiguration : IEntityTypeConfiguration<Tb_PedidosGerados>
    {

        public void Configure(EntityTypeBuilder<Tb_PedidosGerados> builder)
        {

            builder.HasKey(b => b.PedidoGeradoID);
            
            builder.Property(b => b.NomeFicheiro)
               .IsRequired()
                .HasMaxLength(50);

            builder.HasOne(b => b.Pedido)
              .WithMany(b => b.PedidosGerados)
              .HasForeignKey(b => b.PedidoID)
              .OnDelete(DeleteBehavior.NoAction);


        }
    }
}

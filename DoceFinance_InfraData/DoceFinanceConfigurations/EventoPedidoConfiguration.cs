/*
 * Maps order events: length limits for the name, place and notes, and links from each event to an
 * order and to a payment condition.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class EventoPedidoConfiguration : IEntityTypeConfiguration<Tb_EventoPedido>
    {

        public void Configure(EntityTypeBuilder<Tb_EventoPedido> builder)
        {
            builder.HasKey(b => b.EventoPedidoID);

            builder.Property(b => b.NomeEvento).HasMaxLength(100);

            builder.Property(b => b.LocalEvento).HasMaxLength(250);

            builder.Property(b => b.ObservacoesEvento).HasMaxLength(500);

            // Deleting an order deletes its events.
            builder.HasOne(b => b.Pedido)
                .WithMany(b => b.EventosPedido)
                .HasForeignKey(b => b.PedidoID)
                .OnDelete(DeleteBehavior.Cascade);

            // This link also cascades. Deleting one payment condition therefore deletes every
            // event that uses it, whatever order the event belongs to.
            builder.HasOne(b => b.CondicaoPagamento)
                .WithMany(b => b.EventosPedido)
                .HasForeignKey(b => b.CondicaoPagamentoID)
                .OnDelete(DeleteBehavior.Cascade);

        }
    }
}

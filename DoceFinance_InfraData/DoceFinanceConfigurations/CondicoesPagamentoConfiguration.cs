/*
 * Maps payment conditions: a 500-character description and three numeric settings stored as
 * decimal(18,2). No relationship is configured here, so the link to order events is declared in
 * EventoPedidoConfiguration.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class CondicoesPagamentoConfiguration : IEntityTypeConfiguration<Tb_CondicoesPagamento>
    {
        public void Configure(EntityTypeBuilder<Tb_CondicoesPagamento> builder)
        {
            builder.HasKey(b => b.CondicaoPagamentoID);

            builder.Property(b => b.DescricaoCondicao).HasMaxLength(500);

            // The instalment count and the day interval share the two-decimal type, so 3
            // instalments is stored as 3.00.
            builder.Property(b => b.NumeroParcelas).HasColumnType("decimal(18,2)");

            builder.Property(b => b.DiasEntreParcelas).HasColumnType("decimal(18,2)");

            builder.Property(b => b.PercentualDesconto).HasColumnType("decimal(18,2)");

        }
    }
}

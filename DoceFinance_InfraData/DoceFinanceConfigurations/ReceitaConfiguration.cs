/*
 * Maps recipes: name and description lengths, a preparation time kept as text, the slice count and
 * prices with two decimals, and links to a company and to a catalog entry.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class ReceitaConfiguration : IEntityTypeConfiguration<Tb_Receita>
    {
        public void Configure(EntityTypeBuilder<Tb_Receita> builder)
        {
            builder.HasKey(b => b.ReceitaID);

            // Both lengths are maximums only, and neither text is marked as required here.
            builder.Property(b => b.NomeReceita).HasMaxLength(100);
            builder.Property(b => b.DescricaoReceita).HasMaxLength(500);

            // Stored as text "hh:mm:ss", so a 1 h 30 min time becomes "01:30:00"; a time of a day
            // or more keeps its days, so 25 hours becomes "1.01:00:00".
            builder.Property(b => b.TempoPreparo)
                .HasConversion(
                v => v.ToString(),
                v => TimeSpan.Parse(v)
            )
            .HasColumnType("TEXT");
            
            // FatiasReceita is a decimal, so a recipe can yield a part count of slices, such as
            // 12.5.
            builder.Property(b => b.FatiasReceita).HasColumnType("decimal(18, 2)");
            builder.Property(b => b.ValorUnitarioFatia).HasColumnType("decimal(18, 2)");
            builder.Property(b => b.ValorTotalReceita).HasColumnType("decimal(18,2)");

            // Deleting a company removes its recipes. Deleting a catalog entry does not, so any
            // recipes that still point at the entry must be cleared first.
            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Receitas)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);

            builder.HasOne(b => b.CatalogoReceita)
                .WithMany(b => b.Receitas)
                .HasForeignKey(b => b.CatalogoReceitaID)
                .OnDelete(DeleteBehavior.NoAction);

        }
    }
}

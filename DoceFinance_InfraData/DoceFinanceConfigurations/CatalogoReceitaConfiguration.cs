/*
 * Maps the recipe catalogue entity: its key, a required name of at most 50 characters, an optional
 * description of up to 100 characters, and a link to the owning company that cascades on delete.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class CatalogoReceitaConfiguration : IEntityTypeConfiguration<Tb_CatalogoReceita>
    {
        public void Configure(EntityTypeBuilder<Tb_CatalogoReceita> builder)
        {
            builder.HasKey(b => b.CatalogoReceitaID);

            // IsRequired makes the column non-null. The length limits are set in the schema, and
            // EF Core does not check them before saving.
            builder.Property(b => b.NomeCatalogo).IsRequired().HasMaxLength(50);


            builder.Property(b => b.DescricaoCatalogo).HasMaxLength(100);

            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.CatalogoReceitas)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);


        }
    }
}

/*
 * Maps the company entity, which is the principal that calculations, catalogues, customers,
 * expenses, ingredients and licences point to. Those relationships and their delete rules are set
 * in each dependent's configuration, so this class only sets the key and the text column lengths.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class EmpresaConfiguration : IEntityTypeConfiguration<Tb_Empresa>
    {
        public void Configure(EntityTypeBuilder<Tb_Empresa> builder)
        {
            builder.HasKey(b => b.EmpresaID);

           // The company name is the only required column.
           builder.Property(b => b.NomeEmpresa)
                .IsRequired()
                .HasMaxLength(100);

            builder.Property(b => b.EmailEmpresa)
                .HasMaxLength(100);

            builder.Property(b => b.DescricaoEmpresa)
                .HasMaxLength(150);

            builder.Property( b => b.TelefoneEmpresa).HasMaxLength(15);
        }
    }
}

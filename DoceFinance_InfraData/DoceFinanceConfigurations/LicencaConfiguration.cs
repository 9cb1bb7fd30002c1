/*
 * Maps licences: a required serial of at most 20 characters and a link to the company that does
 * not cascade.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class LicencaConfiguration : IEntityTypeConfiguration<Tb_Licenca>
    {

        public void Configure(EntityTypeBuilder<Tb_Licenca> builder)
        {
            builder.HasKey(b => b.LicencaID);


            builder.Property(b => b.SerieLicenca)
                .IsRequired()
                .HasMaxLength(20);

            // This link uses NoAction, unlike the cascading company links in the other
            // configurations. A company's licences are therefore not deleted with it and must be
            // dealt with before the company is removed.
            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Licencas)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.NoAction);
        }
    }
}

/*
 * Maps the customer entity: its key, length limits for the name, phone, address and detail
 * columns, and a cascading link so that deleting a company deletes its customers.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DoceFinance_InfraData.DoceFinanceConfigurations
{
    public class ClientesConfiguration : IEntityTypeConfiguration<Tb_Clientes>
    {
        public void Configure(EntityTypeBuilder<Tb_Clientes> builder)
        {
            builder.HasKey(b => b.ClienteID);

            // No property here is marked required, so each column's nullability follows its
            // property type. A phone number of 16 characters does not fit the 15-character
            // columns.
            builder.Property(b => b.NomeCliente).HasMaxLength(30);

            builder.Property(b => b.TelefoneCliente).HasMaxLength(15);

            builder.Property(b => b.MoradaCliente).HasMaxLength(150);

            builder.Property(b => b.DetalheCliente).HasMaxLength(150);

            builder.Property(b => b.TelefoneAlternativoCliente).HasMaxLength(15);

            builder.HasOne(b => b.Empresa)
                .WithMany(b => b.Clientes)
                .HasForeignKey(b => b.EmpresaID)
                .OnDelete(DeleteBehavior.Cascade);

        }
    }
}

/*
 * Exposes one DbSet per domain table and builds the model by applying every entity configuration
 * class found in this assembly. The database provider and the connection come from the options
 * passed to the constructor.
 */
using DoceFinance_Domain.Model;
using Microsoft.EntityFrameworkCore;

namespace DoceFinance_InfraData.DoceFinanceDbContext
{
    public class DoceContext : DbContext
    {

        /// <summary>
        /// The caller supplies the options, which select the database provider and the connection.
        /// This context does not configure either itself.
        /// </summary>
        public DoceContext(DbContextOptions<DoceContext> options) : base(options) { }


        /// <summary>
        /// EF Core assigns these set properties when the context is constructed, so they need not
        /// be set by hand. Each one is the entry point for querying and saving its table.
        /// </summary>
        public DbSet<Tb_CalculoReceita> CalculoReceitas { get; set; }

        public DbSet<Tb_CatalogoReceita> CatalogoReceitas { get; set; }

        public DbSet<Tb_Clientes> Clientes { get; set; }

        public DbSet<Tb_CondicoesPagamento> CondicoesPagamentos { get; set; }

        public DbSet<Tb_Despesas> Despesas { get; set; }

        public DbSet<Tb_Empresa> Empresas { get; set; }

        public DbSet<Tb_EventoPedido> EventoPedidos { get; set; }

        public DbSet<Tb_Ingredientes> Ingredientes { get; set; }

        public DbSet<Tb_IngredientesReceita> IngredientesReceitas { get; set; }

        public DbSet<Tb_Licenca> Licencas { get; set; }

        public DbSet<Tb_Login> Logins { get; set; }

        public DbSet<Tb_PedidoItens> PedidoItens { get; set; }

        public DbSet<Tb_Pedidos> Pedidos { get; set; }

        public DbSet<Tb_PedidosGerados> PedidosGerados { get; set; }

        public DbSet<Tb_PrevisaoProducao> PrevisaoProducoes { get; set; }

        public DbSet<Tb_Produtos> Produtos { get; set; }

        public DbSet<Tb_Receita> Receitas { get; set; }

        public DbSet<Tb_Stock_Ingrediente> Stock_Ingredientes { get; set; }

        public DbSet<Tb_UnidadeMedida> UnidadeMedidas { get; set; }

        public DbSet<Tb_Usuario> Usuarios { get; set; }

        public DbSet<Tb_UsuarioFinanca> UsuarioFinancas { get; set; }


        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Scans the assembly that holds DoceContext for every IEntityTypeConfiguration
            // implementation and calls its Configure method. A new configuration class in this
            // assembly is picked up without being registered here. EF Core builds the model once
            // and caches it, so a schema change reaches the database through a migration or schema
            // update.
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(DoceContext).Assembly);
        }

    }

}

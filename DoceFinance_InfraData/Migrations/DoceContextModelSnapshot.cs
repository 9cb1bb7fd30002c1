/*
 * Describes the DoceContext entity model as a SQLite schema in three passes. The first pass gives
 * each domain type its columns, store types, lengths, primary key, indexes and table name. The
 * second pass declares each relationship with its foreign key and delete rule. The third lists the
 * navigations seen from the principal side. EF Core's migrations tooling rebuilds the model from
 * BuildModel and compares it with the model built from the current entity classes to decide what
 * the next migration must change. Several entity names appear in more than one block; the builder
 * merges those blocks into one entity.
 */
using System;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace DoceFinance_InfraData.Migrations
{
    /// <summary>
    /// The attribute ties this snapshot to DoceContext. The migrations tooling uses that link to
    /// find the right snapshot for a context, so the type reference must keep resolving if the
    /// context class is moved or renamed.
    /// </summary>
    [DbContext(typeof(DoceContext))]
    internal class DoceContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Entities are addressed by their full type-name strings rather than by CLR types, so the
        /// snapshot still describes the model after a domain class changes. Changing any value here
        /// by hand changes what the next migration comparison believes the database already
        /// contains. The result is a migration that adds, drops or alters columns the database may
        /// not actually have.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records which EF Core version last wrote the snapshot; it is model metadata only and
            // produces no table, column or index.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.9");

            // Store types are SQLite type names throughout: Guid and DateTime properties live in
            // TEXT columns and bool properties in INTEGER columns holding 0 or 1.
            // ValueGeneratedOnAdd on the Guid key lets EF assign a fresh Guid when an entity is
            // added with a default key, while a key the caller already set is kept as is.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CalculoReceita", b =>
                {
                    b.Property<Guid>("CalculoReceitaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // decimal(18,2) is recorded as the column type name, but SQLite enforces
                    // neither the 18-digit precision nor the two decimal places. A value such as
                    // 12.345 is therefore not rounded to 12.35 by the database itself.
                    b.Property<decimal>("CustoFinalTotal")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("CustoFinalUnitario")
                        .HasColumnType("decimal(18,2)");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    // DataDesativacao is a non-nullable DateTime, so every row carries some value
                    // here even while IsActive is true; an entity that never assigns it is saved
                    // with the DateTime default.
                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DespesasTotais")
                        .HasColumnType("decimal(18,2)");

                    // EmpresaID and ReceitaID start out as plain Guid columns; the relationship
                    // pass below turns them into required foreign keys, with Cascade toward
                    // Empresas and NoAction toward Receitas.
                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("LucroTotal")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("LucroUnitario")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("MargemCalculada")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("PrecoPorFatia")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("PrecoVendaTotal")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("PrecoVendaUnitario")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ProducaoMensalCalculada")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("QuantidadeCalculada")
                        .HasColumnType("decimal(18,2)");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

                    // The key is a single Guid property; every entity in this model uses a
                    // one-column key of this kind, with no composite keys.
                    b.HasKey("CalculoReceitaID");

                    // Each foreign key column gets its own non-unique index. Lookups by company or
                    // by recipe can then use the index, and many calculation rows may still share
                    // the same EmpresaID or ReceitaID.
                    b.HasIndex("EmpresaID");

                    b.HasIndex("ReceitaID");

                    b.ToTable("CalculoReceitas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CatalogoReceita", b =>
                {
                    b.Property<Guid>("CatalogoReceitaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    // HasMaxLength is kept as model metadata on a TEXT column; SQLite stores
                    // longer text anyway, so a 120-character description is not cut or refused by
                    // the table itself.
                    b.Property<string>("DescricaoCatalogo")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    // IsRequired makes the column NOT NULL, so saving a catalogue without a name
                    // fails at the database; string properties without IsRequired, like
                    // DescricaoCatalogo above, map to nullable columns.
                    b.Property<string>("NomeCatalogo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.HasKey("CatalogoReceitaID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("CatalogoReceitas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Clientes", b =>
                {
                    b.Property<Guid>("ClienteID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // ClassificacaoCliente is an int stored as INTEGER, like TipoPagamento,
                    // TipoEvento, TipoLicenca and EstadoPedido elsewhere; only the number is kept,
                    // so the meaning of each number lives outside the database.
                    b.Property<int>("ClassificacaoCliente")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDeNascimento")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DetalheCliente")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("MoradaCliente")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    // The client's name has a 30-character limit but no IsRequired, so a client
                    // row may be saved with no name at all.
                    b.Property<string>("NomeCliente")
                        .HasMaxLength(30)
                        .HasColumnType("TEXT");

                    b.Property<string>("TelefoneAlternativoCliente")
                        .HasMaxLength(15)
                        .HasColumnType("TEXT");

                    b.Property<string>("TelefoneCliente")
                        .HasMaxLength(15)
                        .HasColumnType("TEXT");

                    b.HasKey("ClienteID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Clientes");
                });

            // CondicoesPagamentos has no EmpresaID column and no company index; its rows are
            // referenced by Pedidos through a required key and by EventoPedidos through an
            // optional one.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CondicoesPagamento", b =>
                {
                    b.Property<Guid>("CondicaoPagamentoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoCondicao")
                        .HasMaxLength(500)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DiasEntreParcelas")
                        .HasColumnType("decimal(18,2)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("NumeroParcelas")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("PercentualDesconto")
                        .HasColumnType("decimal(18,2)");

                    b.Property<int>("TipoPagamento")
                        .HasColumnType("INTEGER");

                    b.HasKey("CondicaoPagamentoID");

                    b.ToTable("CondicoesPagamentos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Despesas", b =>
                {
                    b.Property<Guid>("DespesaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoDespesa")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsDespesaFixa")
                        .HasColumnType("INTEGER");

                    // NomeDespesa is required and capped at 20 characters, the shortest required
                    // text limit in this model, while the description beside it may be null.
                    b.Property<string>("NomeDespesa")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorDespesa")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("DespesaID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Despesas");
                });

            // Empresa holds no foreign keys of its own; it is the principal that most other tables
            // point to through EmpresaID, and its collections are listed in the last pass.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Empresa", b =>
                {
                    b.Property<Guid>("EmpresaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoEmpresa")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    b.Property<string>("EmailEmpresa")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // ImagemEmpresa has neither a length limit nor IsRequired, so whatever string
                    // the application stores for the image goes into TEXT whole, or stays null.
                    b.Property<string>("ImagemEmpresa")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeEmpresa")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("TelefoneEmpresa")
                        .HasMaxLength(15)
                        .HasColumnType("TEXT");

                    b.HasKey("EmpresaID");

                    b.ToTable("Empresas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_EventoPedido", b =>
                {
                    b.Property<Guid>("EventoPedidoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // The event's own CondicaoPagamentoID is Guid?, so an event may name a payment
                    // condition or none, independently of the required one on its parent order.
                    b.Property<Guid?>("CondicaoPagamentoID")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataEvento")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LocalEvento")
                        .HasMaxLength(250)
                        .HasColumnType("TEXT");

                    b.Property<string>("NomeEvento")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<int>("NumeroConvidados")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObservacoesEvento")
                        .HasMaxLength(500)
                        .HasColumnType("TEXT");

                    // PedidoID is a non-nullable Guid, so each event belongs to exactly one order;
                    // several events may share an order because the index on it is not unique.
                    b.Property<Guid>("PedidoID")
                        .HasColumnType("TEXT");

                    b.Property<int>("TipoEvento")
                        .HasColumnType("INTEGER");

                    b.HasKey("EventoPedidoID");

                    b.HasIndex("CondicaoPagamentoID");

                    b.HasIndex("PedidoID");

                    b.ToTable("EventoPedidos");
                });

            // Ingredients are scoped to a company through EmpresaID and carry two separate unit
            // keys; both unit keys refer to UnidadeMedidas, each through its own relationship
            // declared below.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Ingredientes", b =>
                {
                    b.Property<Guid>("IngredienteID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<decimal>("CustoDeCompra")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("CustoUnitario")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoIngrediente")
                        .HasMaxLength(200)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeIngrediente")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("QuantidadeDeCompra")
                        .HasColumnType("decimal(18, 2)");

                    // UnidadeMedidaCompraID and UnidadeMedidaID are both non-nullable, so an
                    // ingredient cannot be saved without two unit rows to point at, though both
                    // keys may name the same unit.
                    b.Property<Guid>("UnidadeMedidaCompraID")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("UnidadeMedidaID")
                        .HasColumnType("TEXT");

                    b.HasKey("IngredienteID");

                    b.HasIndex("EmpresaID");

                    b.HasIndex("UnidadeMedidaCompraID");

                    b.HasIndex("UnidadeMedidaID");

                    b.ToTable("Ingredientes");
                });

            // Each row links one recipe to one ingredient with a quantity, a unit and a value.
            // None of the indexes is unique, so two rows with the same ReceitaID and IngredienteID
            // are both accepted.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_IngredientesReceita", b =>
                {
                    b.Property<Guid>("IngredienteReceitaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("IngredienteID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("QuantidadeIngrediente")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

                    // The recipe line stores its own unit key, separate from the units held on the
                    // ingredient itself; the relationship below makes it required.
                    b.Property<Guid>("UnidadeMedidaID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorIngrediente")
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("IngredienteReceitaID");

                    b.HasIndex("IngredienteID");

                    b.HasIndex("ReceitaID");

                    b.HasIndex("UnidadeMedidaID");

                    b.ToTable("IngredientesReceitas");
                });

            // A licence carries its own required NomeEmpresa text, stored on the licence row and
            // not read from Empresas.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Licenca", b =>
                {
                    b.Property<Guid>("LicencaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    // EmpresaID is Guid?, so a licence can exist before it belongs to any company.
                    // IsAtribuida is a separate column, and nothing in the schema ties that flag
                    // to whether EmpresaID is set.
                    b.Property<Guid?>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsAtribuida")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeEmpresa")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // SerieLicenca is required and limited to 20 characters but has no index,
                    // unique or otherwise, so the schema accepts two licences with the same
                    // series.
                    b.Property<string>("SerieLicenca")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("TEXT");

                    b.Property<int>("TipoLicenca")
                        .HasColumnType("INTEGER");

                    b.HasKey("LicencaID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Licencas");
                });

            // Login rows hold an EmpresaID column, but no index or relationship is declared for
            // it, so the database does not check it against Empresas.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Login", b =>
                {
                    b.Property<Guid>("LoginID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataLogin")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataLogout")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    // UsuarioID is the login's only foreign key. Logins are removed with a company
                    // only through the chain Empresa to Usuarios to Logins, both links being
                    // Cascade.
                    b.Property<Guid>("UsuarioID")
                        .HasColumnType("TEXT");

                    b.HasKey("LoginID");

                    b.HasIndex("UsuarioID");

                    b.ToTable("Logins");
                });

            // An order item belongs to an EventoPedido rather than directly to a Pedido, and
            // references a Produto; both keys are required and indexed.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidoItens", b =>
                {
                    b.Property<Guid>("PedidoItemID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    // DescricaoItem is the only required text on an item, capped at 100
                    // characters; quantity and unit value sit beside it as decimals.
                    b.Property<string>("DescricaoItem")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EventoPedidoID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("ProdutoID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("QuantidadeItem")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("ValorUnitarioItem")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("PedidoItemID");

                    b.HasIndex("EventoPedidoID");

                    b.HasIndex("ProdutoID");

                    b.ToTable("PedidoItens");
                });

            // An order stores three required keys, ClienteID, CondicaoPagamentoID and EmpresaID,
            // each with its own non-unique index, plus an INTEGER state and the IsContinuo flag.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Pedidos", b =>
                {
                    b.Property<Guid>("PedidoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("ClienteID")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("CondicaoPagamentoID")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataEntrega")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DescontoPedido")
                        .HasColumnType("decimal(18,2)");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<int>("EstadoPedido")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsContinuo")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomePedido")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorTotalPedido")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("PedidoID");

                    b.HasIndex("ClienteID");

                    b.HasIndex("CondicaoPagamentoID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Pedidos");
                });

            // A generated-order row points at one order. NomeFicheiro is required and limited to
            // 50 characters, while CaminhoArquivo is nullable and unbounded, so a row may name a
            // file without storing any path.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidosGerados", b =>
                {
                    b.Property<Guid>("PedidoGeradoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("CaminhoArquivo")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeFicheiro")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("PedidoID")
                        .HasColumnType("TEXT");

                    b.HasKey("PedidoGeradoID");

                    b.HasIndex("PedidoID");

                    b.ToTable("PedidosGerados");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PrevisaoProducao", b =>
                {
                    b.Property<Guid>("PrevisaoProducaoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<decimal>("CustoTotalEstimado")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    // EstadoStock is a required text column of up to 50 characters, not an INTEGER
                    // like EstadoPedido, so its values are whatever strings the application
                    // writes.
                    b.Property<string>("EstadoStock")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("PercentagemPrevisao")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("QuantidadeMaximaProduzivel")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("QuantidadeSolicitada")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

                    // TemStockSuficiente is stored as its own INTEGER flag beside EstadoStock; the
                    // schema keeps the two columns independent.
                    b.Property<bool>("TemStockSuficiente")
                        .HasColumnType("INTEGER");

                    b.HasKey("PrevisaoProducaoID");

                    b.HasIndex("EmpresaID");

                    b.HasIndex("ReceitaID");

                    b.ToTable("PrevisaoProducoes");
                });

            // Products have no EmpresaID; a product reaches its company only through its required
            // ReceitaID and that recipe's EmpresaID.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Produtos", b =>
                {
                    b.Property<Guid>("ProdutoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoProduto")
                        .HasMaxLength(150)
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeProduto")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorPorFatia")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("ValorTotalProduto")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("ProdutoID");

                    b.HasIndex("ReceitaID");

                    b.ToTable("Produtos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Receita", b =>
                {
                    b.Property<Guid>("ReceitaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // CatalogoReceitaID is Guid?, so a recipe may belong to one catalogue or to
                    // none.
                    b.Property<Guid?>("CatalogoReceitaID")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoReceita")
                        .HasMaxLength(500)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("FatiasReceita")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeReceita")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // TempoPreparo is required text rather than a numeric or time column, so
                    // ordering on it in SQL is string ordering.
                    b.Property<string>("TempoPreparo")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorTotalReceita")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("ValorUnitarioFatia")
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("ReceitaID");

                    b.HasIndex("CatalogoReceitaID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Receitas");
                });

            // Stock rows are tied to ingredients alone and have no EmpresaID of their own; the
            // company is reached through the ingredient.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Stock_Ingrediente", b =>
                {
                    b.Property<Guid>("StockIngredienteID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("IngredienteID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsValidStock")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("QuantidadeMinima")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("QuantidadeStock")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("StockIngredienteID");

                    // The unique index on IngredienteID gives each ingredient at most one stock
                    // row. Inserting a second Stock_Ingredientes row for an ingredient that
                    // already has one fails with a constraint error.
                    b.HasIndex("IngredienteID")
                        .IsUnique();

                    b.ToTable("Stock_Ingredientes");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UnidadeMedida", b =>
                {
                    b.Property<Guid>("UnidadeMedidaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("DescricaoUnidade")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // EmpresaID is Guid?, so a unit may belong to one company or to none.
                    b.Property<Guid?>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("FatorConversao")
                        .HasColumnType("decimal(18,2)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeUnidade")
                        .HasMaxLength(50)
                        .HasColumnType("TEXT");

                    b.Property<string>("Sigla")
                        .IsRequired()
                        .HasMaxLength(10)
                        .HasColumnType("TEXT");

                    b.HasKey("UnidadeMedidaID");

                    b.HasIndex("EmpresaID");

                    // The unique index covers Sigla alone, not Sigla together with EmpresaID. Two
                    // companies therefore cannot each define a unit with the same Sigla, and a
                    // company unit cannot reuse the Sigla of a unit with a null EmpresaID.
                    b.HasIndex("Sigla")
                        .IsUnique();

                    b.ToTable("UnidadeMedidas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    b.Property<Guid>("UsuarioID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Codigo is a second Guid column that is neither the key nor indexed nor
                    // marked for generation on add, so its value is whatever the entity carries
                    // when it is saved.
                    b.Property<Guid>("Codigo")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<string>("EmailUsuario")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Nome")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("SenhaUsuario")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // Neither UserName nor EmailUsuario has an index, unique or otherwise, so the
                    // schema does not stop two users from sharing a user name or an email.
                    b.Property<string>("UserName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.HasKey("UsuarioID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Usuarios");
                });

            // Financial settings per user: working days, hours, weeks, salary, hourly value and a
            // margin flag, all stored as plain columns with no formula kept in the schema.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UsuarioFinanca", b =>
                {
                    b.Property<Guid>("UsuarioFinancaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<int>("DiasDeTrabalho")
                        .HasColumnType("INTEGER");

                    b.Property<int>("HorasPorDia")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<int>("NumeroDeSemanas")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("SalarioMensal")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<int>("TotalDeHoras")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("UsaMargemLucro")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("UsuarioID")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ValorPorHora")
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("UsuarioFinancaID");

                    // The unique index on UsuarioID limits each user to one UsuarioFinanca row,
                    // matching the one-to-one relationship declared further down.
                    b.HasIndex("UsuarioID")
                        .IsUnique();

                    b.ToTable("UsuarioFinancas");
                });

            // From here each block declares the foreign keys of one dependent type. Cascade
            // deletes dependent rows along with their principal, while NoAction leaves them, and
            // with foreign keys enforced the principal's delete then fails. For example, a Receita
            // that still has CalculoReceitas cannot be deleted, but deleting its Empresa removes
            // those calculation rows.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CalculoReceita", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("CalculoReceitas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("CalculoReceitas")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Empresa");

                    b.Navigation("Receita");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CatalogoReceita", b =>
                {
                    // Deleting a company removes its catalogues; a catalogue that still has
                    // recipes is held back by the NoAction rule on Receitas.CatalogoReceitaID
                    // further down.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("CatalogoReceitas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Clientes", b =>
                {
                    // Deleting a company removes its clients. Through the Cascade on
                    // Pedidos.ClienteID below, that also removes those clients' orders, even
                    // though Pedidos points at Empresa with NoAction.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Clientes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Despesas", b =>
                {
                    // Expenses have no other dependents or foreign keys, so deleting a company
                    // simply removes them with it.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Despesas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_EventoPedido", b =>
                {
                    // This link has no IsRequired and still cascades. Deleting a payment condition
                    // removes the events that name it, while events with a null
                    // CondicaoPagamentoID are untouched. Pedidos using the same condition are
                    // linked with NoAction, so that delete fails while any order uses it.
                    b.HasOne("DoceFinance_Domain.Model.Tb_CondicoesPagamento", "CondicaoPagamento")
                        .WithMany("EventosPedido")
                        .HasForeignKey("CondicaoPagamentoID")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Deleting an order cascades to its events; those events' items are linked
                    // with NoAction, so an event that still has items blocks the whole order
                    // delete.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Pedidos", "Pedido")
                        .WithMany("EventosPedido")
                        .HasForeignKey("PedidoID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CondicaoPagamento");

                    b.Navigation("Pedido");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Ingredientes", b =>
                {
                    // Deleting a company cascades to its ingredients, which in turn cascades to
                    // their stock rows through the one-to-one below.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Ingredientes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Two relationships run to the same unit table under different navigations;
                    // the inverse collection names in Tb_UnidadeMedida's navigations below must stay paired with these.
                    b.HasOne("DoceFinance_Domain.Model.Tb_UnidadeMedida", "UnidadeMedidaCompra")
                        .WithMany("IngredientesUnidadeCompra")
                        .HasForeignKey("UnidadeMedidaCompraID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // Both unit links use NoAction, so a unit that any ingredient uses, either as
                    // its UnidadeMedidaID or as its UnidadeMedidaCompraID, cannot be deleted.
                    b.HasOne("DoceFinance_Domain.Model.Tb_UnidadeMedida", "UnidadeMedida")
                        .WithMany("Ingredientes")
                        .HasForeignKey("UnidadeMedidaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Empresa");

                    b.Navigation("UnidadeMedida");

                    b.Navigation("UnidadeMedidaCompra");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_IngredientesReceita", b =>
                {
                    // An ingredient that appears in any recipe line cannot be deleted, because
                    // this link uses NoAction.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Ingredientes", "Ingrediente")
                        .WithMany("ReceitaIngredientes")
                        .HasForeignKey("IngredienteID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // Deleting a recipe deletes its ingredient lines. A recipe with 3 lines and no
                    // products, calculations or forecasts loses 4 rows in total.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("ReceitaIngredientes")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // WithMany() with no name gives UnidadeMedida no collection for these lines,
                    // which is why its navigation block at the end lists only Ingredientes and
                    // IngredientesUnidadeCompra. Unlike the ingredient links, this one cascades.
                    b.HasOne("DoceFinance_Domain.Model.Tb_UnidadeMedida", "UnidadeMedida")
                        .WithMany()
                        .HasForeignKey("UnidadeMedidaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Ingrediente");

                    b.Navigation("Receita");

                    b.Navigation("UnidadeMedida");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Licenca", b =>
                {
                    // The licence link is optional and uses NoAction, so a company that still has
                    // licences pointing at it cannot be deleted, while licences with a null
                    // EmpresaID are unaffected.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Licencas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.NoAction);

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Login", b =>
                {
                    // Deleting a user cascades to that user's login rows.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Usuario", "Usuario")
                        .WithMany("Logins")
                        .HasForeignKey("UsuarioID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Usuario");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidoItens", b =>
                {
                    // Items use NoAction toward both their event and their product. An event or
                    // product still referenced by any item cannot be deleted until those items are
                    // removed first.
                    b.HasOne("DoceFinance_Domain.Model.Tb_EventoPedido", "EventoPedido")
                        .WithMany("PedidoItens")
                        .HasForeignKey("EventoPedidoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("DoceFinance_Domain.Model.Tb_Produtos", "Produto")
                        .WithMany("PedidoItens")
                        .HasForeignKey("ProdutoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("EventoPedido");

                    b.Navigation("Produto");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Pedidos", b =>
                {
                    // The reference navigation is named Clientes; its inverse collection on
                    // Tb_Clientes is Pedidos, and deleting a client deletes that client's orders.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Clientes", "Clientes")
                        .WithMany("Pedidos")
                        .HasForeignKey("ClienteID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Payment condition and company both use NoAction here, so neither can be
                    // deleted directly while an order still refers to it.
                    b.HasOne("DoceFinance_Domain.Model.Tb_CondicoesPagamento", "CondicaoPagamento")
                        .WithMany("Pedidos")
                        .HasForeignKey("CondicaoPagamentoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Pedidos")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Clientes");

                    b.Navigation("CondicaoPagamento");

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidosGerados", b =>
                {
                    // Generated-order rows use NoAction, so an order that has any of them cannot
                    // be deleted until those rows are gone.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Pedidos", "Pedido")
                        .WithMany("PedidosGerados")
                        .HasForeignKey("PedidoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Pedido");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PrevisaoProducao", b =>
                {
                    // Forecasts cascade from their company but hold their recipe with NoAction, so
                    // a recipe with forecasts cannot be deleted on its own.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("PrevisaoProducoes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("PrevisaoProducoes")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Empresa");

                    b.Navigation("Receita");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Produtos", b =>
                {
                    // A recipe that any product refers to cannot be deleted, because products hold
                    // their recipe with NoAction.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("Produtos")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Receita");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Receita", b =>
                {
                    // The catalogue link is optional and uses NoAction: a recipe without a
                    // catalogue is accepted, but a catalogue that recipes point at cannot be
                    // deleted.
                    b.HasOne("DoceFinance_Domain.Model.Tb_CatalogoReceita", "CatalogoReceita")
                        .WithMany("Receitas")
                        .HasForeignKey("CatalogoReceitaID")
                        .OnDelete(DeleteBehavior.NoAction);

                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Receitas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CatalogoReceita");

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Stock_Ingrediente", b =>
                {
                    // WithOne makes this one-to-one, and naming Tb_Stock_Ingrediente in
                    // HasForeignKey puts the key on the stock side. Deleting an ingredient removes
                    // its stock row, although recipe lines may still block that delete.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Ingredientes", "Ingrediente")
                        .WithOne("Stock_Ingredientes")
                        .HasForeignKey("DoceFinance_Domain.Model.Tb_Stock_Ingrediente", "IngredienteID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Ingrediente");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UnidadeMedida", b =>
                {
                    // The company link on units is optional and cascades. Deleting a company
                    // removes its own units, while units with a null EmpresaID stay.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("UnidadeMedidas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    // Deleting a company removes its users, and through the cascades on Logins and
                    // UsuarioFinancas, their logins and financial settings too.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Usuarios")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UsuarioFinanca", b =>
                {
                    // One-to-one with the key on UsuarioFinanca, backed by the unique index on
                    // UsuarioID; deleting the user deletes the row.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Usuario", "Usuario")
                        .WithOne("UsuarioFinanca")
                        .HasForeignKey("DoceFinance_Domain.Model.Tb_UsuarioFinanca", "UsuarioID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Usuario");
                });

            // The remaining blocks only name the principal-side navigations that the relationships
            // above use as inverses; they add no columns, keys, indexes or delete rules.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CatalogoReceita", b =>
                {
                    b.Navigation("Receitas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Clientes", b =>
                {
                    // Pedidos is the inverse collection of the Clientes reference on Tb_Pedidos.
                    b.Navigation("Pedidos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CondicoesPagamento", b =>
                {
                    // Both collections pair with the two relationships that point at a payment
                    // condition: the optional one from events and the required one from orders.
                    b.Navigation("EventosPedido");

                    b.Navigation("Pedidos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Empresa", b =>
                {
                    // Eleven collections, one for each relationship above whose WithMany names an
                    // Empresa collection. Login's EmpresaID has none because no relationship is
                    // declared for it.
                    b.Navigation("CalculoReceitas");

                    b.Navigation("CatalogoReceitas");

                    b.Navigation("Clientes");

                    b.Navigation("Despesas");

                    b.Navigation("Ingredientes");

                    b.Navigation("Licencas");

                    b.Navigation("Pedidos");

                    b.Navigation("PrevisaoProducoes");

                    b.Navigation("Receitas");

                    b.Navigation("UnidadeMedidas");

                    b.Navigation("Usuarios");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_EventoPedido", b =>
                {
                    // PedidoItens pairs with the required NoAction link from Tb_PedidoItens.
                    b.Navigation("PedidoItens");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Ingredientes", b =>
                {
                    b.Navigation("ReceitaIngredientes");

                    // Stock_Ingredientes is the reference end of the one-to-one with
                    // Tb_Stock_Ingrediente, not a collection, matching the WithOne above.
                    b.Navigation("Stock_Ingredientes");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Pedidos", b =>
                {
                    // These two collections hold an order's events and its generated-order rows.
                    b.Navigation("EventosPedido");

                    b.Navigation("PedidosGerados");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Produtos", b =>
                {
                    // Holds the order items that refer to this product.
                    b.Navigation("PedidoItens");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Receita", b =>
                {
                    // Four collections, one per relationship that points at a recipe; only
                    // ReceitaIngredientes cascades, the other three block the delete.
                    b.Navigation("CalculoReceitas");

                    b.Navigation("PrevisaoProducoes");

                    b.Navigation("Produtos");

                    b.Navigation("ReceitaIngredientes");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UnidadeMedida", b =>
                {
                    // Each collection pairs with one of the two unit relationships from
                    // Tb_Ingredientes; recipe lines measured in a unit have no collection here.
                    b.Navigation("Ingredientes");

                    b.Navigation("IngredientesUnidadeCompra");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    // Logins is a collection, while UsuarioFinanca is the single reference end of
                    // the one-to-one.
                    b.Navigation("Logins");

                    b.Navigation("UsuarioFinanca");
                });
#pragma warning restore 612, 618
        }
    }
}

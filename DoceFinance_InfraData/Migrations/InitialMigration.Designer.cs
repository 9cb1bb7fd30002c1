using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace DoceFinance_InfraData.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            // This method describes the full model as it stands after this migration. EF compares
            // the next migration against it, so hand edits here change what the next generated
            // migration contains.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.9");

            // Throughout, Guid and DateTime columns are stored as TEXT and bool as INTEGER, so
            // comparisons and indexes on them work on those stored forms.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CalculoReceita", b =>
                {
                    b.Property<Guid>("CalculoReceitaID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // decimal(18,2) declares two decimal places. A per-unit cost such as 0.0045
                    // has more digits than the declared scale, so precision must be chosen before
                    // relying on stored fractions of a cent.
                    b.Property<decimal>("CustoFinalTotal")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("CustoFinalUnitario")
                        .HasColumnType("decimal(18,2)");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    // DataDesativacao is non-nullable on every table. Active rows still carry a
                    // value, typically the default DateTime, and code must rely on IsActive rather
                    // than on the date being absent.
                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DespesasTotais")
                        .HasColumnType("decimal(18,2)");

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

                    // This column is declared as TEXT, unlike the other money columns of this
                    // entity, which are decimal(18,2).
                    b.Property<decimal>("PrecoVendaUnitario")
                        .HasColumnType("TEXT");

                    b.Property<decimal>("ProducaoMensalCalculada")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("QuantidadeCalculada")
                        .HasColumnType("decimal(18,2)");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

                    b.HasKey("CalculoReceitaID");

                    // The index on EmpresaID backs the per-company filter and the cascade delete
                    // from Empresas.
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

                    b.Property<string>("DescricaoCatalogo")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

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

                    // NomeCliente allows only 30 characters and may be null.
                    b.Property<string>("NomeCliente")
                        .HasMaxLength(30)
                        .HasColumnType("TEXT");

                    b.Property<string>("TelefoneAlternativoCliente")
                        .HasMaxLength(15)
                        .HasColumnType("TEXT");

                    // Phone fields across the model are capped at 15 characters, including any
                    // spaces, signs or separators.
                    b.Property<string>("TelefoneCliente")
                        .HasMaxLength(15)
                        .HasColumnType("TEXT");

                    b.HasKey("ClienteID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Clientes");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CondicoesPagamento", b =>
                {
                    // Payment conditions carry no EmpresaID, so every condition is visible to and
                    // shared by all companies.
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

                    // Both installment fields are decimals, so fractional values such as 2.5 are
                    // accepted by the schema. Code that loops over installments has to round or
                    // reject them.
                    b.Property<decimal>("DiasEntreParcelas")
                        .HasColumnType("decimal(18,2)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("NumeroParcelas")
                        .HasColumnType("decimal(18,2)");

                    // PercentualDesconto is stored to two places. For example, 12.5 is kept as
                    // 12.50, while 12.345 exceeds the declared scale.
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

                    // NomeDespesa is required and limited to 20 characters, the shortest required
                    // name in the model.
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

                    // ImagemEmpresa has no length limit, so large encoded images fit in this
                    // column.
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

                    // Nullable, so an event may exist with no payment condition. Note the cascade
                    // on this link.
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

                    // NumeroConvidados is an int, so it holds whole guest counts only.
                    b.Property<int>("NumeroConvidados")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObservacoesEvento")
                        .HasMaxLength(500)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("PedidoID")
                        .HasColumnType("TEXT");

                    b.Property<int>("TipoEvento")
                        .HasColumnType("INTEGER");

                    b.HasKey("EventoPedidoID");

                    b.HasIndex("CondicaoPagamentoID");

                    b.HasIndex("PedidoID");

                    b.ToTable("EventoPedidos");
                });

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

                    // Purchase quantity and cost are stored separately from CustoUnitario. With a
                    // purchase of 1000 units costing 5.00, the unit cost is 0.005, which is below
                    // the declared two-place scale.
                    b.Property<decimal>("QuantidadeDeCompra")
                        .HasColumnType("decimal(18, 2)");

                    // The purchase unit and the usage unit are both required. An ingredient cannot
                    // be saved without both.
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

                    // The quantity is expressed in this line's own UnidadeMedidaID, which may
                    // differ from the ingredient's units.
                    b.Property<decimal>("QuantidadeIngrediente")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<Guid>("ReceitaID")
                        .HasColumnType("TEXT");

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

                    b.Property<Guid?>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    // IsAtribuida is independent of EmpresaID. The schema does not keep the flag
                    // and the nullable FK in agreement.
                    b.Property<bool>("IsAtribuida")
                        .HasColumnType("INTEGER");

                    // NomeEmpresa is required but has no length limit, unlike NomeEmpresa on
                    // Empresas, which is capped at 100 characters.
                    b.Property<string>("NomeEmpresa")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // SerieLicenca is required and at most 20 characters. No unique index exists
                    // on it, so duplicate series are accepted by the schema.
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

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Login", b =>
                {
                    b.Property<Guid>("LoginID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataLogin")
                        .HasColumnType("TEXT");

                    // DataLogout is a non-nullable date. A session that has not ended still needs
                    // some value here, so the default DateTime has to be read as "not logged out".
                    b.Property<DateTime>("DataLogout")
                        .HasColumnType("TEXT");

                    // EmpresaID on Logins takes part in no relationship. It is neither a foreign
                    // key nor indexed, so its value is not checked against Empresas and is not
                    // cleaned up on company delete.
                    b.Property<Guid>("EmpresaID")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("UsuarioID")
                        .HasColumnType("TEXT");

                    b.HasKey("LoginID");

                    b.HasIndex("UsuarioID");

                    b.ToTable("Logins");
                });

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

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Pedidos", b =>
                {
                    b.Property<Guid>("PedidoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Every order must have a client, a payment condition and a company. All three
                    // Guids are non-nullable.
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

                    // EstadoPedido is stored as its integer value. Reordering the enum members
                    // changes the meaning of existing rows.
                    b.Property<int>("EstadoPedido")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsContinuo")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomePedido")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // ValorTotalPedido and DescontoPedido are stored values, not computed by the
                    // database. They must be kept in step with the items by code.
                    b.Property<decimal>("ValorTotalPedido")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("PedidoID");

                    b.HasIndex("ClienteID");

                    b.HasIndex("CondicaoPagamentoID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Pedidos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidosGerados", b =>
                {
                    b.Property<Guid>("PedidoGeradoID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // CaminhoArquivo is an unbounded, nullable path. NomeFicheiro is required and
                    // at most 50 characters.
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

                    // CustoTotalEstimado and QuantidadeMaximaProduzivel are declared as TEXT,
                    // while the other numeric columns of this entity are decimal(18, 2).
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

                    // EstadoStock is required free text of up to 50 characters, not an enum.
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

                    b.Property<bool>("TemStockSuficiente")
                        .HasColumnType("INTEGER");

                    b.HasKey("PrevisaoProducaoID");

                    b.HasIndex("EmpresaID");

                    b.HasIndex("ReceitaID");

                    b.ToTable("PrevisaoProducoes");
                });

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

                    // Product prices are stored copies, not links to the recipe's current values.
                    // They do not follow later recipe changes.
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

                    // CatalogoReceitaID is nullable, so a recipe may sit outside any catalogue.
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

                    // FatiasReceita is a decimal. For example, a total of 30.00 over 12 slices
                    // gives 2.50 per slice, and a value of zero leaves any per-slice division
                    // undefined.
                    b.Property<decimal>("FatiasReceita")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NomeReceita")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    // TempoPreparo is required free text with no length limit.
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

                    // The unique index makes stock one-to-one with ingredient, matching WithOne
                    // below. A second stock row for the same IngredienteID is rejected.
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

                    b.Property<Guid?>("EmpresaID")
                        .HasColumnType("TEXT");

                    // FatorConversao is kept to two decimal places. Factors such as 0.001 for
                    // converting to a much larger unit are below the declared scale.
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

                    // Sigla is unique across the whole table, not per company. Two companies
                    // cannot each define a unit with the same abbreviation, and a company unit
                    // cannot reuse the abbreviation of a unit with no company.
                    b.HasIndex("Sigla")
                        .IsUnique();

                    b.ToTable("UnidadeMedidas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    b.Property<Guid>("UsuarioID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Codigo is a separate Guid from UsuarioID and has no index or uniqueness
                    // constraint.
                    b.Property<Guid>("Codigo")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataAtualizacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataCriacao")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("DataDesativacao")
                        .HasColumnType("TEXT");

                    // No unique index exists on EmailUsuario or UserName, so duplicates are
                    // accepted by the schema.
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

                    // SenhaUsuario is limited to 100 characters. A BCrypt hash is 60 characters,
                    // so it fits.
                    b.Property<string>("SenhaUsuario")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<string>("UserName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.HasKey("UsuarioID");

                    b.HasIndex("EmpresaID");

                    b.ToTable("Usuarios");
                });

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

                    // The hour fields are ints. With 22 working days at 8 hours per day, the total
                    // is 176 hours, and a salary of 1760.00 gives 10.00 per hour. A total of zero
                    // leaves that division undefined.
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

                    // One finance profile per user. Inserting a second row for the same UsuarioID
                    // violates this index.
                    b.HasIndex("UsuarioID")
                        .IsUnique();

                    b.ToTable("UsuarioFinancas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CalculoReceita", b =>
                {
                    // Deleting an Empresa removes its CalculoReceitas directly through this
                    // cascade. The NoAction link to Receita below does not, so a Receita cannot be
                    // deleted while any CalculoReceita still points at it.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("CalculoReceitas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // NoAction means the database refuses to delete a Receita that still has
                    // calculations. Remove or repoint them first, or the delete fails with a
                    // foreign key error.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("CalculoReceitas")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // The navigation entries name the reference properties EF populates for each
                    // relationship configured above.
                    b.Navigation("Empresa");

                    b.Navigation("Receita");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CatalogoReceita", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("CatalogoReceitas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Clientes", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Clientes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Despesas", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Despesas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_EventoPedido", b =>
                {
                    // The link is optional, since CondicaoPagamentoID is nullable, yet it
                    // cascades. Deleting a payment condition deletes every event that names it,
                    // not just the reference. Pedidos link to the same condition with NoAction, so
                    // a condition still used by an order cannot be deleted at all.
                    b.HasOne("DoceFinance_Domain.Model.Tb_CondicoesPagamento", "CondicaoPagamento")
                        .WithMany("EventosPedido")
                        .HasForeignKey("CondicaoPagamentoID")
                        .OnDelete(DeleteBehavior.Cascade);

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
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Ingredientes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Ingredientes points twice at UnidadeMedida, for the purchase unit and the
                    // usage unit. Each FK has its own inverse collection so EF can tell the two
                    // relationships apart. Both are NoAction, so neither unit can be deleted while
                    // the ingredient exists.
                    b.HasOne("DoceFinance_Domain.Model.Tb_UnidadeMedida", "UnidadeMedidaCompra")
                        .WithMany("IngredientesUnidadeCompra")
                        .HasForeignKey("UnidadeMedidaCompraID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // This is the usage unit, separate from the purchase unit above. The two may
                    // be the same row.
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
                    // An ingredient used in any recipe cannot be deleted until its recipe lines
                    // are gone. Deleting the ingredient's company still cascades through
                    // Ingredientes, and that cascade is blocked by this NoAction for ingredients
                    // that are in use.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Ingredientes", "Ingrediente")
                        .WithMany("ReceitaIngredientes")
                        .HasForeignKey("IngredienteID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // Of the links into Receita, only this one cascades. Deleting a Receita
                    // removes its ingredient lines but is blocked by any Produtos, CalculoReceitas
                    // or PrevisaoProducoes that still reference it.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("ReceitaIngredientes")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // This is the only cascade from UnidadeMedida. Deleting a unit silently
                    // removes every recipe line measured in it. The two Ingredientes links are
                    // NoAction, so the same delete is refused while any ingredient uses the unit
                    // as its stock or purchase unit. WithMany() has no inverse collection, so
                    // these lines are not reachable from the unit.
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
                    // Licences may exist with no company, because EmpresaID is nullable. NoAction
                    // means a company that still has licences attached cannot be deleted. Detach
                    // them, for example by setting EmpresaID to null, first.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Licencas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.NoAction);

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Login", b =>
                {
                    // Login history is deleted with its user.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Usuario", "Usuario")
                        .WithMany("Logins")
                        .HasForeignKey("UsuarioID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Usuario");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PedidoItens", b =>
                {
                    // Items use NoAction towards their event, while events cascade from their
                    // Pedido. A Pedido whose events still have items cannot be deleted until those
                    // items are removed first.
                    b.HasOne("DoceFinance_Domain.Model.Tb_EventoPedido", "EventoPedido")
                        .WithMany("PedidoItens")
                        .HasForeignKey("EventoPedidoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // An order item keeps its product alive. Products referenced by any
                    // PedidoItens row cannot be deleted.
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
                    // Orders are removed when their client is removed. Combined with the Empresa
                    // to Clientes cascade, deleting an Empresa reaches its Pedidos through this
                    // path, even though the direct Empresa link below is NoAction.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Clientes", "Clientes")
                        .WithMany("Pedidos")
                        .HasForeignKey("ClienteID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A condition referenced by any order cannot be deleted. Every order must name
                    // one, because CondicaoPagamentoID on Pedidos is a non-nullable Guid.
                    b.HasOne("DoceFinance_Domain.Model.Tb_CondicoesPagamento", "CondicaoPagamento")
                        .WithMany("Pedidos")
                        .HasForeignKey("CondicaoPagamentoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    // NoAction on the direct company link. An order whose ClienteID belongs to one
                    // company and EmpresaID to another is not prevented by these constraints.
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
                    // Generated documents block deletion of their Pedido. Remove PedidosGerados
                    // rows before deleting an order, including when the order is being removed by
                    // the client cascade.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Pedidos", "Pedido")
                        .WithMany("PedidosGerados")
                        .HasForeignKey("PedidoID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Pedido");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_PrevisaoProducao", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("PrevisaoProducoes")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Forecasts block deletion of their Receita, although they are removed when
                    // their Empresa is deleted.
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
                    // Produtos have no EmpresaID of their own. Their company is reached only
                    // through Receita, and a Receita with products cannot be deleted.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Receita", "Receita")
                        .WithMany("Produtos")
                        .HasForeignKey("ReceitaID")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Receita");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Receita", b =>
                {
                    // A recipe need not belong to a catalogue. NoAction means a catalogue that
                    // still lists recipes cannot be deleted; clear CatalogoReceitaID on those
                    // recipes first.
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
                    // The stock row is deleted with its ingredient, so stock never outlives the
                    // ingredient it tracks.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Ingredientes", "Ingrediente")
                        .WithOne("Stock_Ingredientes")
                        .HasForeignKey("DoceFinance_Domain.Model.Tb_Stock_Ingrediente", "IngredienteID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Ingrediente");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UnidadeMedida", b =>
                {
                    // Units with a null EmpresaID belong to no company and survive any company
                    // delete. Company-owned units are removed with their company.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("UnidadeMedidas")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    b.HasOne("DoceFinance_Domain.Model.Tb_Empresa", "Empresa")
                        .WithMany("Usuarios")
                        .HasForeignKey("EmpresaID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Empresa");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UsuarioFinanca", b =>
                {
                    // The finance profile is deleted together with its user.
                    b.HasOne("DoceFinance_Domain.Model.Tb_Usuario", "Usuario")
                        .WithOne("UsuarioFinanca")
                        .HasForeignKey("DoceFinance_Domain.Model.Tb_UsuarioFinanca", "UsuarioID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Usuario");
                });

            // The blocks from here on declare the inverse collections for relationships already
            // configured above. They add no constraints.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CatalogoReceita", b =>
                {
                    b.Navigation("Receitas");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Clientes", b =>
                {
                    b.Navigation("Pedidos");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_CondicoesPagamento", b =>
                {
                    b.Navigation("EventosPedido");

                    b.Navigation("Pedidos");
                });

            // Empresa is the root for most entities. Deleting one cascades to most child tables
            // but is blocked by attached Licencas, and by anything reached through the cascade
            // that has a NoAction dependant.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Empresa", b =>
                {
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
                    b.Navigation("PedidoItens");
                });

            // Stock_Ingredientes is a single reference despite the plural name, because the
            // relationship is configured with WithOne.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Ingredientes", b =>
                {
                    b.Navigation("ReceitaIngredientes");

                    b.Navigation("Stock_Ingredientes");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Pedidos", b =>
                {
                    b.Navigation("EventosPedido");

                    b.Navigation("PedidosGerados");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Produtos", b =>
                {
                    b.Navigation("PedidoItens");
                });

            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Receita", b =>
                {
                    b.Navigation("CalculoReceitas");

                    b.Navigation("PrevisaoProducoes");

                    b.Navigation("Produtos");

                    b.Navigation("ReceitaIngredientes");
                });

            // These are the two inverse collections for the separate usage-unit and purchase-unit
            // links from Ingredientes.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_UnidadeMedida", b =>
                {
                    b.Navigation("Ingredientes");

                    b.Navigation("IngredientesUnidadeCompra");
                });

            // Logins and the single UsuarioFinanca are both removed with the user.
            modelBuilder.Entity("DoceFinance_Domain.Model.Tb_Usuario", b =>
                {
                    b.Navigation("Logins");

                    b.Navigation("UsuarioFinanca");
                });
            #pragma warning restore 612, 618
        }
    }
}

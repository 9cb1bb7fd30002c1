/*
 * Builds the full relational schema for the DoceContext model and can remove it again. Up creates
 * twenty-one tables, each keyed by a Guid stored as TEXT. It adds them in an order where every
 * table a foreign key points at already exists, then creates the indexes once all tables are in
 * place. Down drops the same twenty-one tables in reverse dependency order, so no table is removed
 * while another still holds a foreign key to it. The two methods share no state: EF Core calls Up
 * when applying this migration and Down when reverting past it.
 */
using System;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DoceFinance_InfraData.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DoceContext))]
    [Migration("20261213203127_InitialMigration")]
    public partial class InitialMigration : Migration
    {
        /// <summary>
        /// Creates the schema the model snapshot describes: every table with its keys, foreign keys
        /// (with their delete rules) and indexes.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CondicoesPagamentos and Empresas come first because neither declares a foreign key,
            // and later tables reference both. Every table except Logins ends with the same four
            // columns: an IsActive flag stored as INTEGER and three DateTime values stored as
            // TEXT, all non-nullable. No column in this migration has a default or identity, so
            // each Guid key must be supplied when a row is inserted. The decimal(18,2) fields hold
            // at most 18 digits with two after the point, and TipoPagamento is kept as a plain
            // integer code.
            migrationBuilder.CreateTable(
                name: "CondicoesPagamentos",
                columns: table => new
                {
                    CondicaoPagamentoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoCondicao = table.Column<string>(type: "TEXT", maxLength: 500, nullable: true),
                    DiasEntreParcelas = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    NumeroParcelas = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    PercentualDesconto = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    TipoPagamento = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // This table declares no foreign keys of its own. Pedidos and EventoPedidos
                    // both point at its key but use different delete rules, described at each
                    // link.
                    table.PrimaryKey("PK_CondicoesPagamentos", x => x.CondicaoPagamentoID);
                });

            // Eleven tables declare a foreign key to EmpresaID, so this table must exist before
            // all of them and, in Down, be dropped after all of them. NomeEmpresa is its only
            // required text column, and ImagemEmpresa has no length limit declared.
            migrationBuilder.CreateTable(
                name: "Empresas",
                columns: table => new
                {
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoEmpresa = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    EmailEmpresa = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    ImagemEmpresa = table.Column<string>(type: "TEXT", nullable: true),
                    NomeEmpresa = table.Column<string>(type: "TEXT", maxLength: 100, nullable: false),
                    TelefoneEmpresa = table.Column<string>(type: "TEXT", maxLength: 15, nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // How a company delete spreads depends on each child's rule. Nine of the
                    // eleven links to this key cascade, while Licencas and Pedidos use no delete
                    // action.
                    table.PrimaryKey("PK_Empresas", x => x.EmpresaID);
                });

            // Each catalog belongs to exactly one company because EmpresaID is required here.
            // Receitas points back at this table through a nullable key, so a recipe can exist
            // outside any catalog.
            migrationBuilder.CreateTable(
                name: "CatalogoReceitas",
                columns: table => new
                {
                    CatalogoReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoCatalogo = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    NomeCatalogo = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CatalogoReceitas", x => x.CatalogoReceitaID);
                    // Cascade: deleting an Empresas row removes its catalogs. Recipes in those
                    // catalogs are not removed by this path, because the recipe-to-catalog link
                    // carries no delete action.
                    table.ForeignKey(
                        name: "FK_CatalogoReceitas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // ClassificacaoCliente is stored as an integer code, and DataDeNascimento is required,
            // so every client row must carry a date even though the name and contact columns are
            // all optional.
            migrationBuilder.CreateTable(
                name: "Clientes",
                columns: table => new
                {
                    ClienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ClassificacaoCliente = table.Column<int>(type: "INTEGER", nullable: false),
                    DataDeNascimento = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DetalheCliente = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    MoradaCliente = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    NomeCliente = table.Column<string>(type: "TEXT", maxLength: 30, nullable: true),
                    TelefoneAlternativoCliente = table.Column<string>(type: "TEXT", maxLength: 15, nullable: true),
                    TelefoneCliente = table.Column<string>(type: "TEXT", maxLength: 15, nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Clientes", x => x.ClienteID);
                    // Cascade from Empresas. Removing a client in turn cascades into its Pedidos
                    // through FK_Pedidos_Clientes_ClienteID. A company delete can therefore reach
                    // orders by this route, even though the orders' own EmpresaID link has no
                    // delete action.
                    table.ForeignKey(
                        name: "FK_Clientes_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Expenses depend only on a company, and no other table references DespesaID. These
            // rows can therefore be deleted without touching any other table, and this table is
            // among the first dropped in Down. IsDespesaFixa is a bool stored as INTEGER.
            migrationBuilder.CreateTable(
                name: "Despesas",
                columns: table => new
                {
                    DespesaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoDespesa = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsDespesaFixa = table.Column<bool>(type: "INTEGER", nullable: false),
                    NomeDespesa = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false),
                    ValorDespesa = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Despesas", x => x.DespesaID);
                    // Cascade: a company delete removes all of its expense rows.
                    table.ForeignKey(
                        name: "FK_Despesas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Unlike the other company-owned tables, EmpresaID here is nullable, so a licence row
            // can exist with no company. IsAtribuida is a separate flag, and nothing in the schema
            // ties its value to whether EmpresaID is set. NomeEmpresa is stored on the licence
            // itself, as required text with no length limit, independent of the Empresas table.
            migrationBuilder.CreateTable(
                name: "Licencas",
                columns: table => new
                {
                    LicencaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsAtribuida = table.Column<bool>(type: "INTEGER", nullable: false),
                    NomeEmpresa = table.Column<string>(type: "TEXT", nullable: false),
                    SerieLicenca = table.Column<string>(type: "TEXT", maxLength: 20, nullable: false),
                    TipoLicenca = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Licencas", x => x.LicencaID);
                    // No onDelete is given, so the rule is no action. A company that licences
                    // still point at is not deleted through this link; those licences must be
                    // removed or have EmpresaID cleared first. A null EmpresaID references nothing
                    // and is not checked.
                    table.ForeignKey(
                        name: "FK_Licencas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID");
                });

            // Each unit carries a FatorConversao in decimal(18,2) and a required Sigla of up to 10
            // characters. A unique index at the end of Up makes Sigla distinct across the whole
            // table, not per company. For example, if one company has a unit with a given Sigla,
            // no other row, in any company or with a null EmpresaID, can use the same value.
            migrationBuilder.CreateTable(
                name: "UnidadeMedidas",
                columns: table => new
                {
                    UnidadeMedidaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoUnidade = table.Column<string>(type: "TEXT", maxLength: 100, nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: true),
                    FatorConversao = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    NomeUnidade = table.Column<string>(type: "TEXT", maxLength: 50, nullable: true),
                    Sigla = table.Column<string>(type: "TEXT", maxLength: 10, nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Deleting a unit directly cascades into IngredientesReceitas. It is not
                    // propagated to Ingredientes, whose two links to this table have no delete
                    // action.
                    table.PrimaryKey("PK_UnidadeMedidas", x => x.UnidadeMedidaID);
                    // Cascade on a nullable key: deleting a company removes the units assigned to
                    // it, while units whose EmpresaID is null are left in place.
                    table.ForeignKey(
                        name: "FK_UnidadeMedidas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each user belongs to one required company. Codigo is a second required Guid besides
            // the key, and nothing in this migration indexes it or makes it unique.
            migrationBuilder.CreateTable(
                name: "Usuarios",
                columns: table => new
                {
                    UsuarioID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Codigo = table.Column<Guid>(type: "TEXT", nullable: false),
                    EmailUsuario = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Nome = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    SenhaUsuario = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    UserName = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Usuarios", x => x.UsuarioID);
                    // Cascade: removing a company removes its users. From there, their Logins and
                    // UsuarioFinancas rows follow, since both of those tables cascade from
                    // Usuarios.
                    table.ForeignKey(
                        name: "FK_Usuarios_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // A recipe needs a company, but a catalog is optional. This table is created after
            // CatalogoReceitas and Empresas because it references both. CalculoReceitas,
            // PrevisaoProducoes, Produtos and IngredientesReceitas all point back at ReceitaID.
            // TempoPreparo is required text with no length limit.
            migrationBuilder.CreateTable(
                name: "Receitas",
                columns: table => new
                {
                    ReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CatalogoReceitaID = table.Column<Guid>(type: "TEXT", nullable: true),
                    DescricaoReceita = table.Column<string>(type: "TEXT", maxLength: 500, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    FatiasReceita = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    NomeReceita = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    TempoPreparo = table.Column<string>(type: "TEXT", nullable: false),
                    ValorTotalReceita = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    ValorUnitarioFatia = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Receitas", x => x.ReceitaID);
                    // No delete action: deleting a catalog is not propagated to its recipes, so
                    // the catalog's recipes must be removed or repointed first. A recipe with a
                    // null CatalogoReceitaID is not checked against this table.
                    table.ForeignKey(
                        name: "FK_Receitas_CatalogoReceitas_CatalogoReceitaID",
                        column: x => x.CatalogoReceitaID,
                        principalTable: "CatalogoReceitas",
                        principalColumn: "CatalogoReceitaID");
                    // Cascade from Empresas, so a company delete removes its recipes. Their
                    // IngredientesReceitas lines follow by cascade, while CalculoReceitas,
                    // PrevisaoProducoes and Produtos link to Receitas with no delete action.
                    table.ForeignKey(
                        name: "FK_Receitas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // An order requires a client, a payment condition and a company, so Clientes,
            // CondicoesPagamentos and Empresas must all exist before this table. EstadoPedido is
            // an integer code, and DescontoPedido and ValorTotalPedido are stored decimal(18,2)
            // values. The schema does not compute the total from the items.
            migrationBuilder.CreateTable(
                name: "Pedidos",
                columns: table => new
                {
                    PedidoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ClienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CondicaoPagamentoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DataEntrega = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DescontoPedido = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    EstadoPedido = table.Column<int>(type: "INTEGER", nullable: false),
                    IsContinuo = table.Column<bool>(type: "INTEGER", nullable: false),
                    NomePedido = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    ValorTotalPedido = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Pedidos", x => x.PedidoID);
                    // Cascade: deleting a client deletes that client's orders, which then cascade
                    // into EventoPedidos.
                    table.ForeignKey(
                        name: "FK_Pedidos_Clientes_ClienteID",
                        column: x => x.ClienteID,
                        principalTable: "Clientes",
                        principalColumn: "ClienteID",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action, and CondicaoPagamentoID is required here. A payment
                    // condition that any order still uses must have those orders moved to another
                    // condition before it can be deleted.
                    table.ForeignKey(
                        name: "FK_Pedidos_CondicoesPagamentos_CondicaoPagamentoID",
                        column: x => x.CondicaoPagamentoID,
                        principalTable: "CondicoesPagamentos",
                        principalColumn: "CondicaoPagamentoID");
                    // Also no delete action, unlike most links to Empresas. Removing a company is
                    // not propagated to orders by this key; orders are only removed by cascade
                    // through their client.
                    table.ForeignKey(
                        name: "FK_Pedidos_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID");
                });

            // Each ingredient references UnidadeMedidas twice, once through UnidadeMedidaCompraID
            // and once through UnidadeMedidaID. Both are required, and both may name the same unit
            // row. CustoDeCompra, QuantidadeDeCompra and CustoUnitario are stored side by side as
            // decimal(18, 2), and the schema does not derive any of them from the others.
            migrationBuilder.CreateTable(
                name: "Ingredientes",
                columns: table => new
                {
                    IngredienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CustoDeCompra = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    CustoUnitario = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    DescricaoIngrediente = table.Column<string>(type: "TEXT", maxLength: 200, nullable: true),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    NomeIngrediente = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    QuantidadeDeCompra = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    UnidadeMedidaCompraID = table.Column<Guid>(type: "TEXT", nullable: false),
                    UnidadeMedidaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Ingredientes", x => x.IngredienteID);
                    // Cascade from Empresas: a company's ingredients are removed with it, and
                    // their Stock_Ingredientes rows cascade in turn.
                    table.ForeignKey(
                        name: "FK_Ingredientes_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action: a unit used as any ingredient's UnidadeMedidaCompraID
                    // cannot be removed until those ingredients are repointed to another unit.
                    table.ForeignKey(
                        name: "FK_Ingredientes_UnidadeMedidas_UnidadeMedidaCompraID",
                        column: x => x.UnidadeMedidaCompraID,
                        principalTable: "UnidadeMedidas",
                        principalColumn: "UnidadeMedidaID");
                    // This is the second link to the same table, also with no delete action. The
                    // distinct constraint names keep the two foreign keys apart.
                    table.ForeignKey(
                        name: "FK_Ingredientes_UnidadeMedidas_UnidadeMedidaID",
                        column: x => x.UnidadeMedidaID,
                        principalTable: "UnidadeMedidas",
                        principalColumn: "UnidadeMedidaID");
                });

            // Logins is the one table without the shared audit columns. It records DataLogin and
            // DataLogout, both required, plus its own IsActive. EmpresaID is a plain required
            // column with no foreign key, so its value is not checked against Empresas and no
            // company delete reaches these rows directly. They cascade away only through Usuarios.
            migrationBuilder.CreateTable(
                name: "Logins",
                columns: table => new
                {
                    LoginID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DataLogin = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataLogout = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    UsuarioID = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Logins", x => x.LoginID);
                    // Cascade: deleting a user deletes that user's login records.
                    table.ForeignKey(
                        name: "FK_Logins_Usuarios_UsuarioID",
                        column: x => x.UsuarioID,
                        principalTable: "Usuarios",
                        principalColumn: "UsuarioID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Holds per-user work and pay figures: integer counts for DiasDeTrabalho, HorasPorDia,
            // NumeroDeSemanas and TotalDeHoras, plus decimal(18, 2) values for SalarioMensal and
            // ValorPorHora. TotalDeHoras and ValorPorHora are stored columns, not computed ones,
            // so the schema declares no relation between them and the other fields.
            migrationBuilder.CreateTable(
                name: "UsuarioFinancas",
                columns: table => new
                {
                    UsuarioFinancaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DiasDeTrabalho = table.Column<int>(type: "INTEGER", nullable: false),
                    HorasPorDia = table.Column<int>(type: "INTEGER", nullable: false),
                    NumeroDeSemanas = table.Column<int>(type: "INTEGER", nullable: false),
                    SalarioMensal = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    TotalDeHoras = table.Column<int>(type: "INTEGER", nullable: false),
                    UsaMargemLucro = table.Column<bool>(type: "INTEGER", nullable: false),
                    UsuarioID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ValorPorHora = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UsuarioFinancas", x => x.UsuarioFinancaID);
                    // Cascade: a user's finance row is removed with the user. The unique index on
                    // UsuarioID, created later in Up, allows at most one such row per user.
                    table.ForeignKey(
                        name: "FK_UsuarioFinancas_Usuarios_UsuarioID",
                        column: x => x.UsuarioID,
                        principalTable: "Usuarios",
                        principalColumn: "UsuarioID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Stores cost, price, profit and margin figures for one recipe as stored decimals with
            // no computed columns, so each value reflects only the last write. Several rows may
            // reference the same ReceitaID, because IX_CalculoReceitas_ReceitaID is not unique.
            migrationBuilder.CreateTable(
                name: "CalculoReceitas",
                columns: table => new
                {
                    CalculoReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CustoFinalTotal = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    CustoFinalUnitario = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    DespesasTotais = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    LucroTotal = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    LucroUnitario = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    MargemCalculada = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    PrecoPorFatia = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    PrecoVendaTotal = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    PrecoVendaUnitario = table.Column<decimal>(type: "TEXT", nullable: false),
                    ProducaoMensalCalculada = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    QuantidadeCalculada = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    ReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CalculoReceitas", x => x.CalculoReceitaID);
                    // Cascade from Empresas: a company's calculation rows are removed with it.
                    table.ForeignKey(
                        name: "FK_CalculoReceitas_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action: a recipe that still has calculation rows cannot be deleted
                    // until those rows are removed. Only the company link cascades here, not this
                    // one.
                    table.ForeignKey(
                        name: "FK_CalculoReceitas_Receitas_ReceitaID",
                        column: x => x.ReceitaID,
                        principalTable: "Receitas",
                        principalColumn: "ReceitaID");
                });

            // Records a production forecast against a recipe: the requested quantity, a
            // percentage, a required EstadoStock text of up to 50 characters and a
            // TemStockSuficiente flag. Like CalculoReceitas, each row depends on a company through
            // a cascading link and on a recipe through a link with no delete action.
            migrationBuilder.CreateTable(
                name: "PrevisaoProducoes",
                columns: table => new
                {
                    PrevisaoProducaoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CustoTotalEstimado = table.Column<decimal>(type: "TEXT", nullable: false),
                    EmpresaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    EstadoStock = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    PercentagemPrevisao = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    QuantidadeMaximaProduzivel = table.Column<decimal>(type: "TEXT", nullable: false),
                    QuantidadeSolicitada = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    ReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    TemStockSuficiente = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PrevisaoProducoes", x => x.PrevisaoProducaoID);
                    // Cascade: a company's forecasts are removed with it.
                    table.ForeignKey(
                        name: "FK_PrevisaoProducoes_Empresas_EmpresaID",
                        column: x => x.EmpresaID,
                        principalTable: "Empresas",
                        principalColumn: "EmpresaID",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action: forecasts that reference a recipe keep that recipe from
                    // being deleted until they are removed.
                    table.ForeignKey(
                        name: "FK_PrevisaoProducoes_Receitas_ReceitaID",
                        column: x => x.ReceitaID,
                        principalTable: "Receitas",
                        principalColumn: "ReceitaID");
                });

            // Products have no EmpresaID of their own and reach a company only through their
            // required ReceitaID. ValorPorFatia and ValorTotalProduto are stored decimal(18,2)
            // values that the schema does not link to the recipe's own price columns.
            migrationBuilder.CreateTable(
                name: "Produtos",
                columns: table => new
                {
                    ProdutoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoProduto = table.Column<string>(type: "TEXT", maxLength: 150, nullable: true),
                    NomeProduto = table.Column<string>(type: "TEXT", maxLength: 100, nullable: false),
                    ReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ValorPorFatia = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    ValorTotalProduto = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Produtos", x => x.ProdutoID);
                    // No delete action: a recipe with products cannot be deleted while those
                    // products exist. PedidoItens also references Produtos with no delete action,
                    // so products used in order lines are in turn held in place.
                    table.ForeignKey(
                        name: "FK_Produtos_Receitas_ReceitaID",
                        column: x => x.ReceitaID,
                        principalTable: "Receitas",
                        principalColumn: "ReceitaID");
                });

            // Each event belongs to exactly one order through the required PedidoID, and may carry
            // its own payment condition through a nullable CondicaoPagamentoID. TipoEvento is an
            // integer code and NumeroConvidados a plain integer.
            migrationBuilder.CreateTable(
                name: "EventoPedidos",
                columns: table => new
                {
                    EventoPedidoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CondicaoPagamentoID = table.Column<Guid>(type: "TEXT", nullable: true),
                    DataEvento = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LocalEvento = table.Column<string>(type: "TEXT", maxLength: 250, nullable: true),
                    NomeEvento = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    NumeroConvidados = table.Column<int>(type: "INTEGER", nullable: false),
                    ObservacoesEvento = table.Column<string>(type: "TEXT", maxLength: 500, nullable: true),
                    PedidoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    TipoEvento = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EventoPedidos", x => x.EventoPedidoID);
                    // Cascade on a nullable key: deleting a payment condition removes every event
                    // that uses it, while events with a null CondicaoPagamentoID are left in
                    // place. The same principal has no delete action on Pedidos, so the two tables
                    // react differently to that delete.
                    table.ForeignKey(
                        name: "FK_EventoPedidos_CondicoesPagamentos_CondicaoPagamentoID",
                        column: x => x.CondicaoPagamentoID,
                        principalTable: "CondicoesPagamentos",
                        principalColumn: "CondicaoPagamentoID",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting an order removes its events. Any event that still has
                    // PedidoItens rows holds the chain up, because PedidoItens links to
                    // EventoPedidos with no delete action.
                    table.ForeignKey(
                        name: "FK_EventoPedidos_Pedidos_PedidoID",
                        column: x => x.PedidoID,
                        principalTable: "Pedidos",
                        principalColumn: "PedidoID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Records a named file for an order. NomeFicheiro is required, up to 50 characters,
            // and CaminhoArquivo is optional text with no length limit. Only the name and path are
            // stored here.
            migrationBuilder.CreateTable(
                name: "PedidosGerados",
                columns: table => new
                {
                    PedidoGeradoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    CaminhoArquivo = table.Column<string>(type: "TEXT", nullable: true),
                    NomeFicheiro = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    PedidoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PedidosGerados", x => x.PedidoGeradoID);
                    // No delete action: an order with PedidosGerados rows cannot be deleted,
                    // either directly or through a client cascade, until these rows are removed
                    // first.
                    table.ForeignKey(
                        name: "FK_PedidosGerados_Pedidos_PedidoID",
                        column: x => x.PedidoID,
                        principalTable: "Pedidos",
                        principalColumn: "PedidoID");
                });

            // Links recipes to ingredients using its own Guid key rather than a composite one. No
            // unique index covers ReceitaID and IngredienteID together, so the same ingredient may
            // appear on one recipe more than once. Each line also names the UnidadeMedidaID its
            // QuantidadeIngrediente is measured in, which the schema allows to differ from the
            // ingredient's own units.
            migrationBuilder.CreateTable(
                name: "IngredientesReceitas",
                columns: table => new
                {
                    IngredienteReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IngredienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    QuantidadeIngrediente = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    ReceitaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    UnidadeMedidaID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ValorIngrediente = table.Column<decimal>(type: "decimal(18, 2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IngredientesReceitas", x => x.IngredienteReceitaID);
                    // No delete action: an ingredient used in any recipe line cannot be deleted
                    // until those lines are removed.
                    table.ForeignKey(
                        name: "FK_IngredientesReceitas_Ingredientes_IngredienteID",
                        column: x => x.IngredienteID,
                        principalTable: "Ingredientes",
                        principalColumn: "IngredienteID");
                    // Cascade: deleting a recipe deletes all of its ingredient lines.
                    table.ForeignKey(
                        name: "FK_IngredientesReceitas_Receitas_ReceitaID",
                        column: x => x.ReceitaID,
                        principalTable: "Receitas",
                        principalColumn: "ReceitaID",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a unit deletes every recipe line measured in it. However,
                    // any Ingredientes row still using that unit blocks the delete, because its
                    // links to UnidadeMedidas have no delete action.
                    table.ForeignKey(
                        name: "FK_IngredientesReceitas_UnidadeMedidas_UnidadeMedidaID",
                        column: x => x.UnidadeMedidaID,
                        principalTable: "UnidadeMedidas",
                        principalColumn: "UnidadeMedidaID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Holds stock figures for an ingredient: QuantidadeStock, QuantidadeMinima and an
            // IsValidStock flag, all required. The schema does not derive IsValidStock from the
            // two quantities. The unique index on IngredienteID, created near the end of Up,
            // limits each ingredient to one stock row.
            migrationBuilder.CreateTable(
                name: "Stock_Ingredientes",
                columns: table => new
                {
                    StockIngredienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IngredienteID = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsValidStock = table.Column<bool>(type: "INTEGER", nullable: false),
                    QuantidadeMinima = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    QuantidadeStock = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Stock_Ingredientes", x => x.StockIngredienteID);
                    // Cascade: removing an ingredient removes its stock row.
                    table.ForeignKey(
                        name: "FK_Stock_Ingredientes_Ingredientes_IngredienteID",
                        column: x => x.IngredienteID,
                        principalTable: "Ingredientes",
                        principalColumn: "IngredienteID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Order lines depend on an event rather than on the order itself, and each names a
            // product; both keys are required. This table is created last because it depends on
            // EventoPedidos and Produtos, which are themselves among the last tables created.
            migrationBuilder.CreateTable(
                name: "PedidoItens",
                columns: table => new
                {
                    PedidoItemID = table.Column<Guid>(type: "TEXT", nullable: false),
                    DescricaoItem = table.Column<string>(type: "TEXT", maxLength: 100, nullable: false),
                    EventoPedidoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProdutoID = table.Column<Guid>(type: "TEXT", nullable: false),
                    QuantidadeItem = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    ValorUnitarioItem = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    DataCriacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataAtualizacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DataDesativacao = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PedidoItens", x => x.PedidoItemID);
                    // No delete action: an event with items cannot be deleted. This also stops an
                    // order or client cascade that would otherwise reach that event.
                    table.ForeignKey(
                        name: "FK_PedidoItens_EventoPedidos_EventoPedidoID",
                        column: x => x.EventoPedidoID,
                        principalTable: "EventoPedidos",
                        principalColumn: "EventoPedidoID");
                    // No delete action: a product referenced by any order line cannot be deleted.
                    table.ForeignKey(
                        name: "FK_PedidoItens_Produtos_ProdutoID",
                        column: x => x.ProdutoID,
                        principalTable: "Produtos",
                        principalColumn: "ProdutoID");
                });

            // Indexes are created only after every table exists. Each non-unique index covers one
            // foreign key column, which speeds joins on that key and the reference checks made
            // when a principal row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_CalculoReceitas_EmpresaID",
                table: "CalculoReceitas",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_CalculoReceitas_ReceitaID",
                table: "CalculoReceitas",
                column: "ReceitaID");

            migrationBuilder.CreateIndex(
                name: "IX_CatalogoReceitas_EmpresaID",
                table: "CatalogoReceitas",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_Clientes_EmpresaID",
                table: "Clientes",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_Despesas_EmpresaID",
                table: "Despesas",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_EventoPedidos_CondicaoPagamentoID",
                table: "EventoPedidos",
                column: "CondicaoPagamentoID");

            migrationBuilder.CreateIndex(
                name: "IX_EventoPedidos_PedidoID",
                table: "EventoPedidos",
                column: "PedidoID");

            migrationBuilder.CreateIndex(
                name: "IX_Ingredientes_EmpresaID",
                table: "Ingredientes",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_Ingredientes_UnidadeMedidaCompraID",
                table: "Ingredientes",
                column: "UnidadeMedidaCompraID");

            migrationBuilder.CreateIndex(
                name: "IX_Ingredientes_UnidadeMedidaID",
                table: "Ingredientes",
                column: "UnidadeMedidaID");

            migrationBuilder.CreateIndex(
                name: "IX_IngredientesReceitas_IngredienteID",
                table: "IngredientesReceitas",
                column: "IngredienteID");

            migrationBuilder.CreateIndex(
                name: "IX_IngredientesReceitas_ReceitaID",
                table: "IngredientesReceitas",
                column: "ReceitaID");

            migrationBuilder.CreateIndex(
                name: "IX_IngredientesReceitas_UnidadeMedidaID",
                table: "IngredientesReceitas",
                column: "UnidadeMedidaID");

            migrationBuilder.CreateIndex(
                name: "IX_Licencas_EmpresaID",
                table: "Licencas",
                column: "EmpresaID");

            // Logins gets an index on UsuarioID only; its EmpresaID column has neither a foreign
            // key nor an index.
            migrationBuilder.CreateIndex(
                name: "IX_Logins_UsuarioID",
                table: "Logins",
                column: "UsuarioID");

            migrationBuilder.CreateIndex(
                name: "IX_PedidoItens_EventoPedidoID",
                table: "PedidoItens",
                column: "EventoPedidoID");

            migrationBuilder.CreateIndex(
                name: "IX_PedidoItens_ProdutoID",
                table: "PedidoItens",
                column: "ProdutoID");

            migrationBuilder.CreateIndex(
                name: "IX_Pedidos_ClienteID",
                table: "Pedidos",
                column: "ClienteID");

            migrationBuilder.CreateIndex(
                name: "IX_Pedidos_CondicaoPagamentoID",
                table: "Pedidos",
                column: "CondicaoPagamentoID");

            migrationBuilder.CreateIndex(
                name: "IX_Pedidos_EmpresaID",
                table: "Pedidos",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_PedidosGerados_PedidoID",
                table: "PedidosGerados",
                column: "PedidoID");

            migrationBuilder.CreateIndex(
                name: "IX_PrevisaoProducoes_EmpresaID",
                table: "PrevisaoProducoes",
                column: "EmpresaID");

            migrationBuilder.CreateIndex(
                name: "IX_PrevisaoProducoes_ReceitaID",
                table: "PrevisaoProducoes",
                column: "ReceitaID");

            migrationBuilder.CreateIndex(
                name: "IX_Produtos_ReceitaID",
                table: "Produtos",
                column: "ReceitaID");

            // Covers the nullable CatalogoReceitaID, so recipes can be looked up by catalog
            // without a table scan.
            migrationBuilder.CreateIndex(
                name: "IX_Receitas_CatalogoReceitaID",
                table: "Receitas",
                column: "CatalogoReceitaID");

            migrationBuilder.CreateIndex(
                name: "IX_Receitas_EmpresaID",
                table: "Receitas",
                column: "EmpresaID");

            // Unique: at most one Stock_Ingredientes row per IngredienteID, so each ingredient has
            // at most one stock row. Inserting a second stock row for the same ingredient fails.
            migrationBuilder.CreateIndex(
                name: "IX_Stock_Ingredientes_IngredienteID",
                table: "Stock_Ingredientes",
                column: "IngredienteID",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_UnidadeMedidas_EmpresaID",
                table: "UnidadeMedidas",
                column: "EmpresaID");

            // Unique over Sigla alone, not combined with EmpresaID, so Sigla values must differ
            // across the units of all companies, including units with a null EmpresaID. This is
            // the only unique index on a column that is not a foreign key.
            migrationBuilder.CreateIndex(
                name: "IX_UnidadeMedidas_Sigla",
                table: "UnidadeMedidas",
                column: "Sigla",
                unique: true);

            // Unique: a user can have at most one UsuarioFinancas row.
            migrationBuilder.CreateIndex(
                name: "IX_UsuarioFinancas_UsuarioID",
                table: "UsuarioFinancas",
                column: "UsuarioID",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Usuarios_EmpresaID",
                table: "Usuarios",
                column: "EmpresaID");
        }

        /// <summary>
        /// Reverts Up by dropping all twenty-one tables; their rows are discarded. Dropping a table
        /// also removes its keys and indexes, so no separate index or constraint removal is needed.
        /// The order matters: each referenced table is dropped only after every table pointing at
        /// it is gone, ending with Empresas, which eleven tables reference.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The first ten drops are the tables no foreign key references, so their order among
            // themselves does not matter.
            migrationBuilder.DropTable(name: "CalculoReceitas");
            migrationBuilder.DropTable(name: "Despesas");
            migrationBuilder.DropTable(name: "IngredientesReceitas");
            migrationBuilder.DropTable(name: "Licencas");
            migrationBuilder.DropTable(name: "Logins");
            migrationBuilder.DropTable(name: "PedidoItens");
            migrationBuilder.DropTable(name: "PedidosGerados");
            migrationBuilder.DropTable(name: "PrevisaoProducoes");
            migrationBuilder.DropTable(name: "Stock_Ingredientes");
            migrationBuilder.DropTable(name: "UsuarioFinancas");
            // EventoPedidos can go now that PedidoItens, its only dependent, has been dropped.
            migrationBuilder.DropTable(name: "EventoPedidos");
            // PedidoItens was also the only table referencing Produtos.
            migrationBuilder.DropTable(name: "Produtos");
            // Both dependents of Ingredientes, IngredientesReceitas and Stock_Ingredientes, are
            // already gone.
            migrationBuilder.DropTable(name: "Ingredientes");
            // Logins and UsuarioFinancas, the two tables referencing Usuarios, were dropped above.
            migrationBuilder.DropTable(name: "Usuarios");
            // Pedidos follows EventoPedidos and PedidosGerados, the two tables that reference it.
            migrationBuilder.DropTable(name: "Pedidos");
            // CalculoReceitas, PrevisaoProducoes, Produtos and IngredientesReceitas, the four
            // tables referencing Receitas, are already gone.
            migrationBuilder.DropTable(name: "Receitas");
            // Ingredientes and IngredientesReceitas held foreign keys to UnidadeMedidas, and both
            // were dropped above.
            migrationBuilder.DropTable(name: "UnidadeMedidas");
            // Pedidos was the only table referencing Clientes.
            migrationBuilder.DropTable(name: "Clientes");
            // Pedidos and EventoPedidos, both referencing CondicoesPagamentos, were dropped above.
            migrationBuilder.DropTable(name: "CondicoesPagamentos");
            // Receitas was the only table referencing CatalogoReceitas.
            migrationBuilder.DropTable(name: "CatalogoReceitas");
            // Empresas goes last because eleven tables declared foreign keys to it.
            migrationBuilder.DropTable(name: "Empresas");
        }
    }
}

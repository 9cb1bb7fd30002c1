using Microsoft.EntityFrameworkCore.Migrations;

namespace DoceFinance_InfraData.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {
        /// <summary>
        /// Reverts the initial schema by dropping every table. Each table is dropped before any
        /// table it references, so foreign keys never block a drop; all data in these tables is
        /// lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Tables from here through UsuarioFinancas are the leaves, which no other table is
            // expected to reference, so their order among themselves is free.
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
            migrationBuilder.DropTable(name: "EventoPedidos");
            migrationBuilder.DropTable(name: "Produtos");
            migrationBuilder.DropTable(name: "Ingredientes");
            migrationBuilder.DropTable(name: "Usuarios");
            migrationBuilder.DropTable(name: "Pedidos");
            migrationBuilder.DropTable(name: "Receitas");
            migrationBuilder.DropTable(name: "UnidadeMedidas");
            migrationBuilder.DropTable(name: "Clientes");
            migrationBuilder.DropTable(name: "CondicoesPagamentos");
            migrationBuilder.DropTable(name: "CatalogoReceitas");
            // Empresas goes last, as the root that other tables are expected to reference.
            migrationBuilder.DropTable(name: "Empresas");
        }
    }
}

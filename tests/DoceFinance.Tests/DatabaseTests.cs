/*
 * Builds a throwaway SQLite database file in the temp folder, migrates it, seeds the units and the
 * demo data, and checks the schema, the unit list and one costed recipe line. Two separate
 * contexts share the same options, so the second context reads what the first one saved rather
 * than entities it still tracks. The finally block releases pooled connections before it deletes
 * the file.
 */
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Seeders;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace DoceFinance.Tests;

public class DatabaseTests
{
    [Fact]
    public void Migrate_CreatesTheSnapshotSchema_TheSeederFillsTheUnits_AndTheDemoRecipesCostTheirUnits()
    {
        // A fresh GUID in the file name keeps repeated or parallel runs from sharing one database
        // file.
        var path = Path.Combine(Path.GetTempPath(), $"docefinance-{Guid.NewGuid():N}.db");
        var options = new DbContextOptionsBuilder<DoceContext>().UseSqlite($"Data Source={path}").Options;
        try
        {
            using (var context = new DoceContext(options))
            {
                // Throws PendingModelChangesWarning if the entities differ from the snapshot.
                context.Database.Migrate();
                Assert.Empty(context.Database.GetPendingMigrations());
                UnidadeMedidaSeeder.Seed(context);
            }

            using (var context = new DoceContext(options))
            {
                var siglas = context.UnidadeMedidas.Select(u => u.Sigla).ToList();
                // The unit seeder is expected to insert exactly 13 units, KG and ML among them.
                Assert.Equal(13, siglas.Count);
                Assert.Contains("KG", siglas);
                Assert.Contains("ML", siglas);

                // The demo recipes cost each line in the ingredient's unit: 300 G of flour at
                // 0.85 per KG.
                DemoDataSeeder.Seed(context);
                var farinha = context.IngredientesReceitas.Single(i => i.Receita!.NomeReceita == "Bolo de Laranja" && i.Ingrediente!.NomeIngrediente == "Farinha de Trigo");
                // 300 G is 0.3 KG, and 0.3 × 0.85 = 0.255, which the line stores as 0.26, two
                // decimal places.
                Assert.Equal((300m, 0.26m), (farinha.QuantidadeIngrediente, farinha.ValorIngrediente));
            }
        }
        finally
        {
            // Pooled connections can keep the SQLite file open after the contexts are disposed,
            // which would make the delete fail.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}

/*
 * Applies any pending migrations so the schema exists, then runs the unit-of-measure seeder
 * followed by the demo-data seeder.
 */
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;

namespace DoceFinance_InfraData.Seeders
{
    public static class DatabaseSeeder
    {
        public static void Seed(DoceContext context)
        {
            context.Database.Migrate();

            UnidadeMedidaSeeder.Seed(context);
            DemoDataSeeder.Seed(context);
        }
    }
}

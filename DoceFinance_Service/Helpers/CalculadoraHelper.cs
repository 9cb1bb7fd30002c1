/*
 * Pure decimal formulas for pricing and production planning, with no state kept between calls. The
 * menu path feeds CustoFinalProduto into PrecoVendaProduto, and then both results into LucroTotal.
 * The production path applies QtdProduzivelIngrediente to each ingredient, takes the limiting one
 * with QtdMaximaProduzivel and tests it with TemStockSuficiente.
 */
namespace DoceFinance_Service.Helpers
{
    public class CalculadoraHelper
    {

        public static decimal CustoTotalReceita(List<decimal> custosIngredientes)
        {
            // An empty list sums to 0.
            return custosIngredientes.Sum();
        }

        public static decimal CustoPorFatia(
            decimal custoIngredientes,
            decimal despesasVariaveis,
            decimal despesasFixasMensais,
            decimal producaoMensal,
            decimal rendimento)
        {
            // A non-positive yield returns 0 instead of dividing by it.
            if (rendimento <= 0) return 0;

            // Example: fixed costs of 600 over 60 monthly units give 10 per batch. With
            // ingredients 40 and variable costs 10 the batch costs 60, and a yield of 12 gives 5
            // per slice.
            decimal rateioFixas = despesasFixasMensais / producaoMensal;

            return (custoIngredientes + despesasVariaveis + rateioFixas) / rendimento;
        }

        public static decimal ValorPorFatia(decimal custoPorFatia, decimal margemPercentual)
        {
            // The margin is in percent points: a cost of 5 with margin 40 gives 5 × 1.4 = 7.
            return custoPorFatia * (1 + margemPercentual / 100m);
        }

        // CALCULADORA MENU
        public static decimal CustoFinalProduto(
            decimal custoIngredientes,
            decimal despesasVariaveis,
            decimal despesasFixasMensais,
            decimal quantidadeProduzida)
        {
            // This is the same allocation as CustoPorFatia, but the result is per produced unit
            // and is not divided by a yield.
            decimal rateio = despesasFixasMensais / quantidadeProduzida;
            return custoIngredientes + despesasVariaveis + rateio;
        }

        public static decimal PrecoVendaProduto(decimal custoFinalProduto, decimal margemPercentual)
        {
            return custoFinalProduto * (1 + margemPercentual / 100m);
        }

        public static (decimal lucroUnitario, decimal lucroTotal) LucroTotal(
            decimal precoVendaUnitario,
            decimal custoFinalUnitario,
            decimal quantidade)
        {
            // A price below cost gives a negative profit. Example: price 7, cost 5 and quantity 30
            // give 2 per unit and 60 in total.
            decimal lucroUnitario = precoVendaUnitario - custoFinalUnitario;
            decimal lucroTotal = lucroUnitario * quantidade;
            return (lucroUnitario, lucroTotal);
        }

        // CALCULADORA PRODUÇÃO

        public static decimal QtdProduzivelIngrediente(decimal qtdStock, decimal qtdNecessaria)
        {
            if (qtdNecessaria <= 0) return 0;

            // Both amounts must be in the same unit. The floor counts only whole batches: 1000 in
            // stock over 300 needed gives 3.
            return Math.Floor(qtdStock / qtdNecessaria);
        }

        public static decimal QtdMaximaProduzivel(List<decimal> qtdProduzivelPorIngrediente)
        {
            if (qtdProduzivelPorIngrediente == null || !qtdProduzivelPorIngrediente.Any())
                return 0;

            // The smallest count belongs to the limiting ingredient. A null or empty list gives 0.
            return qtdProduzivelPorIngrediente.Min();
        }

        public static bool TemStockSuficiente(decimal qtdMaximaProduzivel, decimal qtdDesejada)
        {
            // Equal amounts count as enough.
            return qtdMaximaProduzivel >= qtdDesejada;
        }

    }


}

/*
 * The three raw-material stock levels, numbered 0 to 2 in declared order.
 */
namespace DoceFinance_Domain
{
    public enum EstadoStockMateriaPrima
    {
        EmStock,
        Baixo,
        Esgotado
    }
}

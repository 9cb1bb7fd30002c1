/*
 * The four ingredient states, numbered 0 to 3 in declared order.
 */
namespace DoceFinance_Domain
{
    public enum EstadoIngrediente
    {
        PlanoFalta,
        Encomendado,
        Completo,
        CompraSugerida
    }
}

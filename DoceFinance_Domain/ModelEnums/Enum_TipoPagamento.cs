/*
 * Payment types; new payment terms start as Dinheiro, the zero value.
 */
namespace DoceFinance_Domain.ModelEnums
{
    public enum Enum_TipoPagamento
    {
        Dinheiro,
        Transferencia,
        Cartao,
        MBWay
    }
}

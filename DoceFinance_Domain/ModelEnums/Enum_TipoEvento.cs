/*
 * Event kinds; a new Tb_EventoPedido starts as Aniversario, the zero value.
 */
namespace DoceFinance_Domain.ModelEnums
{
    public enum Enum_TipoEvento
    {
        Aniversario,
        Casamento,
        Batizado,
        Corporativo,
        Outro
    }
}

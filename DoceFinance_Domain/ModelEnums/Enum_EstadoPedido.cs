/*
 * Order states; a new Tb_Pedidos starts as Pendente, the zero value.
 */
namespace DoceFinance_Domain.ModelEnums
{
    public enum Enum_EstadoPedido
    {
        Pendente,
        EmProducao,
        Concluido,
        Entregue,
        Cancelado
    }
}

/*
 * Client classifications; a new Tb_Clientes starts as Novo, the zero value.
 */
namespace DoceFinance_Domain.ModelEnums
{
    public enum Enum_ClassificacaoCliente
    {
        Novo,
        Fiel,
        VIP,
        Inativo
    }
}

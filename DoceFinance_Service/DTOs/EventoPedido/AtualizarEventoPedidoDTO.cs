/*
 * Declares a class with no members, so an instance carries no data.
 */
namespace DoceFinance_Service.DTOs.EventoPedido;

public class AtualizarEventoPedidoDTO
{
}

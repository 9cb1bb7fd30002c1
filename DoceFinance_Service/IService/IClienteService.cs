/*
 * Contract for clients and their orders. It can create, update, deactivate, delete, read and list
 * clients, and read a client together with their orders or generated orders. Creation returns a
 * Guid, and updates and removals return a bool.
 */
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Pedido;
using DoceFinance_Service.DTOs.PedidoGerado;

namespace DoceFinance_Service.IService
{
    public interface IClienteService
    {
        Task<ResultDto<bool>> AtualizarClienteAsync(AtualizarClienteDTO dto);
        Task<ResultDto<Guid>> CriarClienteAsync(CriarClienteDTO dto);
        Task<ResultDto<Guid>> CriarPedidoAsync(Guid clienteId, CriarPedidoDTO dto);
        /// <summary>
        /// Takes a pedido ID, not a client ID, unlike CriarPedidoAsync above.
        /// </summary>
        Task<ResultDto<Guid>> CriarPedidoGeradoAsync(Guid pedidoID, GerarPedidoDTO dto);
        Task<ResultDto<bool>> DesativarClienteAsync(Guid clienteId);
        Task<ResultDto<bool>> ExcluirClienteAsync(Guid clienteId);
        Task<ResultDto<DetalheClienteDTO>> ObterDetalheClienteAsync(Guid clienteId);
        Task<ResultListDto<DetalheClienteDTO>> ObterListaClienteAsync();
        Task<ResultDto<DetalheClientePedidoDTO>> ObterClienteComPedidosAsync(Guid clienteId);
        Task<ResultDto<DetalheClientePedidosGeradosDTO>> ObterClienteComPedidosGeradosAsync(Guid clienteId);
    }
}

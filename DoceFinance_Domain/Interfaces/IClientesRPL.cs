/*
 * Contract for clients and their orders: tracked and untracked lookups by key, active clients per
 * company, a client with its orders' events or generated files, staging new orders and files, and
 * deactivation.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IClientesRPL : IShareInterface<Tb_Clientes>
    {
        Task<Tb_Clientes> PegarClientePorIdTrackeado(Guid clienteID);
        Task<Tb_Clientes> PegarClientePorId(Guid clienteID);
        Task<List<Tb_Clientes>> PegarListaClientePorEmpresa(Guid empresaID);
        Task<Tb_Clientes> PegarClientesPedido(Guid clienteId);
        Task<Tb_Clientes> PegarClientesPedidoGerados(Guid clienteId);
        Task SalvarPedidosPorCliente(Tb_Pedidos model);
        Task SalvarPedidosGeradosPorCliente(Tb_PedidosGerados model);
        void DesativarCliente(Tb_Clientes model);
    }
}

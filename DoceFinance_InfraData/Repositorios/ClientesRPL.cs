/*
 * Reads and stages client data through the DoceContext handed to BaseRPL. Lookups by key return
 * null when no client matches; only PegarClientePorIdTrackeado returns a tracked instance whose
 * changes a save picks up. New orders and generated files are only added to the context, and
 * deactivation is a soft delete staged as an update.
 */
using DoceFinance_Domain.Interfaces;
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;
using DoceFinance_InfraData.DoceFinanceDbContext;
using DoceFinance_InfraData.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_InfraData.Repositorios
{
    /// <summary>
    /// Repository for clients and their orders; nothing is written until the caller saves.
    /// </summary>
    public class ClientesRPL : BaseRPL<Tb_Clientes>, IClientesRPL, IShareInterface<Tb_Clientes>
    {
        public ClientesRPL(DoceContext context) : base(context)
        {
        }

        public async Task<Tb_Clientes> PegarClientePorIdTrackeado(Guid clienteID)
        {
            return await _context.Clientes.FirstOrDefaultAsync(f => f.ClienteID == clienteID);
        }

        public async Task<Tb_Clientes> PegarClientePorId(Guid clienteID)
        {
            return await _context.Clientes.AsNoTracking().FirstOrDefaultAsync(f => f.ClienteID == clienteID);
        }

        public async Task<List<Tb_Clientes>> PegarListaClientePorEmpresa(Guid empresaID)
        {
            // Active clients only, so clients deactivated through DesativarCliente drop out; the
            // list is empty when the company has none.
            return await _context.Clientes.AsNoTracking().Where(w => w.EmpresaID == empresaID && w.IsActive == true).ToListAsync();
        }

        public async Task<Tb_Clientes> PegarClientesPedido(Guid clienteId)
        {
            // Loads every order of the client, active or not, with each order's events and each
            // event's payment terms; the order's own payment terms are not loaded.
            return await _context.Clientes.AsNoTracking()
                                          .Include(i => i.Pedidos).ThenInclude(t => t.EventosPedido).ThenInclude(t => t.CondicaoPagamento)
                                          .FirstOrDefaultAsync(f => f.ClienteID == clienteId);
        }

        public async Task<Tb_Clientes> PegarClientesPedidoGerados(Guid clienteId)
        {
            return await _context.Clientes.AsNoTracking()
                                          .Include(i => i.Pedidos).ThenInclude(t => t.PedidosGerados)
                                          .FirstOrDefaultAsync(f => f.ClienteID == clienteId);
        }

        public async Task SalvarPedidosPorCliente(Tb_Pedidos model)
        {
            // Marks the order, and any untracked objects reachable from it such as its events, as
            // Added.
            await _context.Pedidos.AddAsync(model);
        }

        public async Task SalvarPedidosGeradosPorCliente(Tb_PedidosGerados model)
        {
            await _context.PedidosGerados.AddAsync(model);
        }

        public void DesativarCliente(Tb_Clientes model)
        {
            model.IsActive = false;
            // DateTime.Today keeps only the date, at midnight local time.
            model.DataDesativacao = DateTime.Today;
            // Update attaches the instance if needed and marks every column modified; EF Core
            // throws if another instance with the same ClienteID is already tracked, so pass the
            // tracked instance or one with no tracked twin.
            _context.Clientes.Update(model);
        }
    }
}

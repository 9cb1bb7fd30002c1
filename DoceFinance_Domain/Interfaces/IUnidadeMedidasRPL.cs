/*
 * Contract for units of measure, adding a lookup by key to the shared operations.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Interfaces
{
    public interface IUnidadeMedidasRPL : IShareInterface<Tb_UnidadeMedida>
    {
        Task<Tb_UnidadeMedida> PegarUnidadeMedidaIdAsync(Guid unidadeMedidaID);
    }
}

/*
 * Contract of the calculator service. Calcular turns a CalcularDTO into a DetalheCalculoDTO. The
 * other methods fetch one or all calculations and delete one by Guid or all of them.
 */
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Service.DTOs.Partilhados;

namespace DoceFinance_Service.IService
{
    public interface ICalculadoraService
    {
        Task<ResultDto<DetalheCalculoDTO>> Calcular(CalcularDTO model);
        Task<ResultListDto<DetalheCalculoDTO>> PegarDadosCalculoAsync();
        Task<ResultDto<DetalheCalculoDTO>> PegarCalculoAsync(Guid calculoId);
        Task<ResultDto<bool>> ExcluirTodosHistoricoAsync();
        Task<ResultDto<bool>> ExcluirCalculoAsync(Guid calculoId);
    }
}

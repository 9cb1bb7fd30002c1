/*
 * Turns an ingredient entity and its stock row into detail DTOs. MapToResponse calls
 * MapStockIngredienteToResponse for the nested stock. Both copy fields directly, except for the
 * unit names and the computed stock flag.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.IngredienteStock;
using DoceFinance_Service.DTOs.UnidadeMedida;

namespace DoceFinance_Service.Mappers
{
    public class IngredienteMapper
    {
        /// <summary>
        /// The two unit navigations and Stock_Ingredientes must be loaded, or this method throws
        /// NullReferenceException. Units are exposed only by NomeUnidade.
        /// </summary>
        public static DetalheIngredienteDTO MapToResponse(Tb_Ingredientes entity)
        {
            return new DetalheIngredienteDTO()
            {
                CustoUnitario = entity.CustoUnitario,
                CustoDeCompra = entity.CustoDeCompra,
                IngredienteID = entity.IngredienteID,
                NomeIngrediente = entity.NomeIngrediente,
                QuantidadeDeCompra = entity.QuantidadeDeCompra,
                UnidadeMedida = entity.UnidadeMedida.NomeUnidade,
                DescricaoIngrediente = entity.DescricaoIngrediente,
                UnidadeMedidaCompra = entity.UnidadeMedidaCompra.NomeUnidade,
                StockIngrediente = MapStockIngredienteToResponse(entity.Stock_Ingredientes),
                DataCriacao = entity.DataCriacao,

            };
        }

        public static DetalheStockIngrediente MapStockIngredienteToResponse(Tb_Stock_Ingrediente entity)
        {
            return new DetalheStockIngrediente()
            {
                DataCriacao = entity.DataCriacao,
                QuantidadeStock = entity.QuantidadeStock,
                QuantidadeMinima = entity.QuantidadeMinima,
                StockIngredienteID = entity.StockIngredienteID,
                IsValidStock = entity.QuantidadeStock >= entity.QuantidadeMinima
            };
        }
    }
}

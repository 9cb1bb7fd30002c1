/*
 * Copies a saved production forecast into a result DTO. It takes the recipe name through the
 * Receita navigation and the forecast date from DataCriacao.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Service.DTOs.Previsao;

namespace DoceFinance_Service.Mappers
{
    public class PrevisaoMapper
    {
        public static ResultadoPrevisaoDTO MapModelToDto(Tb_PrevisaoProducao model)
        {
            // A null model gives a default-constructed DTO, not null.
            if (model is null)
                return new ResultadoPrevisaoDTO();

            // Receita must be loaded, or reading NomeReceita throws NullReferenceException.
            return new ResultadoPrevisaoDTO
            {
                EstadoStock = model.EstadoStock,
                DataPrevisao = model.DataCriacao,
                NomeReceita = model.Receita.NomeReceita,
                TemStockSuficiente = model.TemStockSuficiente,
                CustoTotalEstimado = model.CustoTotalEstimado,
                PrevisaoProducaoID = model.PrevisaoProducaoID,
                PercentagemPrevisao = model.PercentagemPrevisao,
                QuantidadeSolicitada = model.QuantidadeSolicitada,
                QuantidadeMaximaProduzivel = model.QuantidadeMaximaProduzivel
            };
        }

    }
}

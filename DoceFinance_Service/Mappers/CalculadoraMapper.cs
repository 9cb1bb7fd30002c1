/*
 * Turns a stored recipe calculation record into the detail DTO returned to callers, copying its
 * cost, price, profit and quantity figures and taking the recipe name from the linked recipe.
 */
using DoceFinance_Service.DTOs.Calculadora;
using DoceFinance_Domain.Model;

namespace DoceFinance_Service.Mappers
{
    public class CalculadoraMapper
    {
        public static DetalheCalculoDTO MapModelToDto(Tb_CalculoReceita model)
        {
            // A null record yields an empty DTO rather than null; a non-null record must have
            // Receita loaded, because NomeReceita is read through it without a check.
            if (model == null)
                return new DetalheCalculoDTO();

            return new DetalheCalculoDTO
            {
                LucroTotal = model.LucroTotal,
                DataCriacao = model.DataCriacao,
                PrecoPorFatia = model.PrecoPorFatia,
                LucroUnitario = model.LucroUnitario,
                DespesasTotais = model.DespesasTotais,
                PrecoVendaTotal = model.PrecoVendaTotal,
                CustoFinalTotal = model.CustoFinalTotal,
                NomeReceita = model.Receita.NomeReceita,
                MargemCalculada = model.MargemCalculada,
                CalculoReceitaID = model.CalculoReceitaID,
                PrecoVendaUnitario = model.PrecoVendaUnitario,
                CustoFinalUnitario = model.CustoFinalUnitario,
                QuantidadeCalculada = model.QuantidadeCalculada,
                ProducaoMensalCalculada = model.ProducaoMensalCalculada
            };
        }
    }
}

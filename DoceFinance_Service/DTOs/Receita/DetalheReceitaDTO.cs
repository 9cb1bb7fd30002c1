/*
 * Output view of a recipe with catalogue name, creation time, preparation time, slices, values and
 * ingredient detail rows.
 */
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Receita
{
    public class DetalheReceitaDTO
    {
        public Guid ReceitaID { get; set; }
        public string? NomeReceita { get; set; }
        public string? NomeCatalogo { get; set; }
        public DateTime DataCriacao { get; set; }
        public TimeSpan TempoPreparo { get; set; }
        public decimal FatiasReceita { get; set; }
        public string? DescricaoReceita { get; set; }
        public decimal ValorTotalReceita { get; set; }

        public decimal ValorUnitarioFatia { get; set; }

        /// <summary>
        /// Computed from the list on every read and exposed as a decimal; three ingredient rows
        /// give 3.
        /// </summary>
        public decimal TotalIngrediente => IngredientesReceita.Count;
        public List<DetalheIngredientesReceitaDTO> IngredientesReceita { get; set; } = new List<DetalheIngredientesReceitaDTO>();

    }
}

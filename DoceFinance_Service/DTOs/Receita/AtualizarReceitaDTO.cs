/*
 * Input for updating a recipe: catalogue, name, preparation time, slice count, description, total
 * and per-slice values, and its ingredient lines.
 */
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using System;
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Receita
{
    public class AtualizarReceitaDTO
    {
        public Guid ReceitaID { get; set; }
        public Guid CatalogoID { get; set; }
        public string? NomeReceita { get; set; }
        public TimeSpan TempoPreparo { get; set; }
        public decimal FatiasReceita { get; set; }
        public string? DescricaoReceita { get; set; }
        public decimal ValorTotalReceita { get; set; }
        public decimal ValorUnitarioFatia {  get; set; }
        /// <summary>
        /// Starts empty, so an update built without ingredients carries an empty list, not null.
        /// </summary>
        public List<AtualizarIngredienteReceitaDTO> IngredientesReceita { get; set; } = new List<AtualizarIngredienteReceitaDTO>();

    }
}

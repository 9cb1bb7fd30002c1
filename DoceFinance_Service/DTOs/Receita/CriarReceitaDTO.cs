/*
 * Input for creating a recipe, shaped like the update DTO but without ReceitaID and with a
 * nullable CatalogoID.
 */
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DoceFinance_Service.DTOs.Receita;

public class CriarReceitaDTO
{
    /// <summary>
    /// ValidationHtmlFormatter can read these Display names as group titles when a failing rule for
    /// this model sets no custom name.
    /// </summary>
    [Display(Name = "Nome do Catálogo")]
    public Guid? CatalogoID { get; set; }
    [Display(Name = "Nome da Receita")]
    public string? NomeReceita { get; set; }
    [Display(Name = "Tempo de Preparo")]
    public TimeSpan TempoPreparo { get; set; }
    public decimal FatiasReceita { get; set; }
    public string? DescricaoReceita { get; set; }
    public decimal ValorTotalReceita { get; set; }
    public decimal ValorUnitarioFatia { get; set; }
    public List<CriarIngredienteReceitaDTO> IngredientesReceita { get; set; } = new List<CriarIngredienteReceitaDTO>();

}

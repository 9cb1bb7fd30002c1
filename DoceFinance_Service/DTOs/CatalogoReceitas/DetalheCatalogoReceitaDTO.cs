/*
 * Read model of a recipe catalogue. Its DataCriacao is a nullable string, not a DateTime.
 */
using System;

namespace DoceFinance_Service.DTOs.CatalogoReceitas;

public class DetalheCatalogoReceitaDTO
{
    public Guid CatalogoReceitaID { get; set; }
    public string? NomeCatalogo { get; set; }
    public string? DescricaoCatalogo { get; set; }
    public string? DataCriacao { get; set; }
}

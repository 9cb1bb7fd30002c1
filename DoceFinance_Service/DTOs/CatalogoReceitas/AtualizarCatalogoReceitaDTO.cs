/*
 * Update input for a recipe catalogue, keyed by CatalogoReceitaID. The name defaults to an empty
 * string.
 */
using System;

namespace DoceFinance_Service.DTOs.CatalogoReceitas;

public class AtualizarCatalogoReceitaDTO
{
    public Guid CatalogoReceitaID { get; set; }
    public string NomeCatalogo { get; set; } = string.Empty;
    public string? DescricaoCatalogo { get; set; }
}

/*
 * Create input for a recipe catalogue: a name that starts empty and an optional description.
 */
namespace DoceFinance_Service.DTOs.CatalogoReceitas;

public class CriarCatalogoReceitaDTO
{
    public string NomeCatalogo { get; set; } = string.Empty;
    public string? DescricaoCatalogo { get; set; }
}

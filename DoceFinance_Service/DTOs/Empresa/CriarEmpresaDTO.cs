/*
 * Create input for a company: the update fields without EmpresaID, with the name starting as an
 * empty string.
 */
namespace DoceFinance_Service.DTOs.Empresa;

public class CriarEmpresaDTO
{
    public string NomeEmpresa { get; set; } = string.Empty;
    public string? EmailEmpresa { get; set; }
    public string? ImagemEmpresa { get; set; }
    public string? TelefoneEmpresa { get; set; }
    public string? DescricaoEmpresa { get; set; }
}

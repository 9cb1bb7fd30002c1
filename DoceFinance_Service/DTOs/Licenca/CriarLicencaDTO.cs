/*
 * Input for creating a license: the company ID, the license serial and the company name.
 */
using System;
using System.ComponentModel;

namespace DoceFinance_Service.DTOs.Licenca;

public class CriarLicencaDTO
{
    /// <summary>
    /// The display label names the company, while the value held is its Guid.
    /// </summary>
    [DisplayName("Nome da Empresa")]
    public Guid EmpresaID { get; set; }
    [DisplayName("Série da Licença")]
    public string SerieLicenca { get; set; } = string.Empty;
    public string NomeEmpresa { get; set; } = string.Empty;
}

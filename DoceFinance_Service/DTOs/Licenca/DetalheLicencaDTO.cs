/*
 * Read-only view of a license: its ID, active flag, type, serial, creation and expiry times, and
 * remaining time.
 */
using System;

namespace DoceFinance_Service.DTOs.Licenca;

public class DetalheLicencaDTO
{
    public Guid LicencaID { get; set; }
    public bool EstadoLicenca { get; set; }
    public string TipoLicenca { get; set; } = string.Empty;
    public string SerieLicenca { get; set; } = string.Empty;
    public TimeSpan TempoRestante { get; set; }
    public DateTime DataExpiracao { get; set; }
    public DateTime DataDeCriacao { get; set; }
}

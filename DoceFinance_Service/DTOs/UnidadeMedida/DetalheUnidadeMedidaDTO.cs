using System;

namespace DoceFinance_Service.DTOs.UnidadeMedida;

public class DetalheUnidadeMedidaDTO
{
    public Guid UnidadeMedidaID { get; set; }
    public string Sigla { get; set; } = string.Empty;
    public string NomeUnidade { get; set; } = string.Empty;
    public string DescricaoUnidade { get; set; } = string.Empty;
    public decimal FatorConversao { get; set; }
    /// <summary>
    /// Data e hora em que a unidade de medida foi criada
    /// </summary>
    public string? DataCriacao { get; set; }
}

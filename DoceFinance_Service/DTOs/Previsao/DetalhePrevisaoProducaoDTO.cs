/*
 * One ingredient's row in a production forecast: code, stock state text, ingredient name, forecast
 * percentage, and requested, needed, available and producible quantities.
 */
namespace DoceFinance_Service.DTOs.Previsao;

public class DetalhePrevisaoProducaoDTO
{
    public string Codigo { get; set; } = string.Empty;
    public string EstadoStock { get; set; } = string.Empty;
    public string NomeIngrediente { get; set; } = string.Empty;
    public decimal PercentagemPrevisao { get; set; }
    public decimal QuantidadeSolicitada { get; set; }
    public decimal QuantidadeNecessaria { get; set; }
    public decimal QuantidadeDisponivel { get; set; }
    public decimal QuantidadeProduzivel { get; set; }
}

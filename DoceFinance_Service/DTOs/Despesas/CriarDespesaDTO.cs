/*
 * Create input for an expense: the update fields without DespesaID.
 */
namespace DoceFinance_Service.DTOs.Despesas;

public class CriarDespesaDTO
{
    public string? NomeDespesa { get; set; }
    public decimal ValorDespesa { get; set; }
    public bool IsDespesaFixa { get; set; }
    public string? DescricaoDespesa { get; set; }
}

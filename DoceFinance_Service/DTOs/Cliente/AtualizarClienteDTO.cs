/*
 * Update input for a client, identified by ClienteID. The text fields are optional except
 * ClassificacaoCliente, which starts empty. DataDeNascimento is DateTime.MinValue until it is set.
 */
using System;

namespace DoceFinance_Service.DTOs.Cliente;

public class AtualizarClienteDTO
{
    public Guid ClienteID { get; set; }
    public bool IsAtivo { get; set; }
    public string? NomeCliente { get; set; }
    public string? MoradaCliente { get; set; }
    public string? DetalheCliente { get; set; }
    public string? TelefoneCliente { get; set; }
    public string? TelefoneAlternativoCliente { get; set; }
    public DateTime DataDeNascimento { get; set; }
    public string ClassificacaoCliente { get; set; } = string.Empty;
}

/*
 * Input for updating a user, with display-labelled fields and nested company and finance update
 * objects that are created by default.
 */
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using System;
using System.ComponentModel;

namespace DoceFinance_Service.DTOs.Usuario;

public class AtualizarUsuarioDTO
{
    public Guid UsuarioID { get; set; }
    [DisplayName("Nome do Usuário")]
    public string? Nome { get; set; }
    [DisplayName("Empresa")]    
    public Guid EmpresaID { get; set; }
    [DisplayName("Nome de Usuário")]
    public string? UserName { get; set; }
    [DisplayName("Senha do Usuário")]
    public string? SenhaUsuario { get; set; }
    /// <summary>
    /// The label applies to EmailUsuario; the blank line between them has no effect.
    /// </summary>
    [DisplayName("Email do Usuário")]

    public string? EmailUsuario { get; set; }
    /// <summary>
    /// Both nested objects start non-null even though their types allow null, so callers can fill
    /// them in directly.
    /// </summary>
    public AtualizarEmpresaDTO? EmpresaDTO { get; set; } = new AtualizarEmpresaDTO();
    public AtualizarUsuarioFinancaDTO? UsuarioFinancaDTO { get; set; } = new AtualizarUsuarioFinancaDTO();

}

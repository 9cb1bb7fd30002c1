/*
 * Input for registering a user, with labelled name, user name, password and email, plus nested
 * company and finance creation objects.
 */
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using System.ComponentModel;

namespace DoceFinance_Service.DTOs.Usuario;

public class CriarUsuarioDTO
{
    [DisplayName("Nome Completo")]
    public string? Nome { get; set; }
    [DisplayName("Nome de Usuário")]
    public string? UserName { get; set; }
    [DisplayName("Senha do Usuário")]
    public string? SenhaUsuario { get; set; }
    [DisplayName("Email do Usuário")]

    public string? EmailUsuario { get; set; }
    /// <summary>
    /// Created up front so a form can bind into them without null checks.
    /// </summary>
    public CriarEmpresaDTO? EmpresaDTO { get; set; } = new CriarEmpresaDTO();
    public CriarUsuarioFinancaDTO? UsuarioFinancaDTO { get; set; } = new CriarUsuarioFinancaDTO();

}

/*
 * Output view of a user with IDs, name, login, password field, email, creation time and an active
 * flag that defaults to true, plus nested company and finance details.
 */
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using System;

namespace DoceFinance_Service.DTOs.Usuario;

public class DetalheUsuarioDTO
{
    public Guid UsuarioID { get; set; }
    public Guid Codigo { get; set; }
    public string? Nome { get; set; }
    public string? UserName { get; set; }
    public string? SenhaUsuario { get; set; }
    public string? EmailUsuario { get; set; }
    public DateTime DataCriacao { get; set; }
    public bool IsActive { get; set; } = true;
    
        /// <summary>
        /// Both nested views start as new instances rather than null.
        /// </summary>
        public DetalheEmpresaDTO DetalheEmpresaDTO { get; set; } = new DetalheEmpresaDTO();
        public DetalheUsuarioFinancaDTO UsuarioFinancaDTO { get; set; } = new DetalheUsuarioFinancaDTO();


}

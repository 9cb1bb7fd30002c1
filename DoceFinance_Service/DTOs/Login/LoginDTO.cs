/*
 * Login form input: user name or email, company ID, password, and a remember-me flag that defaults
 * to false.
 */
using System;
using System.ComponentModel;

namespace DoceFinance_Service.DTOs.Login
{
    public class LoginDTO
    {
        [DisplayName("Nome de Usuário")]
        public string? UserOrEmail { get; set; }
        public Guid CompanyID { get; set; }
        [DisplayName("Senha")]
        public string? Password { get; set; }
        public bool RememberMe { get; set; } = false;
    }
}

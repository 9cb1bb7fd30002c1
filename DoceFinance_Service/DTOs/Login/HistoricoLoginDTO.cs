/*
 * One login history entry: a user name with its login and logout times.
 */
using System;

namespace DoceFinance_Service.DTOs.Login
{
    public class HistoricoLoginDTO
    {
        public string? NomeUsuario { get; set; } 
        public DateTime DataLogin { get; set; }
        public DateTime DataLogout { get; set; }
    }
}

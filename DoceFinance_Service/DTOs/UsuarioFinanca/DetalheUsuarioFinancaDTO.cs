/*
 * Output view of a user's work and pay settings with its ID, using the same defaults as the
 * creation form: margin flag off and hourly value zero.
 */
using System;

namespace DoceFinance_Service.DTOs.UsuarioFinanca;

public class DetalheUsuarioFinancaDTO
{
    public Guid UsuarioFinancaID { get; set; }
    public int HorasPorDia { get; set; }
    public int TotalDeHoras { get; set; }
    public int DiasDeTrabalho { get; set; }
    public bool UsaMargemLucro { get; set; } = false;
    public int NumeroDeSemanas { get; set; }
    public decimal ValorPorHora { get; set; } = 0;
    public decimal SalarioMensal { get; set; }


}

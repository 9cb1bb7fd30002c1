/*
 * Input for updating a user's work and pay settings: hours per day, total hours, work days, weeks,
 * monthly salary, hourly value and a profit-margin flag.
 */
using System;
using System.ComponentModel;

namespace DoceFinance_Service.DTOs.UsuarioFinanca;

public class AtualizarUsuarioFinancaDTO
{
    public Guid UsuarioFinancaID { get; set; }
    [DisplayName("Horas por Dia")]
    public int HorasPorDia { get; set; }
    [DisplayName("Total de Horas")]
    public int TotalDeHoras { get; set; }
    [DisplayName("Dias de Trabalho")]
    public int DiasDeTrabalho { get; set; }
    [DisplayName("Número de Semanas")]
    public int NumeroDeSemanas { get; set; }
    [DisplayName("Salário Mensal")]
    public decimal SalarioMensal { get; set; }  
    /// <summary>
    /// The flag defaults to off and the hourly value to zero when they are not supplied.
    /// </summary>
    public bool UsaMargemLucro { get; set; } = false;
    public decimal ValorPorHora { get; set; } = 0;



}

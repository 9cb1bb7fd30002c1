/*
 * Input for a user's initial work and pay settings; the margin flag defaults to false and the
 * hourly value to zero.
 */
namespace DoceFinance_Service.DTOs.UsuarioFinanca;

public class CriarUsuarioFinancaDTO
{
    public int HorasPorDia { get; set; }
    public int TotalDeHoras { get; set; }
    public int DiasDeTrabalho { get; set; }
    public bool UsaMargemLucro { get; set; } = false;
    public int NumeroDeSemanas { get; set; }
    public decimal ValorPorHora { get; set; } = 0;
    public decimal SalarioMensal { get; set; }


}

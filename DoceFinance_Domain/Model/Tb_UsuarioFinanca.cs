/*
 * A user's working and pay figures: working days, hours per day, number of weeks, monthly salary,
 * total hours and hourly value, plus whether a profit margin is used.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_UsuarioFinanca : Tb_BaseModel
    {
        public Guid UsuarioFinancaID { get; set; }
        public int DiasDeTrabalho { get; set; }
        public int HorasPorDia { get; set; }
        public int NumeroDeSemanas { get; set; }
        public decimal SalarioMensal { get; set; }
        public int TotalDeHoras { get; set; }
        public bool UsaMargemLucro { get; set; }
        public Guid UsuarioID { get; set; }
        public decimal ValorPorHora { get; set; }
        public Tb_Usuario? Usuario { get; set; }
    }
}

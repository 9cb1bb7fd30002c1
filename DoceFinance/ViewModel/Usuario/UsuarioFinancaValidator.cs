/*
 * Validates the work schedule and pay figures for a new financial profile: each field gets its own
 * range check, and a final rule ties the total hours to the schedule.
 */
using DoceFinance_Service.DTOs.UsuarioFinanca;
using FluentValidation;

namespace DoceFinance.ViewModel.Usuario;

public class UsuarioFinancaValidator : AbstractValidator<CriarUsuarioFinancaDTO>
{
    public UsuarioFinancaValidator()
    {
        // Each WithMessage follows a single check, so each bound carries its own text; 0 or 25
        // hours fails.
        RuleFor(x => x.HorasPorDia)
       .GreaterThan(0).WithMessage("As horas por dia devem ser maiores que 0.")
       .LessThanOrEqualTo(24).WithMessage("As horas por dia não podem ser maiores que 24.")
       .WithName("Horas por Dia");

        RuleFor(x => x.TotalDeHoras)
            .GreaterThan(0).WithMessage("O total de horas deve ser maior que 0.")
            .WithName("Total de Horas");

        RuleFor(x => x.DiasDeTrabalho)
            .GreaterThan(0).WithMessage("Os dias de trabalho devem ser maiores que 0.")
            .LessThanOrEqualTo(7).WithMessage("Os dias de trabalho não podem ultrapassar 7 por semana.")
            .WithName("Dias de Trabalho");

        RuleFor(x => x.NumeroDeSemanas)
            .GreaterThan(0).WithMessage("O número de semanas deve ser maior que 0.")
            .LessThanOrEqualTo(52).WithMessage("O número de semanas deve ser menor ou igual a 52.")
            .WithName("Número de Semanas");

        RuleFor(x => x.ValorPorHora)
            .GreaterThan(0).WithMessage("O valor por hora deve ser maior que 0.")
            .WithName("Valor por Hora");

        RuleFor(x => x.SalarioMensal)
            .GreaterThan(0).WithMessage("O salário mensal deve ser maior que 0.")
            .WithName("Salário Mensal");

        // This second rule on the same property runs independently of the range checks: 5 days × 8
        // hours × 4 weeks requires a total of exactly 160. With every field at 0 the product
        // matches, so only the GreaterThan checks report it.
        RuleFor(x => x.TotalDeHoras)
            .Must((dto, totalHoras) =>
                totalHoras == dto.DiasDeTrabalho * dto.HorasPorDia * dto.NumeroDeSemanas)
            .WithMessage("O total de horas deve ser igual a DiasDeTrabalho × HorasPorDia × NumeroDeSemanas.")
            .WithName("Total de Horas");
    }
}

/*
 * Defines the FluentValidation rules for the DTO that updates a user's work and pay settings.
 * Every numeric field must be positive, three fields also have upper limits, and total hours must
 * equal the product of the schedule fields.
 */
using FluentValidation;
using DoceFinance_Service.DTOs.UsuarioFinanca;

namespace DoceFinance.ViewModel.Usuario;

public class AtualizarUsuarioFinancaDTOValidator : AbstractValidator<AtualizarUsuarioFinancaDTO>
{
    public AtualizarUsuarioFinancaDTOValidator()
    {
        // Valid range is greater than 0 and at most 24.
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

        // A value of 53 fails. A value of 52, a full year, passes.
        RuleFor(x => x.NumeroDeSemanas)
            .GreaterThan(0).WithMessage("O número de semanas deve ser maior que 0.")
            .LessThanOrEqualTo(52).WithMessage("O número de semanas deve ser menor ou igual a 52.")
            .WithName("Número de Semanas");

        RuleFor(x => x.ValorPorHora)
            .GreaterThan(0).WithMessage("O valor por hora deve ser maior que 0.")
            .WithName("Valor por Hora");

        // Checked on its own, with no cross-check against ValorPorHora.
        RuleFor(x => x.SalarioMensal)
            .GreaterThan(0).WithMessage("O salário mensal deve ser maior que 0.")
            .WithName("Salário Mensal");

        // Exact equality, for example 5 days × 8 hours × 4 weeks = 160, so only 160 passes. A
        // total of 0 fails both TotalDeHoras rules and reports two messages.
        RuleFor(x => x.TotalDeHoras)
            .Must((dto, totalHoras) =>
                totalHoras == (dto.DiasDeTrabalho * dto.HorasPorDia * dto.NumeroDeSemanas))
            .WithMessage("O total de horas deve ser igual a DiasDeTrabalho × HorasPorDia × NumeroDeSemanas.")
            .WithName("Total de Horas");
    }
}

/*
 * Rejects an expense whose name is empty or whose amount is zero or negative, giving a Portuguese
 * message per rule.
 */
using DoceFinance_Service.DTOs.Despesas;
using FluentValidation;

namespace DoceFinance.ViewModel.Despesas
{
    public class DespesaValidator : AbstractValidator<DetalheDespesaDTO>
    {
        public DespesaValidator()
        {
            RuleFor(x => x.NomeDespesa)
                .NotEmpty()
                .WithMessage("A descrição da despesa é obrigatória.");

            RuleFor(x => x.ValorDespesa)
                .GreaterThan(0)
                .WithMessage("O valor da despesa deve ser maior que zero.");
        }
    }
}

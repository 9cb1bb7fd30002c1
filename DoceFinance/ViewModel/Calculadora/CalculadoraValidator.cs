/*
 * Validates a calculation request. The margin may be zero but not negative, both quantities must
 * be positive, the recipe detail must be present, and every expense in Despesas is checked by
 * DespesaValidator.
 */
using DoceFinance.ViewModel.Despesas;
using DoceFinance_Service.DTOs.Calculadora;
using FluentValidation;

namespace DoceFinance.ViewModel.Calculadora
{
    public class CalculadoraValidator : AbstractValidator<CalcularDTO>
    {
        public CalculadoraValidator()
        {
            RuleFor(x => x.Margem)
                .GreaterThanOrEqualTo(0)
                .WithMessage("A margem não pode ser negativa.");

            RuleFor(x => x.Quantidade)
                .GreaterThan(0)
                .WithMessage("A quantidade deve ser maior que zero.");

            RuleFor(x => x.QuantidadeProduzida)
                .GreaterThan(0)
                .WithMessage("A quantidade produzida deve ser superior a zero para realizar o cálculo.");

            RuleFor(x => x.DetalheReceita)
                .NotNull()
                .WithMessage("Os detalhes da receita são obrigatórios.");

            // Each element is validated on its own, so errors are reported per expense.
            RuleForEach(x => x.Despesas)
                .SetValidator(new DespesaValidator());
        }
    }
}

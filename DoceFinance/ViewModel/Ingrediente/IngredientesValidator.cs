/*
 * Validates a new ingredient with FluentValidation. The name must be non-empty and at most 100
 * characters, with a separate message for each rule. The measurement unit must be non-empty, which
 * also rejects a default value. The unit cost must be strictly positive.
 */
using DoceFinance_Service.DTOs.Ingredientes;
using FluentValidation;

namespace DoceFinance.ViewModel.Ingrediente
{
    public class IngredientesValidator : AbstractValidator<CriarIngredienteDTO>
    {
        public IngredientesValidator()
        {
            RuleFor(x => x.NomeIngrediente)
               .MaximumLength(100)
               .WithMessage("O nome do ingrediente não pode ter mais que 100 caracteres.")
               .NotEmpty()
               .WithMessage("O campo 'Nome do Ingrediente' é obrigatório.");

            RuleFor(x => x.UnidadeMedidaID)
               .NotEmpty()
               .WithMessage("O campo 'Unidade de Medida' é obrigatório.");

            // Zero and negative costs both fail.
            RuleFor(x => x.CustoUnitario)
               .GreaterThan(0)
               .WithMessage("O campo 'Preço Unitário' deve ser maior que zero.");
        }
    }
}

/*
 * Defines FluentValidation rules for creating a recipe and for each of its ingredient lines. Each
 * failing rule reports its own Portuguese message.
 */
using DoceFinance_Service.DTOs.Receita;
using FluentValidation; 

namespace DoceFinance.ViewModel.Receita;

public class ReceitaValidator : AbstractValidator<CriarReceitaDTO>
{
    public ReceitaValidator()
    {
        RuleFor(r => r.NomeReceita)
            .NotEmpty().WithMessage("O nome da receita é obrigatório.")
            .MaximumLength(150).WithMessage("O nome da receita não pode exceder 150 caracteres.")
            .WithName("Nome da Receita");
            
        // NotEmpty fails when the value is null or the default of its type.
        RuleFor(r => r.CatalogoID)
            .NotEmpty().WithMessage("O catálogo é obrigatório.")
            .WithName("Nome do Catálogo");
    }
}

public class ReceitaIngredienteRequestDTOValidator : AbstractValidator<DoceFinance_Service.DTOs.ReceitaIngredientes.CriarIngredienteReceitaDTO>
{
    public ReceitaIngredienteRequestDTOValidator()
    {
        RuleFor(i => i.IngredienteID)
            .NotEmpty().WithMessage("Ingrediente inválido.");

        // The quantity must be strictly positive, so 0 fails and 0.01 passes.
        RuleFor(i => i.QuantidadeIngrediente)
            .GreaterThan(0).WithMessage("A quantidade deve ser maior que zero.");

        RuleFor(i => i.UnidadeMedidaID)
            .NotEmpty().WithMessage("A unidade de medida é obrigatória.");

        // The unit value may be zero, so only negative values fail here.
        RuleFor(i => i.ValorIngrediente)
            .GreaterThanOrEqualTo(0).WithMessage("O valor por unidade não pode ser negativo.");
    }
}

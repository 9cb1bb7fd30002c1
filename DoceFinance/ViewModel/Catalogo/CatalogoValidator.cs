/*
 * Checks a catalog's entered fields before the form saves them. The name is required and limited
 * to 50 characters, and the description to 100.
 */
using DoceFinance_Service.DTOs.CatalogoReceitas;
using FluentValidation;


namespace DoceFinance.ViewModel.Catalogo;

public class CatalogoValidator : AbstractValidator<CriarCatalogoReceitaDTO>
{
    public CatalogoValidator()
    {
        // With Cascade Stop, an empty name reports only the required message and skips the length
        // check.
        RuleFor(x => x.NomeCatalogo)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .WithMessage("O nome do catálogo é obrigatório.")
             .MaximumLength(50)
            .WithMessage("O nome do catálogo deve ter no máximo 100 caracteres.");

        RuleFor(x => x.DescricaoCatalogo)
            .MaximumLength(100)
            .WithMessage("A descrição deve ter no máximo 150 caracteres.");


    }
}

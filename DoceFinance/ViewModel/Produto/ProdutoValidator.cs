/*
 * Declares the FluentValidation rules a CriarProdutoDTO must meet. The recipe id and product name
 * must not be empty. The name is limited to 100 characters and the description to 500. Slice and
 * total prices must be strictly greater than zero.
 */
using DoceFinance_Service.DTOs.Produto;
using FluentValidation;

namespace DoceFinance.ViewModel.Produto;

public class ProdutoValidator : AbstractValidator<CriarProdutoDTO>
{
    public ProdutoValidator()
    {
       RuleFor(x => x.ReceitaID)
            .NotEmpty().WithMessage("A Receita é obrigatório.");
       
        RuleFor(x => x.NomeProduto)
            .NotEmpty().WithMessage("O nome do produto é obrigatório.")
            .MaximumLength(100).WithMessage("O nome do produto não pode ter mais que 100 caracteres.");
        
        RuleFor(x => x.ValorPorFatia)
            .GreaterThan(0).WithMessage("O valor por fatia deve ser maior que zero.");
        
        // The description has only a length limit, so an empty or null description passes.
        RuleFor(x => x.DescricaoProduto)
            .MaximumLength(500).WithMessage("A descrição do produto não pode ter mais que 500 caracteres.");
        
        RuleFor(x => x.ValorTotalProduto)
            .GreaterThan(0).WithMessage("O valor total do produto deve ser maior que zero.");
    }
}

/*
 * Validates company data on creation with the same rules as AtualizarEmpresaValidator; the two
 * copies are separate, so editing one leaves the other unchanged.
 */
using DoceFinance.ViewModel;
using DoceFinance_Service.DTOs.Empresa;
using FluentValidation;

namespace DoceFinance.ViewModel.Usuario;

public class EmpresaValidator : AbstractValidator<CriarEmpresaDTO>
{

    public EmpresaValidator()
    {
        RuleFor(i => i.NomeEmpresa)
           .NotEmpty()
               .WithMessage("Campo obrigatório")
           .MinimumLength(3)
           .WithName("Nome da Empresa");

        // Both length checks at 9 require exactly nine characters; a length failure uses the
        // default message, since WithMessage covers only NotEmpty.
        RuleFor(i => i.TelefoneEmpresa)
               .NotEmpty()
                   .WithMessage("Campo obrigatório")
               .MinimumLength(9)
               .MaximumLength(9)
               .WithName("Número da Empresa");

        RuleFor(i => i.EmailEmpresa)
               .NotEmpty()
               .WithMessage("Campo obrigatório")
               .WithName("Email da Empresa");
                   
    }
}

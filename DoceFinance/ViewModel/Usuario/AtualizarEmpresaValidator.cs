/*
 * Validates company data on update; WithName sets the label shown in every message of its rule,
 * including the default length messages.
 */
using DoceFinance_Service.DTOs.Empresa;
using FluentValidation;

namespace DoceFinance.ViewModel.Usuario;

public class AtualizarEmpresaValidator : AbstractValidator<AtualizarEmpresaDTO>
{
    public AtualizarEmpresaValidator()
    {
        RuleFor(i => i.NomeEmpresa)
                .NotEmpty()
                .WithMessage("Campo obrigatório")
                .MinimumLength(3)
                .WithName("Nome da Empresa");

        // Minimum and maximum of 9 together demand exactly nine characters, so an 8- or
        // 10-character number fails.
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

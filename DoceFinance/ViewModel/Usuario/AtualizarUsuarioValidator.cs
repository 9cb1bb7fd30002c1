/*
 * Validates a user update together with its nested company data, passing the company fields to
 * AtualizarEmpresaValidator.
 */
using DoceFinance_Service.DTOs.Usuario;
using FluentValidation;

namespace DoceFinance.ViewModel.Usuario;

public class AtualizarUsuarioValidator : AbstractValidator<AtualizarUsuarioDTO>
{
    public AtualizarUsuarioValidator()
    {
        RuleFor(x => x.Nome)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .WithName("Nome Completo");

        RuleFor(x => x.EmailUsuario)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .WithName("Email do Usuário");

        RuleFor(x => x.UserName)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .WithName("Nome de Usuário");

        // NotNull reports a missing company; when one is present, the nested validator runs and
        // its errors are reported under the EmpresaDTO property path.
        RuleFor(x => x.EmpresaDTO)
            .NotNull()
            .WithMessage("Dados da Empresa obrigatório")
            .SetValidator(new AtualizarEmpresaValidator());
    }
}

/*
 * Validates the fields needed to create a user account, adding a password length check and an
 * e-mail format check beyond those of the update validator.
 */
using DoceFinance_Service.DTOs.Usuario;
using FluentValidation;

namespace DoceFinance.ViewModel.Usuario;

public class UsuarioValidator : AbstractValidator<CriarUsuarioDTO>
{
    public UsuarioValidator()
    {
        RuleFor(x => x.Nome)
            .NotEmpty()
            .WithMessage("Campo obrigatório").WithName("Nome Completo");

        // Passwords shorter than four characters fail with the default length message, labeled by
        // WithName.
        RuleFor(x => x.SenhaUsuario)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .MinimumLength(4).WithName("Senha do Usuário");

        RuleFor(x => x.EmailUsuario)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .EmailAddress()
            .WithMessage("O campo deve ser um e-mail válido.")
            .WithName("Email do Usuário");

        RuleFor(x => x.UserName)
            .NotEmpty()
            .WithMessage("Campo obrigatório")
            .WithName("Nome de Usuário");
    }
}

/*
 * Validates login input with FluentValidation: the user-or-email and password must each be
 * non-empty, or the rule fails with a "required field" message. The two rules run independently,
 * so both can fail at once.
 */
using DoceFinance_Service.DTOs.Login;
using FluentValidation;
using FluentValidation.Validators;
using System.Reflection.Metadata.Ecma335;

namespace DoceFinance.ViewModel.Login
{
    public class LoginUsuarioValidator : AbstractValidator<LoginDTO>
    {
        public LoginUsuarioValidator() 
        {
            RuleFor(x => x.UserOrEmail)
                .NotEmpty()
                    .WithMessage("Campo obrigatório");

            RuleFor(x => x.Password)
                .NotEmpty()
                    .WithMessage("Campo obrigatório");

        }
    }
}

/*
 * Defines the FluentValidation rules for a CriarClienteDTO: name, address, phone and
 * classification are required; name and address have length limits; phone numbers must have a
 * fixed format; and the birth date must lie in a plausible range.
 */
using DoceFinance_Service.DTOs.Cliente;
using FluentValidation;

namespace DoceFinance.ViewModel.Cliente
{
    public class ClienteValidator : AbstractValidator<CriarClienteDTO>
    {
        public ClienteValidator()
        {
            RuleFor(x => x.NomeCliente)
                .NotEmpty().WithMessage("O nome do cliente é obrigatório.")
                .MaximumLength(100).WithMessage("O nome do cliente não pode ter mais de 100 caracteres.");

            RuleFor(x => x.MoradaCliente)
                .NotEmpty().WithMessage("A morada do cliente é obrigatória.")
                .MaximumLength(200).WithMessage("A morada não pode ter mais de 200 caracteres.");

            // The pattern allows an optional leading + followed by 9 to 15 digits only, so
            // "+351912345678" passes and "912 345 678" fails because of the spaces.
            RuleFor(x => x.TelefoneCliente)
                .NotEmpty().WithMessage("O telefone do cliente é obrigatório.")
                .Matches(@"^\+?\d{9,15}$").WithMessage("O telefone deve conter entre 9 e 15 dígitos.");

            // A blank alternative phone skips the format check entirely.
            RuleFor(x => x.TelefoneAlternativoCliente)
                .Matches(@"^\+?\d{9,15}$").WithMessage("O telefone alternativo deve conter entre 9 e 15 dígitos.")
                .When(x => !string.IsNullOrWhiteSpace(x.TelefoneAlternativoCliente));

            // DateTime.Today is read when the validator is built, so both bounds stay fixed for
            // this instance; both comparisons are strict, so today's date fails.
            RuleFor(x => x.DataDeNascimento)
                .LessThan(DateTime.Today).WithMessage("A data de nascimento deve ser no passado.")
                .GreaterThan(DateTime.Today.AddYears(-120)).WithMessage("A data de nascimento não pode indicar mais de 120 anos.");

            RuleFor(x => x.ClassificacaoCliente)
                .NotEmpty().WithMessage("A classificação do cliente é obrigatória.");
        }


    }

}

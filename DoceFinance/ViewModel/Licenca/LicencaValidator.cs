/*
 * Validates CriarLicencaDTO with FluentValidation, requiring a non-empty company identifier and
 * licence series, each rule with its own message and display name.
 */
using DoceFinance_Service.DTOs.Licenca;
using FluentValidation;

namespace DoceFinance.ViewModel.Licenca
{
    public class LicencaValidator: AbstractValidator<CriarLicencaDTO>
    {
      public LicencaValidator()
        {   
            RuleFor(i=> i.EmpresaID)
                .NotEmpty().WithMessage("Campo obrigatório")
                .WithName("Nome da Empresa");


            RuleFor(x => x.SerieLicenca)
             .NotEmpty().WithMessage("A série da licença deve ser informado.")
             .WithName("Série da Licença");
        }
            
    }
}

namespace DoceFinance.ViewModel.Usuario;

/// <summary>
/// The privacy policy and the terms and conditions that the account screen shows, as HTML
/// fragments for the help popup.
/// </summary>
public static class TermoEPolitica
{
    public const string PrivacyPolicy = """
        <div>
            <p>Os dados que regista nesta aplicação (conta, empresa, clientes, ingredientes, receitas, produtos e despesas) ficam guardados na base de dados local deste dispositivo.</p>
            <p>O seu e-mail é usado para lhe enviar o código de recuperação de acesso à conta.</p>
        </div>
        """;

    public const string TermsAndConditions = """
        <div>
            <p>Ao criar uma conta aceita usar esta aplicação para gerir as finanças do seu negócio.</p>
            <p>O acesso exige uma licença ativa da empresa: a conta nova recebe uma licença gratuita de sete dias.</p>
            <p>Os valores calculados pela aplicação dependem dos dados que regista, e é responsável pela sua exatidão.</p>
        </div>
        """;
}

using DoceFinance.ViewModel.Usuario;

namespace DoceFinance.Pages.Account;

public partial class RegistrarPage : ContentPage
{
	public RegistrarPage(UsuarioViewModel viewModel)
    {
		InitializeComponent();
		BindingContext = viewModel;

    }

    /// <summary>
    /// Does nothing if the binding context was swapped for another type or the command is unset.
    /// </summary>
    private void OnTermsClicked(object sender, EventArgs e)
    {
        // Checked on every click because the binding context can change after construction.
        if (BindingContext is not UsuarioViewModel vm || vm.TermoPrivacidadeFormCommand is null)
            return;

        // Executa o comando passando o parâmetro como int
        vm.TermoPrivacidadeFormCommand.Execute(2);
    }

    private void OnPrivacyClicked(object sender, EventArgs e)
    {
        if (BindingContext is not UsuarioViewModel vm || vm.TermoPrivacidadeFormCommand is null)
            return;

        // Executa o comando passando o parâmetro como int
        vm.TermoPrivacidadeFormCommand.Execute(1);
    }
}

/*
 * Detail page that loads its XAML, then binds it to the DespesaDetalheViewModel it receives.
 */
using DoceFinance.ViewModel.Despesas;

namespace DoceFinance.Pages.Dashboard.Despesa;

public partial class DespesasDetailsPage : ContentPage
{

	public DespesasDetailsPage(DespesaDetalheViewModel despesaViewModel)
	{
		InitializeComponent();
        BindingContext = despesaViewModel;
    }
}

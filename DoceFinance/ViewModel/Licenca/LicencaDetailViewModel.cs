/*
 * Namespace holding a view model class that has only an empty constructor.
 */
namespace DoceFinance.ViewModel.Licenca
{
    public class LicencaDetailViewModel
    {
        public LicencaDetailViewModel() { }
    }
}

using DoceFinance.ViewModel.Login;
using Microsoft.Maui.Controls.Shapes;

namespace DoceFinance;

public partial class MainPage : ContentPage
{
    private int _currentIndex = 0;
    private readonly List<string> _imageSources = new()
        {
      "carousel_image1.jpg",
            "carousel_image2.jpg",
            "carousel_image3.jpg"
        };
    private int _rotacao;

    public MainPage(LoginViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext is LoginViewModel viewModel)
        {
            viewModel.CarregarEmpresas();
        }

        // Evitar que volte à página anterior
        Shell.SetBackButtonBehavior(this, new BackButtonBehavior
        {
            IsVisible = false
        });

        // Each appearing starts one rotation, and ends the one before it.
        StartImageRotation();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Parar a rotação de imagens quando a página é fechada
        _rotacao++;
    }

    private async void StartImageRotation()
    {
        // The loop checks its turn only once per pass, so after OnDisappearing one more fade
        // cycle can still run.
        var rotacao = ++_rotacao;
        while (rotacao == _rotacao)
        {
            await Task.Delay(5000); // Espera 5 segundos

            await BackgroundImage.FadeTo(0, 800, Easing.CubicIn);

            // Pre-increment then modulo wraps the index: with three images, 2 becomes 3, and 3 % 3
            // is 0, so the rotation loops back to the first image.
            _currentIndex = ++_currentIndex % _imageSources.Count;
            BackgroundImage.Source = _imageSources[_currentIndex];

            await BackgroundImage.FadeTo(1, 800, Easing.CubicOut);
        }
    }
}

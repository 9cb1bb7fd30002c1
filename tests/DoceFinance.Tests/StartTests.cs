/*
 * Checks what the app's start produces, plus the shared popups. The start test inspects the
 * fixture's first page and the database file. The resources test resolves each named key from the
 * application resources. The popup test drives each PopupService call by tapping a button or
 * closing the popup, then checks the task's result.
 */
using DoceFinance.ViewModel.Login;
using DoceFinance_MVVM.Dialogs;
using Xunit;

namespace DoceFinance.Tests;

[Collection("App")]
public class StartTests(AppFixture app)
{
    [Fact]
    public void Start_OpensTheLoginPage_InANavigationPage()
    {
        var navigation = Assert.IsType<NavigationPage>(app.StartPage);
        var login = Assert.IsType<MainPage>(navigation.RootPage);
        Assert.IsType<LoginViewModel>(login.BindingContext);
        // Starting the app must already have created the database file in the data folder.
        Assert.True(File.Exists(Path.Combine(app.DataFolder, "docefinance.db")));
    }

    [Fact]
    public void AppResources_ResolveEveryConverterAndStyleKey()
    {
        // Each key is passed as the assert message, so a failure names the missing resource; a key
        // present with a null value fails too.
        var resources = Application.Current!.Resources;
        // Every key App.xaml declares, and the keyed styles and values the XAML files use.
        foreach (var key in new[] { "TemaSelectionConverter", "EqualConverter", "InverseBoolConverter", "BoolToObjectConverter",
                     "DecimalToCurrencyConverter", "BoolToColorConverter", "BoolToColorSecondConverter", "BoolToTextConverter",
                     "EstadoStockToColorConverter", "EstadoStockToTextColorConverter", "EstadoStockToAlertBackgroundConverter",
                     "EstadoStockToAlertBorderConverter", "IsGreaterThanZeroConverter", "IsNotNullConverter", "EstadoStockToIconConverter",
                     "PercentagemToColorConverter", "EstadoStockToMessageConverter", "FiltroToColorConverter", "PercentagemToWidthConverter",
                     "IsNotNullOrEmptyConverter", "StatusIngredienteConverter", "EstadoToPrioridadeConverter", "NumberToTextConverter",
                     "UrgenciaCompraConverter", "IndexToDelayConverter", "MultiConditionVisibilityConverter", "ImageStatusConverter",
                     "ListItemStyle", "IconButtonStyle", "PrimaryButtonStyle", "OutlineButtonStyle", "IconView", "IconEdit", "IconDelete",
                     "ResponsiveFontSize", "Primary", "PrimaryDark", "TextPrimary", "BorderLight", "SurfaceColor" })
            Assert.True(resources.TryGetValue(key, out var value) && value != null, key);
    }

    [Fact]
    public async Task Popups_ShowTheirText_AndCompleteWhenTappedOrClosed()
    {
        var error = PopupService.ShowErrorAsync("Falha", "Algo correu mal", "OK");
        // The returned text is what the popup showed; awaiting the task afterwards confirms it
        // finished once OK was tapped.
        var texts = await Ui.AnswerAsync(error, "OK");
        await error;
        Assert.Contains("Falha", texts);
        Assert.Contains("Algo correu mal", texts);

        var confirm = PopupService.ShowConfirmationWithResultAsync("Apagar", "Tem a certeza?");
        await Ui.AnswerAsync(confirm, "Sim");
        Assert.True(await confirm);

        confirm = PopupService.ShowConfirmationWithResultAsync("Apagar", "Tem a certeza?");
        await Ui.AnswerAsync(confirm, "Não");
        Assert.False(await confirm);

        // Closed without an answer, the confirmation is a no.
        confirm = PopupService.ShowConfirmationWithResultAsync("Apagar", "Tem a certeza?");
        // Closes the popup this confirmation shows without tapping any of its buttons.
        await (await Ui.PopupAsync(confirm))!.CloseAsync();
        // Racing a five-second delay makes a confirmation that never completes fail the test
        // instead of hanging it.
        Assert.Same(confirm, await Task.WhenAny(confirm, Task.Delay(5000)));
        Assert.False(await confirm);

        // The save confirmation offers its discard button, which runs the discard action.
        var descartado = false;
        var guardar = PopupService.ShowSaveConfirmationAsync(discardAction: () => descartado = true);
        // Tapping 'Descartar' must run the discard action passed in, which here sets descartado.
        Assert.Contains("Deseja salvar as alterações feitas?", await Ui.AnswerAsync(guardar, "Descartar"));
        await guardar;
        Assert.True(descartado);
    }
}

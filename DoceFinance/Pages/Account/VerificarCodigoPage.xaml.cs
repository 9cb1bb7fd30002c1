/*
 * Runs a six-digit code verification screen: each digit Entry moves focus forward on input and
 * back on deletion, and once all six hold text the joined code goes to the view model's
 * VerificarCodigoUsuarioAsync. Success fades the code section out and reveals the password
 * section; failure shakes the code section and flashes its borders red. A 60-second countdown runs
 * alongside, shown in TimerLabel and then swapped for ResendLabel. It shares _cts and
 * _isTimerRunning with StopCountdown, ResetarTela and OnDisappearing.
 */
using DoceFinance.AppServices;
using DoceFinance.ViewModel.Autenticacao;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace DoceFinance.Pages.Account;

public partial class VerificarCodigoPage : ContentPage
{
    /// <summary>
    /// Keeps StartCountdown from starting a second loop while one is flagged as running.
    /// </summary>
    private bool _isTimerRunning;
    private int _countdownSeconds = 60;
    private CancellationTokenSource _cts;
    private Entry[] _digitEntries;

    public VerificarCodigoPage(VerificarCodigoViewModel viewModel)
    {
        InitializeComponent();
        // Focus moves by position in this array, so its order must match the on-screen order of
        // the digits.
        _digitEntries = new[] { Digit1, Digit2, Digit3, Digit4, Digit5, Digit6 };

        // StartCountdown returns at its first await, so the constructor goes on while the
        // countdown keeps running.
        StartCountdown();
        Digit1.Focus();
        _cts = new CancellationTokenSource();

        BindingContext = viewModel;
    }

    private void OnDigitTextChanged(object sender, TextChangedEventArgs e)
    {
        var entry = sender as Entry;
        if (entry == null) return;

        // Auto-pular para o próximo campo
        if (!string.IsNullOrEmpty(e.NewTextValue))
        {
            var index = Array.IndexOf(_digitEntries, entry);
            // Typing into Digit3 (index 2) focuses Digit4, while typing into Digit6 (index 5)
            // removes focus instead.
            if (index < _digitEntries.Length - 1)
            {
                _digitEntries[index + 1].Focus();
            }
            else
            {
                entry.Unfocus();
            }

            // Animar o campo preenchido
            AnimateDigitEntry(entry);
        }
        else if (string.IsNullOrEmpty(e.NewTextValue) && !string.IsNullOrEmpty(e.OldTextValue))
        {
            // Se apagou o dígito, volta para o anterior
            var index = Array.IndexOf(_digitEntries, entry);
            // Deleting from Digit1 (index 0) leaves focus where it is.
            if (index > 0)
            {
                _digitEntries[index - 1].Focus();
            }
        }

        // This runs on every change, deletions included, so the button state follows the current
        // contents.
        CheckCodigoCompleto();
    }

    /// <summary>
    /// The caller does not wait for this; the pulse and stroke flash happen only when the Entry's
    /// parent is a Border.
    /// </summary>
    private async void AnimateDigitEntry(Entry entry)
    {
        var border = entry.Parent as Border;
        if (border != null)
        {
            await border.ScaleTo(1.1, 100);
            await border.ScaleTo(1.0, 100);

            // Mudar cor para indicar preenchimento
            border.Stroke = Color.FromArgb("#1A4F8B");
            await Task.Delay(200);
            border.Stroke = Color.FromArgb("#DEE2E6");
        }
    }

    /// <summary>
    /// Each text change that leaves all six fields filled submits the code again and picks the
    /// success or failure path from the result.
    /// </summary>
    private async void CheckCodigoCompleto()
    {
        bool allFilled = true;
        foreach (var entry in _digitEntries)
        {
            if (string.IsNullOrEmpty(entry.Text))
            {
                allFilled = false;
                break;
            }
        }

        // Atualizar estado do botão
        VerificarButton.IsEnabled = allFilled;

        // Se o código estiver completo, validar automaticamente
        if (allFilled)
        {
            var codigo = GetCodigoCompleto();
            
            // Chamar o ViewModel para verificar
            var viewModel = BindingContext as VerificarCodigoViewModel;
            if (viewModel != null)
            {
                var sucesso = await viewModel.VerificarCodigoUsuarioAsync(codigo);
                if (sucesso)
                {
                    OnCodigoVerificado();
                }
                else
                {
                    OnCodigoInvalido();
                }
            }
        }
    }

    /// <summary>
    /// Each pass dispatches the label text before a one-second delay, so the label reads 60s, then
    /// 59s a second later; after the delay that follows 1s, the count reaches 0 and the loop ends.
    /// </summary>
    private async void StartCountdown()
    {
        if (_isTimerRunning)
            return;

        _isTimerRunning = true;
        _cts = new CancellationTokenSource();
        _countdownSeconds = 60;
        ResendLabel.IsVisible = false;
        TimerLabel.IsVisible = true;

        try
        {
            while (_countdownSeconds > 0 && !_cts.Token.IsCancellationRequested)
            {
                Dispatcher.Dispatch(() =>
                {
                    TimerLabel.Text = $"Reenviar código em {_countdownSeconds}s";
                });

                // Cancelling _cts makes this delay throw TaskCanceledException, which is handled
                // by the catch below.
                await Task.Delay(1000, _cts.Token);
                _countdownSeconds--;
            }

            // Only a countdown that reaches zero reveals the resend option; after a cancelled one,
            // TimerLabel stays visible.
            if (!_cts.Token.IsCancellationRequested)
            {
                Dispatcher.Dispatch(() =>
                {
                    TimerLabel.IsVisible = false;
                    ResendLabel.IsVisible = true;
                });
            }
        }
        catch (TaskCanceledException)
        {
            StopCountdown();
        }
        finally
        {
            _isTimerRunning = false;
            // Leaves an uncancelled source in place for StopCountdown and for later countdowns.
            _cts.Dispose();
            _cts = new CancellationTokenSource();
        }
    }

    private void StopCountdown()
    {
        // Cancels only a loop that is flagged as running; that loop's catch and finally then reset
        // the flag and the token source.
        if (_isTimerRunning)
        {
            _cts.Cancel();
            _isTimerRunning = false;
        }
    }

    public async void OnCodigoVerificado()
    {
        // Ocultar seção do código com animação
        await CodigoSection.FadeTo(0, 250);
        CodigoSection.IsVisible = false;
        // Restoring the opacity lets ResetarTela show the section again just by setting its
        // visibility.
        CodigoSection.Opacity = 1; // Resetar para próxima exibição

        // Mostrar seção da senha
        SenhaSection.Opacity = 0;
        SenhaSection.IsVisible = true;
        await SenhaSection.FadeTo(1, 250);

        // Ocultar seção de cancelar
        await CancelSection.FadeTo(0, 250);
        CancelSection.IsVisible = false;

        // Focar no campo de nova senha
        await Task.Delay(300);
        NovaSenhaField.Focus();

        // Feedback háptico de sucesso
        try { HapticFeedback.Perform(HapticFeedbackType.Click); } catch { }
    }

    public async void OnCodigoInvalido()
    {
        // Atualizar referência aos dígitos
        _digitEntries = new[] { Digit1, Digit2, Digit3, Digit4, Digit5, Digit6 };

        // Animar shake e destacar campos
        await ShakeCodeSection();

        // Focar no primeiro dígito
        Digit1.Focus();

        // Feedback háptico de erro
        try { HapticFeedback.Perform(HapticFeedbackType.LongPress); } catch { }
    }

    private async Task ShakeCodeSection()
    {
        int shakeAmount = 10;
        // Seven 50 ms moves (three left-right pairs, then back to 0) take about 350 ms before the
        // 500 ms red border flash.
        for (int i = 0; i < 3; i++)
        {
            await CodigoSection.TranslateTo(-shakeAmount, 0, 50);
            await CodigoSection.TranslateTo(shakeAmount, 0, 50);
        }
        await CodigoSection.TranslateTo(0, 0, 50);

        // Destacar campos com borda vermelha
        foreach (var entry in _digitEntries)
        {
            var border = entry.Parent as Border;
            if (border != null)
            {
                border.Stroke = Color.FromArgb("#DC3545");
            }
        }

        // Aguardar 500ms e voltar ao normal
        await Task.Delay(500);
        foreach (var entry in _digitEntries)
        {
            var border = entry.Parent as Border;
            if (border != null)
            {
                border.Stroke = Color.FromArgb("#DEE2E6");
            }
        }
    }

    public string GetCodigoCompleto()
    {
        // Digits 1 to 6 holding "1" through "6" give "123456"; an empty field adds nothing.
        return $"{Digit1.Text}{Digit2.Text}{Digit3.Text}{Digit4.Text}{Digit5.Text}{Digit6.Text}";
    }

    public void ResetarTela()
    {
        // Limpar todos os dígitos
        foreach (var entry in _digitEntries)
        {
            // Each cleared Entry raises OnDigitTextChanged, which moves focus back and disables
            // VerificarButton.
            entry.Text = string.Empty;
        }

        // Reiniciar o countdown
        StartCountdown();

        // Garantir que a seção de código está visível
        SenhaSection.IsVisible = false;
        CodigoSection.IsVisible = true;
        CancelSection.IsVisible = true;

        // Focar no primeiro dígito
        Digit1.Focus();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Clears the flag without cancelling _cts, so a loop already in progress continues and a
        // later StartCountdown call is no longer blocked.
        _isTimerRunning = false;
    }
}

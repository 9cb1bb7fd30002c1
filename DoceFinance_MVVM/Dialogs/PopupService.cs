/*
 * Static helpers that show CommunityToolkit popups for success, error, warning, confirmation,
 * help, data, progress, image and HTML content. Most helpers build a DynamicPopup with a fixed
 * icon file and accent colour and pass it to ShowPopupSafely. ShowPopupSafely shows the popup on
 * the current application's main page, shows nothing when there is no main page, and falls back to
 * a plain alert if showing throws. ShowConfirmationWithResultAsync turns the popup's button
 * actions into a bool through a TaskCompletionSource, and ShowDeleteConfirmationAsync builds on
 * it. No state is shared between calls.
 */
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using DoceFinance_Service.DTOs.EnumsDTO;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DoceFinance_MVVM.Dialogs
{
    /// <summary>
    /// Each public method awaits ShowPopupSafely, so it returns only when the popup's show task
    /// completes, not when it first appears.
    /// </summary>
    public static class PopupService
    {
        /// <summary>
        /// The icon comes from the caller, and kind only picks the accent colour through
        /// GetColorForType. For example, ETipoPopup.Error gives the same accent as ShowErrorAsync,
        /// and an unmatched value gets the default accent also used by ShowCustomAsync and
        /// ShowProcessingAsync.
        /// </summary>
        public static async Task ShowAsync(
            ETipoPopup kind,
            string title,
            string message,
            string iconPath,
            string primaryButtonText,
            Action primaryAction = null,
            string secondaryButtonText = null,
            Action secondaryAction = null,
            bool isHtmlContent = false)
        {
            Color color = GetColorForType(kind);

            await ShowPopupSafely(new DynamicPopup(
                iconPath,
                title,
                message,
                primaryButtonText,
                primaryAction,
                secondaryButtonText,
                secondaryAction,
                color,
                isHtmlContent
            ));
        }

        /// <summary>
        /// Uses a fixed icon file and accent with a single button, and the caller's action is
        /// passed through unchanged.
        /// </summary>
        public static async Task ShowSuccessAsync(
            string title,
            string message,
            string buttonText = "Perfeito!",
            Action action = null,
            bool isHtmlContent = false)
        {
            await ShowPopupSafely(new DynamicPopup(
                "success_icon.png",
                title,
                message,
                buttonText,
                action,
                accentColor: Color.FromArgb("#10B981"),
                isHtmlContent: isHtmlContent
            ));
        }

        public static async Task ShowErrorAsync(
            string title,
            string message,
            string buttonText = "Entendi",
            Action action = null,
            bool isHtmlContent = false)
        {
            await ShowPopupSafely(new DynamicPopup(
                "error_icon.png",
                title,
                message,
                buttonText,
                action,
                accentColor: Color.FromArgb("#EF4444"),
                isHtmlContent: isHtmlContent
            ));
        }

        /// <summary>
        /// Only fires the confirm or cancel callbacks and returns nothing; callers that need the
        /// answer as a value use ShowConfirmationWithResultAsync.
        /// </summary>
        public static async Task ShowConfirmationAsync(
            string title,
            string message,
            string confirmText = "Confirmar",
            string cancelText = "Cancelar",
            Action confirmAction = null,
            Action cancelAction = null,
            bool isHtmlContent = false)
        {
            await ShowPopupSafely(new DynamicPopup(
                "warning_icon.png",
                title,
                message,
                confirmText,
                confirmAction,
                cancelText,
                cancelAction,
                Color.FromArgb("#F59E0B"),
                isHtmlContent
            ));
        }

        public static async Task ShowInformationAsync(
            string title,
            string message,
            string buttonText = "OK",
            Action action = null,
            bool isHtmlContent = false)
        {
            await ShowPopupSafely(new DynamicPopup(
                "info_item.png",
                title,
                message,
                buttonText,
                action,
                accentColor: Color.FromArgb("#3B82F6"),
                isHtmlContent: isHtmlContent
            ));
        }

        /// <summary>
        /// Uses the same icon and accent as ShowConfirmationAsync but has a single button.
        /// </summary>
        public static async Task ShowWarningAsync(
            string title,
            string message,
            string buttonText = "Cuidado!",
            Action action = null,
            bool isHtmlContent = false)
        {
            await ShowPopupSafely(new DynamicPopup(
                "warning_icon.png",
                title,
                message,
                buttonText,
                action,
                accentColor: Color.FromArgb("#F59E0B"),
                isHtmlContent: isHtmlContent
            ));
        }

        /// <summary>
        /// Tries the HtmlViewerPopup first. The button texts and actions are used only by the
        /// DynamicPopup fallback, which shows the same content with isHtmlContent set to true.
        /// </summary>
        public static async Task ShowHelpAsync(
            string title,
            string htmlContent,
            string buttonText = "Entendi",
            string secondaryButtonText = "Fechar",
            Action primaryAction = null,
            Action secondaryAction = null)
        {
            // ShowPopupSafely catches its own exceptions, so this catch is reached only when the
            // HtmlViewerPopup constructor throws.
            try
            {
                await ShowPopupSafely(new HtmlViewerPopup(title, htmlContent));
            }
            catch (Exception ex)
            {
                await ShowPopupSafely(new DynamicPopup(
                  "help_icon.png",
                  title,
                  htmlContent,
                  buttonText,
                  primaryAction,
                  secondaryButtonText,
                  secondaryAction,
                  Color.FromArgb("#8B5CF6"),
                  true
              ));
            }
        }

        /// <summary>
        /// Returns true only when the confirm action ran before the show task completed. Cancel, or
        /// any close without a button, yields false.
        /// </summary>
        public static async Task<bool> ShowConfirmationWithResultAsync(
            string title,
            string message,
            string confirmText = "Sim",
            string cancelText = "Não",
            bool isHtmlContent = false)
        {
            var tcs = new TaskCompletionSource<bool>();

            var popup = new DynamicPopup(
                "warning_icon.png",
                title,
                message,
                confirmText,
                () => tcs.TrySetResult(true),
                cancelText,
                () => tcs.TrySetResult(false),
                Color.FromArgb("#F59E0B"),
                isHtmlContent
            );

            try
            {
                // The popup is shown first and the answer is read only afterwards, so the result
                // comes from whichever button action ran. TrySetResult keeps the first answer if
                // both actions fire; a popup closed without an answer, or not shown, is a "no".
                await ShowPopupSafely(popup);
                tcs.TrySetResult(false);
                return await tcs.Task;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gives three choices through the tertiary button and returns no result, so the outcome is
        /// known only through whichever of the three optional actions runs.
        /// </summary>
        public static async Task ShowSaveConfirmationAsync(
            string title = "Salvar Alterações",
            string message = "Deseja salvar as alterações feitas?",
            string saveText = "Salvar",
            string discardText = "Descartar",
            string cancelText = "Cancelar",
            Action saveAction = null,
            Action discardAction = null,
            Action cancelAction = null)
        {
            // The save, discard and cancel buttons are placed on the popup, in that order.
            await ShowPopupSafely(new DynamicPopup(
                "success_icon.png",
                title,
                message,
                saveText,
                saveAction,
                discardText,
                discardAction,
                Color.FromArgb("#059669"),
                tertiaryButtonText: cancelText,
                tertiaryAction: cancelAction
            ));
        }

        /// <summary>
        /// Builds an HTML message with the item name in bold and the warning in a span. For
        /// itemName "Conta" it reads "Tem certeza que deseja excluir
        /// &lt;strong&gt;Conta&lt;/strong&gt;?", then two line breaks and the warning. itemName and
        /// warningMessage are inserted as they are, so any markup they contain is rendered.
        /// </summary>
        public static async Task<bool> ShowDeleteConfirmationAsync(
            string itemName,
            string warningMessage = "Esta ação não pode ser desfeita!",
            string deleteText = "Sim, Excluir",
            string cancelText = "Cancelar")
        {
            string message = $"Tem certeza que deseja excluir <strong>{itemName}</strong>?<br/><br/>" +
                            $"<span style='color:#EF4444;'>{warningMessage}</span>";

            // Returns true only if the delete button's action ran.
            return await ShowConfirmationWithResultAsync(
                "Confirmar Exclusão",
                message,
                deleteText,
                cancelText,
                isHtmlContent: true
            );
        }

        /// <summary>
        /// The content is always rendered as HTML and the popup has a single close button.
        /// </summary>
        public static async Task ShowDataAsync(
            string title,
            string htmlData,
            string buttonText = "Fechar",
            Action action = null)
        {
            await ShowPopupSafely(new DynamicPopup(
                "chart_bar.png",
                title,
                htmlData,
                buttonText,
                action,
                accentColor: Color.FromArgb("#6366F1"),
                isHtmlContent: true
            ));
        }

        /// <summary>
        /// Shows a one-button popup and closes it itself after delayMs. The method returns once the
        /// popup's show task completes, so it normally waits about delayMs.
        /// </summary>
        public static async Task ShowProcessingAsync(
            string title = "Processando...",
            string message = "Aguarde enquanto processamos sua solicitação.",
            int delayMs = 2000)
        {
            var popup = new DynamicPopup(
                "loading_spinner.png",
                title,
                message,
                "Aguarde...",
                accentColor: Color.FromArgb("#6B7280")
            );

            // Started but not awaited yet, so the close timer below can be scheduled while the
            // popup is open.
            var popupTask = ShowPopupSafely(popup);

            // Fire-and-forget, since ContinueWith with an async lambda yields a nested task that
            // nobody observes. The empty catch keeps a failed CloseAsync from leaving a faulted
            // task behind.
            _ = Task.Delay(delayMs).ContinueWith(async _ =>
            {
                try
                {
                    await popup.CloseAsync();
                }
                catch { }
            });

            // Completes when the popup closes, either through the timer above or by other means.
            await popupTask;
        }

        /// <summary>
        /// With no Application.Current or MainPage it returns without showing anything. Any
        /// exception from showing leads to a DisplayAlert, and a failure there is swallowed, so
        /// this method never throws to its callers.
        /// </summary>
        private static async Task ShowPopupSafely(Popup popup)
        {
            try
            {
                var mainPage = Application.Current?.MainPage;
                if (mainPage != null)
                {
                    await mainPage.ShowPopupAsync(popup);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    var mainPage = Application.Current?.MainPage;
                    if (mainPage != null)
                    {
                        await mainPage.DisplayAlert("Erro", "Não foi possível mostrar a informação.", "OK");
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Warning and Confirmation share one accent, and any value not listed falls to the default
        /// accent.
        /// </summary>
        private static Color GetColorForType(ETipoPopup kind)
        {
            return kind switch
            {
                ETipoPopup.Success => Color.FromArgb("#10B981"),
                ETipoPopup.Error => Color.FromArgb("#EF4444"),
                ETipoPopup.Warning => Color.FromArgb("#F59E0B"),
                ETipoPopup.Information => Color.FromArgb("#3B82F6"),
                ETipoPopup.Confirmation => Color.FromArgb("#F59E0B"),
                _ => Color.FromArgb("#6B7280")
            };
        }

        /// <summary>
        /// A null customColor falls back to the default accent used by GetColorForType's default
        /// branch.
        /// </summary>
        public static async Task ShowCustomAsync(
            string icon,
            string title,
            string description,
            string primaryButtonText,
            Color customColor = null,
            Action primaryAction = null,
            string secondaryButtonText = null,
            Action secondaryAction = null,
            bool isHtmlContent = false)
        {
            Color color = customColor ?? Color.FromArgb("#6B7280");

            await ShowPopupSafely(new DynamicPopup(
                icon,
                title,
                description,
                primaryButtonText,
                primaryAction,
                secondaryButtonText,
                secondaryAction,

                color,
                isHtmlContent
            ));
        }

        /// <summary>
        /// The catch is reached only when the ImageViewerPopup constructor throws. In that case an
        /// error popup with an "OK" button is shown instead.
        /// </summary>
        public static async Task ShowImageViewerAsync(ImageSource imageSource, string title = "Visualizar Imagem")
        {
            try
            {
                await ShowPopupSafely(new ImageViewerPopup(imageSource, title));
            }
            catch (Exception ex)
            {
                await ShowErrorAsync("Erro", "Não foi possível carregar a imagem.", "OK");
            }
        }

        /// <summary>
        /// Unlike ShowHelpAsync, a constructor failure here leads to a generic error popup rather
        /// than rendering the content in a DynamicPopup.
        /// </summary>
        public static async Task ShowHtmlViewerAsync(string title, string htmlContent)
        {
            try
            {
                await ShowPopupSafely(new HtmlViewerPopup(title, htmlContent));
            }
            catch (Exception ex)
            {
                await ShowErrorAsync("Erro", "Não foi possível carregar o conteúdo HTML.", "OK");
            }
        }
    }
}

/*
 * Describes the user-facing dialog layer. Popups, the busy cursor, validation errors and links are
 * fire-and-forget, while confirmation, menu, notes, password and scanner dialogs return tasks that
 * complete with the user's answer. The two ShowMenu overloads differ only by an extra prompt
 * string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    using ZenleLin.Models;

    public interface IPopupDialog
    {
        void ShowNetworkErrorMessage();

        void ShowBusyCursor(string busyMessage);

        void HideBusyCursor();

        void ShowPopup(string title, string message);

        void ShowPopup(String Message);

        void ShowValidationErrors(List<ValidationError> errs);

        void NavigateToLink(String link);

        void SimulateScan(BarCodeSimulationType type, String code = "");

        void Dismiss(int option);

        Task<bool> Confirm(string prompt);

        /// <summary>
        /// Every scanner text defaults to an empty string, except unableToScanText, which defaults
        /// to null.
        /// </summary>
        Task<BarcodeResult> ShowScanner(String title = "", String topText = "", String topText2 = "",
            String topTextText3 = "", String bottomText = "", bool isUnableVisible = true,
            String unableToScanText = null);

        Task ShowPopupAsync(String message);

        Task ShowPopupAsync(String title, String message);

        Task<MenuItem> ShowMenu(String title, List<MenuItem> menuItems);

        Task<string> GetNotesAsync(string title, string help, string defaultNotes);

        Task<MenuItem> ShowMenu(string title, string prompt, List<MenuItem> menuItems);

        Task<bool> PromptForNewPassword();
    }
}

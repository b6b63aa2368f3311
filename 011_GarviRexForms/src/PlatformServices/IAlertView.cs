/*
 * Shows a titled alert or an error message, each with a cancel button titled OK by default.
 */
using System;

namespace GarviRex.Forms.PlatformServices
{
    public interface IAlertView
    {
        void Show(string title, string message, string cancelTitle = "OK", Action cancelAction = null);

        void ShowError(string message, string cancelTitle = "OK");
    }
}

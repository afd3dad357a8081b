/*
 * Captures JavaScript dialogs raised in a CefSharp browser. It logs each dialog's text, keeps it
 * in a public field for the caller to read, and suppresses the dialog so nothing is shown and no
 * reply to the page is needed.
 */
using CefSharp;
using ConexoesDBODBC;
using Uteis;
using System.Data.Odbc;

namespace ServicoComunicadorWeb.Browser
{
    public class JsDialogHandler : IJsDialogHandler
    {
        /// <summary>
        /// Holds the text of the most recent dialog. Each new dialog overwrites it.
        /// </summary>
        public string mensagem = "";

        bool IJsDialogHandler.OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {
            ControleLog.inserirLogTXT("Mensagem do JS Dialog: " + messageText);
            // Setting suppressMessage and returning false is CefSharp's way to drop the dialog
            // without showing it or running the callback.
            suppressMessage = true;
            mensagem = messageText;
            return false;
        }    

        public bool OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback)
        {
            // Returning false leaves before-unload prompts to CefSharp's default handling.
            return false;
        }

        void IJsDialogHandler.OnResetDialogState(IWebBrowser browserControl, IBrowser browser)
        {
        }

        void IJsDialogHandler.OnDialogClosed(IWebBrowser browserControl, IBrowser browser)
        {
        }
    }
}

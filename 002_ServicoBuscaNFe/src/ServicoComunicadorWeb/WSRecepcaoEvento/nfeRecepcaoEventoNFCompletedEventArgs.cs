namespace ServicoComunicadorWeb.WSRecepcaoEvento
{
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    public partial class nfeRecepcaoEventoNFCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal nfeRecepcaoEventoNFCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) 
                : base(exception, cancelled, userState)
        {
            this.results = results;
        }

    }
}

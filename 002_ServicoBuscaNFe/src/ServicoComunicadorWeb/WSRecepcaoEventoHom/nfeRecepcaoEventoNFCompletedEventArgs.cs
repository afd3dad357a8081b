namespace ServicoComunicadorWeb.WSRecepcaoEventoHom
{
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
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

namespace ServicoComunicadorWeb.WSNFeDistribuicaoDFeHom
{
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class nfeDistDFeInteresseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal nfeDistDFeInteresseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) 
                : base(exception, cancelled, userState)
        {
            this.results = results;
        }

    }
}

namespace ServicoComunicadorWeb.WSCTeDistribuicaoDFeHom
{
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    public partial class cteDistDFeInteresseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal cteDistDFeInteresseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) 
                : base(exception, cancelled, userState)
        {
            this.results = results;
        }

    }
}

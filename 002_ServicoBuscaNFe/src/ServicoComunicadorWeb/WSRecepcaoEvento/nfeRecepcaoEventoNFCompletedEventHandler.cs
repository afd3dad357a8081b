namespace ServicoComunicadorWeb.WSRecepcaoEvento
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    public delegate void nfeRecepcaoEventoNFCompletedEventHandler(object sender, nfeRecepcaoEventoNFCompletedEventArgs e);
}

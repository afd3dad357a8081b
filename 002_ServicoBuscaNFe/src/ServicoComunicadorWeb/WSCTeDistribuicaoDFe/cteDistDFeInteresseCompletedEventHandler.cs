namespace ServicoComunicadorWeb.WSCTeDistribuicaoDFe
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.36415")]
    public delegate void cteDistDFeInteresseCompletedEventHandler(object sender, cteDistDFeInteresseCompletedEventArgs e);
}

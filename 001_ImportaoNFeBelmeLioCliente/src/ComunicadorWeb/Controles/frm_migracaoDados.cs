namespace ComunicadorWeb.Controles
{
    using ServicoComunicadorWeb.BancoComunicadorWeb;

    /// <summary> janela de migração dos bancos antigos do cliente para o Contabil.db: a formMigracao </summary>
    public class frm_migracaoDados : global::ComunicadorWeb.WebServiceFederal.Cliente.formMigracao
    {
        public frm_migracaoDados(ControleBancoCW aControleBancoCW) : base(aControleBancoCW)
        {
        }
    }
}

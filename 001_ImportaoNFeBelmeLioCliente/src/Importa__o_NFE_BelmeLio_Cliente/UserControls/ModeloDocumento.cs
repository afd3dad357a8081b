using ServicoComunicadorWeb.WebServiceFederal;

namespace ComunicadorWeb.WebServiceFederal.Escritorio.UserControls
{
    /// <summary>
    /// Modelos de documento das grids do histórico (MODELO_NOTA do catálogo)
    /// </summary>
    public static class ModeloDocumento
    {
        public const int NFE = ConstantesBelmeLio.MODELO_NFE;
        public const int CTE = ConstantesBelmeLio.MODELO_CTE;
    }
}

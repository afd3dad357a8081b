namespace ServicoComunicadorWeb.WebServiceFederal
{
    /// <summary>
    /// Codigos usados na manifestacao do destinatario (valores de ConstantesBelmeLio e da SEFAZ)
    /// </summary>
    public static class ServicoUteis
    {
        /// <summary>Codigo do erro de comunicacao com o web service (ERROS_COMUNICACAO.CODIGO_SITUACAO)</summary>
        public enum EnumTipoErroSistema
        {
            ERRO_WEBSERVICE = -5
        }

        /// <summary>Grupo (modelo) do XML tratado</summary>
        public enum EnumTipoXMLGrupo
        {
            /// <summary>
            /// Its value follows ConstantesBelmeLio.MODELO_NFE.
            /// </summary>
            MANIFESTADA = ConstantesBelmeLio.MODELO_NFE
        }

        /// <summary>Situacao da manifestacao no catalogo (SITUACAO_MANIFESTACAO)</summary>
        public enum EnumSituacaoManifestacao
        {
            SEM_MANIFESTACAO = 0,
            CONFIRMACAO_OPERACAO = 1,
            /// <summary>
            /// The numbers are stored values. 2 has no name here, so a cast of 2 gives an unnamed
            /// value.
            /// </summary>
            OPERACAO_NAO_REALIZADA = 3
        }

        /// <summary>cStat devolvidos pela SEFAZ</summary>
        public enum EnumCSTAT
        {
            CSTATOPERACAONAOREALIZADADOWNLOADREALIZADO = 140,
            CSTATNFEJAEXISTENTE = 204,
            CSTATOPERACAONAOREALIZADACHAVE = 236,
            CSTATMANIFESTACAOJAEXISTEEVENTODIFERENTE = 573,
            CSTATMANIFESTACAOREJEITADANAOFAZNADA = 655
        }

        public enum EnumTipoNota
        {
            NOTA_ENTRADA = ConstantesBelmeLio.TIPO_NOTA_ENTRADA,
            /// <summary>
            /// ENTRADAS and NOTA_ENTRADA share one value, so ToString on it may give either name;
            /// compare by value, not by name.
            /// </summary>
            ENTRADAS = ConstantesBelmeLio.TIPO_NOTA_ENTRADA,
            SAIDA = ConstantesBelmeLio.TIPO_NOTA_SAIDA
        }
    }
}

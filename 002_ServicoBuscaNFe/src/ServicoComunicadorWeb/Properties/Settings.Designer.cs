namespace ServicoComunicadorWeb.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
#pragma warning disable 114
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www1.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx")]
        public string ServicoBuscaNFe_WSNFeDistribuicaoDFe_NFeDistribuicaoDFe
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSNFeDistribuicaoDFe_NFeDistribuicaoDFe"]));
            }
        }
        /// <summary>
        /// Represents the application settings property.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom1.nfe.fazenda.gov.br/NFeDistribuicaoDFe/NFeDistribuicaoDFe.asmx")]
        public string ServicoBuscaNFe_WSNFeDistribuicaoDFeHom_NFeDistribuicaoDFe
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSNFeDistribuicaoDFeHom_NFeDistribuicaoDFe"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom1.nfe.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx")]
        public string ServicoBuscaNFe_WSRecepcaoEventoHom_NFeRecepcaoEvento4
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSRecepcaoEventoHom_NFeRecepcaoEvento4"]));
            }
        }
        /// <summary>
        /// Represents the application settings property.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.nfe.fazenda.gov.br/NFeRecepcaoEvento4/NFeRecepcaoEvento4.asmx")]
        public string ServicoBuscaNFe_WSRecepcaoEvento_NFeRecepcaoEvento4
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSRecepcaoEvento_NFeRecepcaoEvento4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom1.cte.fazenda.gov.br/CTeDistribuicaoDFe/CTeDistribuicaoDFe.asmx")]
        public string ServicoBuscaNFe_WSCTeDistribuicaoDFeHom_CTeDistribuicaoDFe
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSCTeDistribuicaoDFeHom_CTeDistribuicaoDFe"]));
            }
        }
        /// <summary>
        /// Represents the application settings property.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www1.cte.fazenda.gov.br/CTeDistribuicaoDFe/CTeDistribuicaoDFe.asmx")]
        public string ServicoBuscaNFe_WSCTeDistribuicaoDFe_CTeDistribuicaoDFe
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSCTeDistribuicaoDFe_CTeDistribuicaoDFe"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://nfce.fazenda.sp.gov.br/ws/NFCeListagemChaves.asmx")]
        public string ServicoBuscaNFe_WSNFCeListagemChaves_NFCeListagemChaves
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSNFCeListagemChaves_NFCeListagemChaves"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://nfce.fazenda.sp.gov.br/ws/NFCeDownloadXML.asmx")]
        public string ServicoBuscaNFe_WSNFCeDownloadXML_NFCeDownloadXML
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSNFCeDownloadXML_NFCeDownloadXML"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://dfe.sat.sef.sc.gov.br/nfce/ws/distribuicao/DistribuicaoNfceDownload.asmx" +
            "")]
        public string ServicoBuscaNFe_WSNFCeDownloadContab_NfceDistribuicaoContabil
        {
            get
            {
                return ((string)(this["ServicoBuscaNFe_WSNFCeDownloadContab_NfceDistribuicaoContabil"]));
            }
        }
    }
}

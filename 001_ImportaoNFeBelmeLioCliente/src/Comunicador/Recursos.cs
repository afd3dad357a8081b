namespace ComunicadorWeb
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public class Recursos
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Recursos()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager manager = new ResourceManager("ComunicadorWeb.Recursos", typeof(Recursos).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static Icon IconeAplicacao
        {
            get
            {
                return (Icon)ResourceManager.GetObject("AppComunicador", resourceCulture);
            }
        }

        public static Icon AppComunicador
        {
            get
            {
                object obj2 = ResourceManager.GetObject("AppComunicador", resourceCulture);
                return (Icon)obj2;
            }
        }

        public static Bitmap B_Comunicador
        {
            get
            {
                object obj2 = ResourceManager.GetObject("B_Comunicador", resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}

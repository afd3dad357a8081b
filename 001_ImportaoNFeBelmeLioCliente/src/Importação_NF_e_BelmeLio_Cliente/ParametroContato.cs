/*
 * Process-wide static holder for the CPF/CNPJ chosen when a grid row's restore button is clicked.
 */
namespace Importação_NF_e_BelmeLio_Cliente
{
    public static class ParametroContato
    {
        public static string CpfCnpj
        {
            get { return cpfCnpj; }
            set { cpfCnpj = value; }
        }

        static string cpfCnpj;
    }
}

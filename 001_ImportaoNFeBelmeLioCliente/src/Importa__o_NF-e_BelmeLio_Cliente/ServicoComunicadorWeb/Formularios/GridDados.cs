/*
 * Hosts a DataGridView of client rows whose certificate, login-type, A3-A1 and Ativo columns are
 * combo boxes, and keeps each row's dependent cells in step with those choices. A caller first
 * runs iniciarForm, which turns off column auto-generation and fills the combos from the
 * certificate repository and fixed lists. It then calls carregarDadosGrid to bind a DataTable and
 * copy each row's certificate details into its cells. Before each row is painted, its
 * serial-number, validity and A3 cells are locked or unlocked from its combo values. Edits are
 * checked in CellValidating, carried into dependent cells in CellValueChanged, and announced
 * through the eventoSalvar handler.
 */
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.Formularios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ServicoComunicadorWeb
{
    public partial class GridDados : UserControl
    {
        #region propriedades

        /// <summary>
        /// Value returned by getCaminhoApliTrabalho; stays null until iniciarForm runs
        /// getParametroCertDigitalA3, which sets it to CERTIFICADO_DIGITAL_A3.
        /// </summary>
        private string certificados;
        /// <summary>
        /// Public delegate field, not an event: the owner assigns or combines a handler, and
        /// atualizarDadosComboGrid invokes it after each handled edit with this control as sender
        /// and empty EventArgs.
        /// </summary>
        public EventHandler eventoSalvar;
        private const string CERTIFICADO_DIGITAL_A3 = "certificado_digital_a3";
        #endregion

        /// <summary>
        /// Designer Name of the hidden Ativo combo column, not its field name, so it can index row
        /// cells.
        /// </summary>
        public string ParametroAC
        {
            get { return "COLUNA_ATIVO_FORM_NFEWS"; }
        }

        #region construtores
        public GridDados()
        {
            InitializeComponent();
        }
        #endregion

        #region metodos
        private void getParametroCertDigitalA3()
        {
            certificados = CERTIFICADO_DIGITAL_A3;
        }

        /// <summary>
        /// Must run before carregarDadosGrid: while AutoGenerateColumns is still true, binding a
        /// DataTable adds a generated column for each table column next to the designer ones.
        /// </summary>
        public void iniciarForm()
        {
            dgvCodigoCliente.AutoGenerateColumns = false;

            getParametroCertDigitalA3();
            // The combo lists are loaded once here, so certificates that become valid later only
            // show up after another call.
            carregardtbxbCombosCertificado();
        }

        /// <summary>
        /// Fires before each row is drawn, so cell locks follow the row's current values on every
        /// repaint, including the Refresh issued by CellValueChanged.
        /// </summary>
        private void dgvCodigoCliente_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            atualizarLinha(e.RowIndex);
        }

        /// <summary>
        /// This index overload only sets read-only state and colors; the DataGridViewRow overload
        /// below reloads certificate data instead. The two must not be confused when changing
        /// calls.
        /// </summary>
        private void atualizarLinha(int rowIndex)
        {
            DataGridViewRow row = dgvCodigoCliente.Rows[rowIndex];
            DataGridViewCell cellLogarSefaz = row.Cells["COLUNA_LOGAR_SEFAZ"];
            DataGridViewCell cellAN = row.Cells["COLUNA_NUMERO_CERT_A3"];
            DataGridViewCell cellCertDigitalA3 = row.Cells["COLUNA_TIPO_LOGIN_SEFAZ"];
            DataGridViewCell cellNumeroCertificado = row.Cells["COLUNA_NUMERO_SERIE_NFEWS"];
            DataGridViewCell cellDataVencimento = row.Cells["COLUNA_DATA_VALIDADE_CERTIFICADO"];

            // The login-type combo holds the int values 1 or 2 from its table; only 2 unlocks the
            // serial-number cell.
            int logarSefaz = UtilsCW.ParseToInt(Convert.ToString(cellLogarSefaz.Value));
            habilitarDesabilitarCelula(logarSefaz == 2, cellNumeroCertificado);

            String tipo_login_sefaz = UtilsCW.gf_null(Convert.ToString(cellCertDigitalA3.Value), NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_INATIVO);
            // Only the active A3 value unlocks the validity date and the COLUNA_NUMERO_CERT_A3
            // cell; any other value locks both.
            habilitarDesabilitarCelula(tipo_login_sefaz == NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_ATIVO, cellDataVencimento);
            habilitarDesabilitarCelula(tipo_login_sefaz == NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_ATIVO, cellAN);
        }

        public void carregarDadosGrid(DataTable table)
        {
            // Binding replaces any previous rows. The certificate writes done by
            // atualizarTodasLinhas happen outside edit mode, so CellValueChanged ignores them and
            // eventoSalvar is not raised while loading.
            dgvCodigoCliente.DataSource = table;
            atualizarTodasLinhas();
        }

        public string getCaminhoApliTrabalho()
        {
            return certificados;
        }

        /// <summary>
        /// Exposes the inner grid so the owner can read or persist the edited rows.
        /// </summary>
        public DataGridView getDataGridView()
        {
            return dgvCodigoCliente;
        }

        /// <summary>
        /// Acts only while the user is editing a cell; programmatic writes outside edit mode skip
        /// every branch, the Refresh and eventoSalvar.
        /// </summary>
        private void dgvCodigoCliente_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string valor = NFeWS.ValoresGrid.CELULA_INATIVA;
            string nomeColuna = dgvCodigoCliente.Columns[e.ColumnIndex].Name;
            if (dgvCodigoCliente.IsCurrentCellInEditMode)
            {
                // The row comes from the current cell rather than e.RowIndex, and the value is
                // re-read from that row's cell in the changed column.
                int rowIndex = dgvCodigoCliente.CurrentCell.RowIndex;
                valor = dgvCodigoCliente.Rows[rowIndex].Cells[nomeColuna].Value.ToString();
                #region columnLogarSefaz
                if (nomeColuna == "COLUNA_CERTIFICADO")
                {
                    tratarCelulaLogarSefaz(rowIndex);
                }
                #endregion

                #region tipoLoginSefaz
                else if (nomeColuna == "COLUNA_TIPO_LOGIN_SEFAZ")
                {
                    // Any A3-A1 choice but the active one blanks COLUNA_NUMERO_CERT_A3 with
                    // CELULA_INATIVA. The active one seeds the validity date with day 1 of the
                    // current month and year, so an edit made mid-month stores the 1st of that
                    // month.
                    if (valor != NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_ATIVO)
                    {
                        dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_NUMERO_CERT_A3"].Value = NFeWS.ValoresGrid.CELULA_INATIVA;
                    }
                    else
                    {
                        dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_DATA_VALIDADE_CERTIFICADO"].Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    }
                }
                #endregion

                #region cert_digital_A3
                else if (nomeColuna == "COLUNA_LOGAR_SEFAZ")
                {
                    // Login type 1 clears the serial number, matching atualizarLinha, which
                    // unlocks that cell only for type 2. The value is compared as the text "1"
                    // because it was turned into a string above.
                    if (valor == "1")
                    {
                        dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_NUMERO_SERIE_NFEWS"].Value = null;
                    }
                }
                #endregion


                // Refresh repaints the grid so RowPrePaint reapplies the locks to the new values
                // before the owner is notified.
                dgvCodigoCliente.Refresh();
                atualizarDadosComboGrid();
            }
        }

        /// <summary>
        /// Copies the details of the certificate named in the row's Certificado combo into the
        /// display cells. When no certificate matches, the row is left unchanged.
        /// </summary>
        private void tratarCelulaLogarSefaz(int rowIndex)
        {
            string valorLogarSefaz = NFeWS.ValoresGrid.CELULA_INATIVA;
            string nroInscricao = NFeWS.ValoresGrid.CELULA_INATIVA; //CNPJ ou CPF
            string filial = NFeWS.ValoresGrid.CELULA_INATIVA;
            string validadeCert = NFeWS.ValoresGrid.CELULA_INATIVA;
            bool apenasCertDigitalA1 = false;
            string numeroCertDigital = NFeWS.ValoresGrid.CELULA_INATIVA;

            valorLogarSefaz = Convert.ToString(dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_CERTIFICADO"].Value);
            // existeInscricao overwrites the ref variables only on a match, so the CELULA_INATIVA
            // defaults above never reach the grid.
            if (existeInscricao(valorLogarSefaz, ref nroInscricao, ref filial, ref validadeCert, ref apenasCertDigitalA1, ref numeroCertDigital))
            {
                dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_INSCRICAO_NFEWS"].Value = nroInscricao;
                dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_FILIAL_NFEWS"].Value = filial;
                dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_VALIDADE_CERT_NFEWS"].Value = validadeCert;
                dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_NUMERO_CERT_NFEWS"].Value = numeroCertDigital;

                // An A1-only certificate always forces the row active. Otherwise a blank Ativo
                // value becomes inactive and an existing choice is kept.
                if (apenasCertDigitalA1)
                {
                    dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_ATIVO_FORM_NFEWS"].Value = NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_ATIVO;
                }
                else if (UtilsCW.gf_null(dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_ATIVO_FORM_NFEWS"].Value.ToString()) == NFeWS.ValoresGrid.CELULA_INATIVA)
                {
                    dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_ATIVO_FORM_NFEWS"].Value = NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_INATIVO;
                }
                if (Convert.ToString(dgvCodigoCliente.Rows[rowIndex].Cells["COLUNA_ATIVO_FORM_NFEWS"].Value) == NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_ATIVO && dgvCodigoCliente.Columns[ParametroAC].Visible == true)
                {
                    dgvCodigoCliente.Rows[rowIndex].Cells[ParametroAC].Value = NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_ATIVO;
                }
            }
        }

        /// <summary>
        /// One repository lookup per bound row, done through the row overload of atualizarLinha.
        /// </summary>
        private void atualizarTodasLinhas()
        {
            foreach (DataGridViewRow row in dgvCodigoCliente.Rows)
            {
                atualizarLinha(row);
            }
        }

        /// <summary>
        /// Atualiza os dados do CNPJ e validade do cert Digital com base no número do certificado.
        /// </summary>
        /// <param name="row"></param>
        private void atualizarLinha(DataGridViewRow row)
        {
            // Turns the row into its position in the grid, then runs the certificate lookup;
            // unlike the int overload it does not touch read-only state.
            tratarCelulaLogarSefaz(dgvCodigoCliente.Rows.IndexOf(row));
        }

        /// <summary>
        /// Seeds a new row with login type 1 and the inactive A3 choice, which atualizarLinha draws
        /// with the serial, validity and A3 cells locked.
        /// </summary>
        private void dgvCodigoCliente_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            e.Row.Cells["COLUNA_LOGAR_SEFAZ"].Value = 1;
            e.Row.Cells["COLUNA_TIPO_LOGIN_SEFAZ"].Value = NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_INATIVO;
            e.Row.Cells["COLUNA_ATIVO_FORM_XML_WS"].Value = NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_INATIVO;
        }

        /// <summary>
        /// Builds the certificate combo list from repository 2 and then repository 1. It keeps only
        /// certificates valid today, with start and end dates inclusive, and puts one
        /// CELULA_INATIVA entry before the first one kept.
        /// </summary>
        private string[] retornaCertSemelhantes()
        {
            RepositorioCertificados repositorio = new RepositorioCertificados();
            List<CertificadoDigital> certificadosTipo2, certificadosTipo1;
            bool linhaEmBrancoAdicionada = false;
            string[] nomeCertificados = new string[0];
            int posicao = 0;
            try
            {
                repositorio.selecionarRepositorio(1);
                certificadosTipo1 = repositorio.listarCertificados(1);
                repositorio.selecionarRepositorio(2);
                certificadosTipo2 = repositorio.listarCertificados(2);

                // One slot per certificate plus one for the blank entry, or none when both lists
                // are empty. Example: 2 type-2 and 3 type-1 certificates give 6 slots; if 4 are
                // valid, the result is the blank entry, 4 descriptions and 1 trailing null.
                // Unfilled slots stay null and are dropped by carregardtbxbCombosCertificado.
                posicao = certificadosTipo2.Count + certificadosTipo1.Count;
                if (posicao > 0)
                {
                    posicao++;
                }
                nomeCertificados = new string[posicao];
                posicao = 0;

                if (certificadosTipo2 != null)
                {
                    foreach (CertificadoDigital certificado in certificadosTipo2)
                    {
                        if (DateTime.Today >= certificado.getDataInicioValidade() && DateTime.Today <= certificado.getDataFimValidade())
                        {
                            if (!linhaEmBrancoAdicionada)
                            {
                                nomeCertificados[posicao] = NFeWS.ValoresGrid.CELULA_INATIVA;
                                posicao++;
                                linhaEmBrancoAdicionada = true;
                            }
                            nomeCertificados[posicao] = certificado.getDescricao();
                            posicao++;
                        }
                    }
                }

                if (certificadosTipo1 != null)
                {
                    foreach (CertificadoDigital certificado in certificadosTipo1)
                    {
                        if (DateTime.Today >= certificado.getDataInicioValidade() && DateTime.Today <= certificado.getDataFimValidade())
                        {
                            if (!linhaEmBrancoAdicionada)
                            {
                                nomeCertificados[posicao] = NFeWS.ValoresGrid.CELULA_INATIVA;
                                posicao++;
                                linhaEmBrancoAdicionada = true;
                            }
                            nomeCertificados[posicao] = certificado.getDescricao();
                            posicao++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user is notified and the error logged, and the method still returns. The
                // result is an empty array if listing failed, otherwise the entries added before
                // the failure.
                Mensagens.notificar(Mensagens.ERRO_CARREGAR_CERTIFICADOS);
                LogErros.gravar(Mensagens.LOG_ERRO_CARREGAR_CERTIFICADOS + ex.Message);
            }
            return nomeCertificados;
        }

        /// <summary>
        /// Handles the grid's error for a bound value missing from a combo's list: the value is
        /// added to that column's Items and the exception is suppressed. Other errors, and values
        /// already in Items, keep the default handling.
        /// </summary>
        private void dgvCodigoCliente_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == NFeWS.ValoresGrid.MENSAGEM_VALOR_COMBO_INVALIDO)
            {
                object valorCelula = dgvCodigoCliente.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                DataGridViewComboBoxColumn colunaCombo = (DataGridViewComboBoxColumn)dgvCodigoCliente.Columns[e.ColumnIndex];
                if (!colunaCombo.Items.Contains(valorCelula))
                {
                    colunaCombo.Items.Add(valorCelula);
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Fills the four combo columns, each from its own DataTable with value and display
        /// members: certificate descriptions, login type as 1 or 2, the A3-A1 choice and the Ativo
        /// choice.
        /// </summary>
        private void carregardtbxbCombosCertificado()
        {
            string[] nomeCertificados = retornaCertSemelhantes();
            if (nomeCertificados.Length > 1)
            {
                // Array.Sort places null slots first; the loop below skips them.
                Array.Sort(nomeCertificados);
            }

            //Preenchendo Combo do Certificado
            DataTable dtbxbCombosCertificado = new DataTable();
            // The certificate combo uses this one column as both value and display, so the stored
            // cell value is the certificate description that existeInscricao searches for.
            dtbxbCombosCertificado.Columns.Add("COLUNA_CERTIFICADO");

            for (int i = 0; i < nomeCertificados.Length; i++)
            {
                if (nomeCertificados[i] != null)
                {
                    dtbxbCombosCertificado.Rows.Add(nomeCertificados[i]);
                }
            }
            this.dgvComboboxCertificado.ValueMember = "COLUNA_CERTIFICADO";
            this.dgvComboboxCertificado.DisplayMember = "COLUNA_CERTIFICADO";
            this.dgvComboboxCertificado.DataSource = dtbxbCombosCertificado;

            //Preenchendo Tipo Consulta
            DataTable dtbxbTipoLoginSefaz = new DataTable();
            // Values are typed int to match the numeric login type that atualizarLinha parses and
            // that DefaultValuesNeeded assigns.
            dtbxbTipoLoginSefaz.Columns.Add("COLUNA_LOGAR_SEFAZ", typeof(int));
            dtbxbTipoLoginSefaz.Columns.Add("DESCRICAO_LOGAR_SEFAZ");
            dtbxbTipoLoginSefaz.Rows.Add(1, NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.NOME_LOGIN_EMPRESARIAL);
            dtbxbTipoLoginSefaz.Rows.Add(2, NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.NOME_LOGIN_ESTADUAL);
            this.dgvComboLogarSefaz.ValueMember = "COLUNA_LOGAR_SEFAZ";
            this.dgvComboLogarSefaz.DisplayMember = "DESCRICAO_LOGAR_SEFAZ";
            this.dgvComboLogarSefaz.DataSource = dtbxbTipoLoginSefaz;

            //Preenchendo Tipo A3-A1
            DataTable dtbxbTipoLoginSefazAN = new DataTable();
            dtbxbTipoLoginSefazAN.Columns.Add("COLUNA_TIPO_LOGIN_SEFAZ");
            dtbxbTipoLoginSefazAN.Columns.Add("DESCRICAO_TIPO_LOGIN_SEFAZ");
            dtbxbTipoLoginSefazAN.Rows.Add(NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_INATIVO, NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_AMBIENTE_NACIONAL);
            dtbxbTipoLoginSefazAN.Rows.Add(NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_ATIVO, NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_AMBIENTE_ESTADUAL);
            this.dgvComboboxAN.ValueMember = "COLUNA_TIPO_LOGIN_SEFAZ";
            this.dgvComboboxAN.DisplayMember = "DESCRICAO_TIPO_LOGIN_SEFAZ";
            this.dgvComboboxAN.DataSource = dtbxbTipoLoginSefazAN;

            //Preenchendo Ativo
            DataTable dtbxbTipoAtivoFormWS = new DataTable();
            dtbxbTipoAtivoFormWS.Columns.Add("COLUNA_ATIVO_FORM_NFEWS");
            dtbxbTipoAtivoFormWS.Columns.Add("DESCRICAO_ATIVO_FORM_NFEWS");
            dtbxbTipoAtivoFormWS.Rows.Add(NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_ATIVO,
                                          NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.NOME_CEL_ATIVO);
            dtbxbTipoAtivoFormWS.Rows.Add(NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.VALOR_CEL_INATIVO,
                                          NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.NOME_CEL_INATIVO);

            this.dgvComboboxAtivoFormWS.ValueMember = "COLUNA_ATIVO_FORM_NFEWS";
            this.dgvComboboxAtivoFormWS.DisplayMember = "DESCRICAO_ATIVO_FORM_NFEWS";
            this.dgvComboboxAtivoFormWS.DataSource = dtbxbTipoAtivoFormWS;
        }

        /// <summary>
        /// Looks in repository 1 first and then repository 2, so the first store holding the
        /// description wins. On a match it fills the ref outputs and returns true; validity is
        /// formatted as start date, separator and end date, each with MASCARA_CAMPO_DATA. Otherwise
        /// it returns false and leaves the outputs untouched.
        /// </summary>
        private bool existeInscricao(string valorLogarSefaz, ref string nroInscricao, ref string filial, ref string validadeCert, ref bool apenasCertDigitalA1, ref string numeroCertDigital)
        {
            CertificadoDigital Cert;

            RepositorioCertificados repositorio = new RepositorioCertificados();
            repositorio.selecionarRepositorio(1);
            Cert = repositorio.buscarCertificado(1, valorLogarSefaz);

            if (Cert == null)
            {
                repositorio.selecionarRepositorio(2);
                Cert = repositorio.buscarCertificado(2, valorLogarSefaz);
            }

            if (Cert != null)
            {
                nroInscricao = Cert.getCNPJ();
                filial = Cert.getFilial();
                validadeCert = Cert.getDataInicioValidade().ToString(Mensagens.MASCARA_CAMPO_DATA) + NFeWS.ValoresGrid.VALOR_BRANCO_SEPARADOR_TEXTO + Cert.getDataFimValidade().ToString(Mensagens.MASCARA_CAMPO_DATA);
                numeroCertDigital = Cert.getNumeroCert();
                apenasCertDigitalA1 = Cert.isApenasCertDigitalA1();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Locks or unlocks one cell and copies colors from the UtilsCW enabled or disabled style,
        /// so locked cells look different from editable ones.
        /// </summary>
        private void habilitarDesabilitarCelula(bool habilitar, DataGridViewCell cell)
        {
            DataGridViewCellStyle estilo;
            if (habilitar)
            {
                estilo = UtilsCW.getStyleHabilitado();
            }
            else
            {
                estilo = UtilsCW.getStyleDesabilitado();
            }
            cell.ReadOnly = !habilitar;
            cell.Style.BackColor = estilo.BackColor;
            cell.Style.ForeColor = estilo.ForeColor;
            cell.Style.SelectionBackColor = estilo.SelectionForeColor;
            cell.Style.SelectionForeColor = estilo.SelectionForeColor;
        }

        private void dgvCodigoCliente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // By the designer's column order, index 4 is Inscrição, 6 the certificate serial and 8
            // the validity date. Indices follow that collection order, so the user dragging
            // columns does not shift them, but inserting columns in the designer would.
            if (e.ColumnIndex == 4 ||
                e.ColumnIndex == 6)
            {
                string inscricao = Convert.ToString(e.Value);

                // 11 characters is the length of a CPF and 14 of a CNPJ; they get mask kinds 2 and
                // 1. Any other length is shown unchanged.
                if (inscricao.Length == 11)
                {
                    e.Value = UtilsCW.getInscricaoComMascara(inscricao, 2);
                }
                else if (inscricao.Length == 14)
                {
                    e.Value = UtilsCW.getInscricaoComMascara(inscricao, 1);
                }
            }
            if (e.ColumnIndex == 8)
            {
               atualizarValorDatasGrid(e);
            }
        }

        /// <summary>
        /// Reformats the date with MASCARA_DIA_MES_ANO_HORAS. Null values are left to the column
        /// style, and unparsable text is shown as it is, with FormattingApplied false.
        /// </summary>
        private void atualizarValorDatasGrid(DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                try
                {
                    DateTime data = DateTime.Parse(e.Value.ToString());
                    String dadoFormatado = data.ToString(NFeWS.ValoresGrid.MASCARA_DIA_MES_ANO_HORAS);
                    e.Value = dadoFormatado;
                    e.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    e.FormattingApplied = false;
                }
            }
        }

        /// <summary>
        /// Runs only for an edit in progress whose typed text differs from the stored value.
        /// Setting e.Cancel at the end keeps the user in the cell until the input passes.
        /// </summary>
        private void dgvCodigoCliente_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string colunaName = dgvCodigoCliente.Columns[e.ColumnIndex].Name;
            string value = NFeWS.ValoresGrid.CELULA_INATIVA;
            String cnpj_ou_cpf = NFeWS.ValoresGrid.CELULA_INATIVA;
            Boolean cancel = false;

            if (this.dgvCodigoCliente.CurrentCell != null && this.dgvCodigoCliente.IsCurrentCellInEditMode && e.FormattedValue.ToString() != this.dgvCodigoCliente.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
            {
                
                #region dataDefault
                if (colunaName == "COLUNA_DATA_VALIDADE_CERTIFICADO")
                {
                    value = e.FormattedValue.ToString();
                    if( value != this.dgvCodigoCliente.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                    {
                        DateTime dt;
                        // TryParse uses the current culture, so a text valid under one regional
                        // setting can be rejected under another.
                        if (! DateTime.TryParse(e.FormattedValue.ToString(), out dt))
                        {
                            Mensagens.notificar(Mensagens.FORMATO_DATA_INVALIDO);
                            cancel = true;
                        }
                    }
                }
                #endregion

                #region colInscricaoFormatada
                if (colunaName == "COLUNA_INSCRICAO_FORMATADA")
                {
                    // The mask is stripped so that both the CNPJ check and the duplicate search
                    // compare unmasked text.
                    value =UtilsCW.getInscricaoSemMascara(e.FormattedValue.ToString());

                    // An unchanged unmasked value skips the CNPJ check but still goes through the
                    // duplicate scan.
                    if (value != this.dgvCodigoCliente.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() && !UtilsCW.isCNPJValido(value))
                    {
                        Mensagens.notificar(Mensagens.CNPJ_INVALIDO);
                        cancel = true;
                    }
                    else
                    {
                        // An inscription may repeat only across different login types: rows of
                        // type 1 and type 2 may share it, two rows of type 1 may not. The scan
                        // stops at the first clash.
                        foreach (DataGridViewRow row in this.dgvCodigoCliente.Rows)
                        {
                            if (row != this.dgvCodigoCliente.Rows[e.RowIndex] 
                                && UtilsCW.getInscricaoSemMascara(row.Cells[colunaName].FormattedValue.ToString()) == value
                                && int.Parse(row.Cells["COLUNA_LOGAR_SEFAZ"].Value.ToString()) == 
                                    int.Parse(this.dgvCodigoCliente.Rows[e.RowIndex].Cells["COLUNA_LOGAR_SEFAZ"].Value.ToString()))
                            {
                                Mensagens.notificar(Mensagens.CAMPO_JA_PREENCHIDO);
                                cancel = true;
                                break;
                            }
                        }
                    }
                    
                }
                #endregion

                #region colNumeroCert
                if (colunaName == "COLUNA_NUMERO_CERT_A3")
                {
                    value = e.FormattedValue.ToString();
                    // The text must contain CERTIFICADO_A1 before the character check runs.
                    if (value.IndexOf(TiposCertificadosDigitais.CERTIFICADO_A1) < 0)
                    {
                        Mensagens.notificar(Mensagens.ERRO_VALIDA_SENHA_CERT);
                        cancel = true;
                    }
                    else
                    {
                        // possuiCaracteresInvalidos fills cnpj_ou_cpf by reference. Its text, with
                        // CNPJ_OU_CPF_OBRIGATORIO replaced by CNPJ, goes into the message.
                        if (UtilsCW.possuiCaracteresInvalidos(value, ref cnpj_ou_cpf))
                        {
                            Mensagens.notificar(Mensagens.ERRO_TIPO_CERTIFICADO_DIGITAL + cnpj_ou_cpf.Replace(TiposCertificadosDigitais.CNPJ_OU_CPF_OBRIGATORIO, TiposCertificadosDigitais.CNPJ)+ TiposCertificadosDigitais.CARACTERES_INVALIDOS);
                            cancel = true;
                        }
                    }
                }
                #endregion
            }

            if (cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void atualizarDadosComboGrid()
        {
            if (this.eventoSalvar != null)
                this.eventoSalvar(this, new EventArgs());
        }

        private void dgvCodigoCliente_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing TextBox is reused across cells, so the handler is detached first to
            // avoid stacking. It is then attached only for columns 4, 6 and 8; combo editors and
            // other columns get no key filter.
            e.Control.KeyPress -= new KeyPressEventHandler(CodigoCliente_KeyPress);
            if (this.dgvCodigoCliente.CurrentCell.ColumnIndex == 4 ||
                 this.dgvCodigoCliente.CurrentCell.ColumnIndex == 6 ||
                  this.dgvCodigoCliente.CurrentCell.ColumnIndex == 8)
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(CodigoCliente_KeyPress);
                }
            }
        }

        private void CodigoCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In the date column a slash passes before the filter below, so day/month/year text
            // can be typed. Column 8 is the only one reaching the final branch, where digits and
            // control keys such as Backspace pass and every other key is dropped.
            if (this.dgvCodigoCliente.CurrentCell.ColumnIndex == 8 && e.KeyChar == '/')
            {
                return;
            }
            // The Inscrição and serial columns leave filtering to tratarKeyPressInscricao, called
            // with the current text and kind 1.
            if (this.dgvCodigoCliente.CurrentCell.ColumnIndex == 4 ||
                this.dgvCodigoCliente.CurrentCell.ColumnIndex == 6)
            {
                TextBox textBox = sender as TextBox;
                UtilsCW.tratarKeyPressInscricao(e, textBox.Text, 1);
            }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Entering a read-only cell sends a Tab so focus moves on and keyboard navigation skips
        /// locked cells. Column 9, COLUNA_NUMERO_CERT_A3, is exempt and can be entered even when
        /// locked.
        /// </summary>
        private void dgvCodigoCliente_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvCodigoCliente.CurrentRow.Cells[e.ColumnIndex].ReadOnly && this.dgvCodigoCliente.CurrentCell.ColumnIndex != 9)
            {
                System.Windows.Forms.SendKeys.Send(NFeWS.ValoresGrid.SEND_KEYS_TAB);
            }
        }

        #endregion
    }
}

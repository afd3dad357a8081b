/*
 * Hosts a DataGridView for editing the rows of EFIMPORTADOR_XML_BELMELIO, where each row pairs an
 * installed certificate with a company CNPJ, a note type and how downloaded notes are sent.
 * Callers construct the control, call inicializarGrid to build the query text and fill the combo
 * columns, run getSQLConsultar's query themselves and pass the resulting DataTable to
 * definirDataSource, which binds it and fills each row's certificate details from the certificate
 * stores. After that, grid events take over. RowPrePaint locks or unlocks cells, CellValidating
 * rejects bad CNPJ, date and e-mail input, KeyPress filters keystrokes, and CellValueChanged
 * updates dependent cells and raises houveAlteracao.
 */
using ComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Certificados;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.WebServiceFederal;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using validaNotaCabecalho = ServicoComunicadorWeb.WebServiceFederal.ServicoUteis.EnumTipoNota;

namespace ComunicadorWeb.WebServiceFederal
{
    /// <summary>
    /// classe controladora do DataGridView dos certificados e dados pertinentes ao WEBService Federal.
    /// </summary>
    public class DataGridCertificadoDigital : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// nome da celula para colocar emular a3 visivel ou nao
        /// </summary>
        private const String CELULA_EMULAR_A3 = "certificado_digital_a3";
        #region atributos privados

        /// <summary>
        /// Holds the query text built by carregarSQL. It stays null until inicializarGrid runs, and
        /// getSQLConsultar returns it as is.
        /// </summary>
        private String isSQLConsultar;

        /// <summary>
        /// Raised through houveAlteracaoGrid after each edit handled in
        /// iDataGridView_CellValueChanged. It is a public delegate field, so it may be null when
        /// nothing subscribes.
        /// </summary>
        public System.EventHandler houveAlteracao;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource dadosEFImportadorXMLBelmeLioClienteBindingSource;
        private System.Windows.Forms.BindingSource dadosEFImportadorXMLBelmeLioBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// The handlers test column positions by number, and these follow the AddRange order in
        /// InitializeComponent: 4 is cnpj, 6 inscricao_saida, 8 the "a partir de" date and 9
        /// email_retorno. Inserting or removing a column shifts them. A user dragging columns
        /// changes only their display order, not these indexes.
        /// </summary>
        private System.Windows.Forms.DataGridView iDataGridView;
        private System.Windows.Forms.DataGridViewComboBoxColumn certificado_digital;
        private System.Windows.Forms.DataGridViewTextBoxColumn emitido_para;
        private System.Windows.Forms.DataGridViewTextBoxColumn emitido_por;
        private System.Windows.Forms.DataGridViewTextBoxColumn validade;
        private System.Windows.Forms.DataGridViewTextBoxColumn cnpj;
        private System.Windows.Forms.DataGridViewComboBoxColumn tipo_nota;
        private System.Windows.Forms.DataGridViewTextBoxColumn inscricao_saida;
        private System.Windows.Forms.DataGridViewComboBoxColumn envio_notas_baixadas;
        private System.Windows.Forms.DataGridViewTextBoxColumn enviar_notas_entrada_boxe_a_partir;
        private System.Windows.Forms.DataGridViewTextBoxColumn email_retorno;
        private System.Windows.Forms.DataGridViewComboBoxColumn certificado_digital_a3;
        private System.Windows.Forms.DataGridViewTextBoxColumn sequencial;
        private System.Windows.Forms.DataGridViewTextBoxColumn ultimo_nsu_enviado;
        private System.Windows.Forms.DataGridViewTextBoxColumn cnpj_do_certificado;
        /// <summary>
        /// Exposes the name of the Emular A3 column, which starts hidden.
        /// carregarValoresCertificado looks up the column's Visible flag by this name.
        /// </summary>
        public String CelulaEmularA3 { get => CELULA_EMULAR_A3; }
        #endregion

        #region construtores e destrutores
        /// <summary>
        /// construtor
        /// </summary>
        public DataGridCertificadoDigital()
        {
            // Only the columns, styles and event hookups exist after this. The combo lists and the
            // query text stay empty until inicializarGrid is called.
            InitializeComponent();
        }

        /// <summary>
        /// libera os recursos utilizados.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the two BindingSources created in InitializeComponent and is
            // released only on an explicit Dispose. The base call then disposes the grid as a
            // child control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region metodos privados

        private void carregarSQL() {
            // Each column is aliased to its own name so the DataTable column names match the
            // DataPropertyName values of the grid columns. CNPJ_DO_CERTIFICADO is a constant empty
            // string; it exists only so the bound table has that column, which
            // carregarValoresCertificado later fills from the certificate.
            isSQLConsultar = @"SELECT SEQUENCIAL AS SEQUENCIAL,
                                        CERTIFICADO_DIGITAL AS CERTIFICADO_DIGITAL,
		                                  EMITIDO_PARA AS EMITIDO_PARA,
		                                  EMITIDO_POR AS EMITIDO_POR,
		                                  VALIDADE AS VALIDADE,
		                                  CNPJ AS CNPJ,
		                                  TIPO_NOTA AS TIPO_NOTA,
		                                  INSCRICAO_SAIDA AS INSCRICAO_SAIDA,
		                                  ENVIO_NOTAS_BAIXADAS AS ENVIO_NOTAS_BAIXADAS,
		                                  ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR AS ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR,
		                                  EMAIL_RETORNO AS EMAIL_RETORNO,
		                                  CERTIFICADO_DIGITAL_A3 AS CERTIFICADO_DIGITAL_A3,
		                                  ULTIMO_NSU_ENVIADO AS ULTIMO_NSU_ENVIADO,
                                        '' AS CNPJ_DO_CERTIFICADO
                                   FROM EFIMPORTADOR_XML_BELMELIO
                               ORDER BY SEQUENCIAL";
        }

        /// <summary> 
        /// inicializa a grid: carrega a consulta sql e os combobox das colunas.
        /// </summary>
        public void inicializarGrid() {
            // With auto-generation off, binding a DataTable adds no columns. Values reach only the
            // fourteen declared columns, matched by DataPropertyName.
            iDataGridView.AutoGenerateColumns = false;
            carregarSQL();
            // This must run before definirDataSource, so the combo columns already hold their
            // value lists when bound rows arrive. Values missing from a list are handled in
            // iDataGridView_DataError.
            carregaComboBox();
        }

        /// <summary> 
        /// na preparação da linha, trata o habilita e desabilita dos campos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // RowPrePaint fires whenever a row is about to repaint, so the lock rules are
            // recomputed after every Refresh, including the one in iDataGridView_CellValueChanged.
            habilitaCampos(e.RowIndex);
        }

        /// <summary> 
        /// habilita e desabilita os campos conforme parametros abaixo:
        /// 1. Se for Saída, habilitar a coluna "CNPJ/CPF Saída", caso seja Entrada, desabilita.
        /// 2. Se ENVIO_NOTAS_BAIXADAS = B então mostra o ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR E EMAIL_RETORNO, caso contrário, não mostra .
        /// </summary>
        /// <param name="al_linha"></param>
        private void habilitaCampos(int al_linha)
        {
            // Cells are looked up by column name rather than position, so this method is
            // unaffected by column order.
            DataGridViewRow linhaAtual = iDataGridView.Rows[al_linha];

            DataGridViewCell campoTipoNota = linhaAtual.Cells["tipo_nota"];
            DataGridViewCell campoEmailRetorno = linhaAtual.Cells["email_retorno"];
            DataGridViewCell campoInscricaoSaida = linhaAtual.Cells["inscricao_saida"];
            DataGridViewCell campoEnvioNotaBaixada = linhaAtual.Cells["envio_notas_baixadas"];
            DataGridViewCell campoEnviarNotaBoxeApartir = linhaAtual.Cells["enviar_notas_entrada_boxe_a_partir"];

            // inscricao_saida is editable only on rows whose tipo_nota equals the numeric value of
            // EnumTipoNota.SAIDA. On every other row it is made read-only and styled as disabled.
            habilitaCampoDataGridView((int.Parse(campoTipoNota.Value.ToStringNulo("")) == (int)validaNotaCabecalho.SAIDA), campoInscricaoSaida);
            // Both the start date and the return e-mail are unlocked only when
            // envio_notas_baixadas is "B" (the BOX-e option). "E" or any other value locks them.
            habilitaCampoDataGridView(campoEnvioNotaBaixada.Value.ToStringNulo("E") == "B", campoEnviarNotaBoxeApartir);
            habilitaCampoDataGridView(campoEnvioNotaBaixada.Value.ToStringNulo("E") == "B", campoEmailRetorno);
        }

        /// <summary>
        /// define como fonte dos dados para grid uma data table
        /// </summary>
        /// <param name="aDataTable"></param>
        public void definirDataSource(DataTable aDataTable) {
            // The query's detail columns are overwritten right after binding with live data from
            // the certificate stores, for every row whose certificate name is found there.
            iDataGridView.DataSource = aDataTable;
            recarregarValoresCertificados();
        }

        /// <summary>
        /// retorna a string de consulta sql utilizada na pesquisa da grid
        /// </summary>
        /// <returns></returns>
        public String getSQLConsultar() {
            // Returns null if inicializarGrid has not run yet.
            return isSQLConsultar;
        }

        /// <summary>
        /// retona o objeto para que aquele que está usando o controle possa utilizá-lo.
        /// </summary>
        /// <returns></returns>
        public DataGridView getDataGridView()
        {
            // Hands out the inner grid itself, not a copy, so callers act directly on the
            // displayed rows.
            return iDataGridView;
        }

        /// <summary> 
        /// Carrega os dados dos certificados.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string vsValorCriticado = "";
            String lsColuna = iDataGridView.Columns[e.ColumnIndex].Name;
            // The edit-mode check limits this logic to changes made while a cell is being edited.
            // Changes written while no cell is in edit mode, such as those from
            // recarregarValoresCertificados after binding, are ignored. A write to another cell
            // during an edit still enters here but matches no case.
            if (iDataGridView.IsCurrentCellInEditMode)
            {
                // The row is taken from the current cell rather than from e.RowIndex, and the
                // value is read from the column that raised the event.
                int vlLinha = iDataGridView.CurrentCell.RowIndex;
                vsValorCriticado = iDataGridView.Rows[vlLinha].Cells[lsColuna].Value.ToString();

                switch (lsColuna)
                {
                    case "certificado_digital":
                        // Picking another certificate refreshes the read-only detail cells of that
                        // row from the store.
                        carregarValoresCertificado(vlLinha);
                        break;
                    case "envio_notas_baixadas":
                        // Leaving the BOX-e option clears the return e-mail, which habilitaCampos
                        // also locks on the next repaint.
                        if (vsValorCriticado != "B")
                        {
                            iDataGridView.Rows[vlLinha].Cells["email_retorno"].Value = "";
                        }
                        else
                        {
                            // Choosing BOX-e seeds the start date with day 1 of the current month
                            // and year, shown as MM/yyyy by ShortFormDateFormat.
                            iDataGridView.Rows[vlLinha].Cells["enviar_notas_entrada_boxe_a_partir"].Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        }
                        break;
                    case "tipo_nota":
                        // The note type value arrives as text, so it is compared with the string
                        // form of the ENTRADAS enum value. Switching a row to Entradas empties its
                        // inscricao_saida cell.
                        if (vsValorCriticado == ((int)validaNotaCabecalho.ENTRADAS).ToString()) {
                            iDataGridView.Rows[vlLinha].Cells["inscricao_saida"].Value = null;
                        }
                        break;

                }
                // Repainting right away makes RowPrePaint apply the new lock state before the user
                // moves on.
                iDataGridView.Refresh();

                // Subscribers are notified for every handled edit, including those that match no
                // case.
                houveAlteracaoGrid();
            }
        }

        /// <summary>
        /// Carrega os valores do certificado digital para a grid.
        /// </summary>
        /// <param name="alLinha"></param>
        private void carregarValoresCertificado(int alLinha) {
            // The ref arguments start as empty strings and false. They are written only when
            // getDadosCertificado finds the certificate.
            String lsEmitidoPara = "", lsEmitidoPor = "", lsValidade = "", lsCNPJ ="", lsCertificado = "";
            bool lbCertificadoA3 = false;

            // The combo cell holds the certificate's friendly name, the same text
            // carregaCertificados put in the list, and that name is the lookup key.
            lsCertificado = iDataGridView.Rows[alLinha].Cells["certificado_digital"].Value.ToString();
            if (getDadosCertificado(lsCertificado
                , ref lsEmitidoPara
                , ref lsEmitidoPor
                , ref lsValidade
                , ref lbCertificadoA3
                , ref lsCNPJ
            )) {
                // When the lookup fails, none of the detail cells change, so a row keeps the
                // values loaded from the database.
                iDataGridView.Rows[alLinha].Cells["emitido_para"].Value = lsEmitidoPara;
                iDataGridView.Rows[alLinha].Cells["emitido_por"].Value = lsEmitidoPor;
                iDataGridView.Rows[alLinha].Cells["validade"].Value = lsValidade;
                iDataGridView.Rows[alLinha].Cells["cnpj_do_certificado"].Value = lsCNPJ;
                // A certificate the store reports as A3 always forces "S". Otherwise "N" is
                // written only when the cell is empty, so an "S" already chosen for a non-A3
                // certificate survives a reload.
                if (lbCertificadoA3){
                    iDataGridView.Rows[alLinha].Cells[CELULA_EMULAR_A3].Value = "S";
                } else if (iDataGridView.Rows[alLinha].Cells[CELULA_EMULAR_A3].Value.ToStringNulo("") == ""){
                    iDataGridView.Rows[alLinha].Cells[CELULA_EMULAR_A3].Value = "N";
                }
                if (Convert.ToString(iDataGridView.Rows[alLinha].Cells[CELULA_EMULAR_A3].Value) == "S" && iDataGridView.Columns[CelulaEmularA3].Visible)
                {
                    iDataGridView.Rows[alLinha].Cells[CelulaEmularA3].Value = "S";
                }
            }
        }

        /// <summary>
        /// Carrega os valores do certificado digital para a grid.
        /// </summary>
        /// <param name="alLinha"></param>
        private void carregarValoresCertificado(DataGridViewRow alLinha)
        {
            // Maps the row back to its index so both overloads share one code path.
            carregarValoresCertificado(iDataGridView.Rows.IndexOf(alLinha));
        }

        /// <summary>
        /// recarrega os valores dos certificados 
        /// </summary>
        private void recarregarValoresCertificados() {
            // Runs one store lookup per row, and each lookup creates a new controller and reloads
            // a certificate list.
            foreach(DataGridViewRow linha in iDataGridView.Rows){
                carregarValoresCertificado(linha);
            }
        }

        /// <summary>
        /// Inicializa as variáveis da linha a ser adicionada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            //default para Notas de Entradas
            e.Row.Cells["tipo_nota"].Value = 1;
            //default para envio notas baixadas diretamente para escritorio
            e.Row.Cells["envio_notas_baixadas"].Value = "E";

            e.Row.Cells["emular_a3"].Value = "N";
        }

        /// <summary> 
        /// carrega todos os certificados instalados na máquina que não estejam expirados,
        /// precedidos por uma linha em branco.
        /// </summary>
        private String[] carregaCertificados() {
            // Builds the item list for the certificate combo. It reads store 2's certificates
            // before store 1's, while getDadosCertificado searches store 1 first.
            ControleCertificadoWebServiceFederal lControle = new ControleCertificadoWebServiceFederal();
            
            System.Collections.Generic.List<CertificadoWebServiceFederal> listaOutroStore, listaMyStore;
            bool lbTeveExpirados = false;
            String[] lvsRetorno = new String[0]; 

			int li_retorno = 0;

            try
            {
                // Each store's list is loaded right before it is read.
                lControle.carregaListaCertificados(1);
                listaMyStore = lControle.getListaCertificados(1);

                lControle.carregaListaCertificados(2);
                listaOutroStore = lControle.getListaCertificados(2);

                // The array is sized before filtering: every certificate from both stores, plus
                // one slot for the blank entry when any exist. Slots freed by filtered-out
                // certificates stay null. Example: two certificates in store 2 and one in store 1,
                // one of them out of date, give a length of 4 filled as "", name, name, null.
                li_retorno = listaOutroStore.Count + listaMyStore.Count;
                //acrescenta uma linha em branco
                if(li_retorno > 0) li_retorno++;

                lvsRetorno = new string[li_retorno];

                li_retorno = 0;
                if (listaOutroStore != null) {
                    foreach (CertificadoWebServiceFederal lCertificadoX509 in listaOutroStore)
                    {
                        //filtra apenas certificados válidos
                        if (DateTime.Today >= lCertificadoX509.getValidadeInicial() && DateTime.Today <= lCertificadoX509.getValidadeFinal())
                        {
                            // Despite its name, the flag turns true at the first certificate that
                            // passes the date filter. Exactly one blank entry therefore goes
                            // first, and none is written when no certificate passes.
                            if (!lbTeveExpirados)
                            {
                                lvsRetorno[li_retorno] = "";
                                li_retorno++;
                                lbTeveExpirados = true;
                            }

                            lvsRetorno[li_retorno] = lCertificadoX509.getNomeAmigavel();
                            li_retorno++;
                        }
                    }
                }

                if (listaMyStore != null)
                {
                    foreach (CertificadoWebServiceFederal lCertificadoX509 in listaMyStore)
                    {
                        //filtra apenas certificados válidos
                        if (DateTime.Today >= lCertificadoX509.getValidadeInicial() && DateTime.Today <= lCertificadoX509.getValidadeFinal())
                        {
                            if (!lbTeveExpirados)
                            {
                                lvsRetorno[li_retorno] = "";
                                li_retorno++;
                                lbTeveExpirados = true;
                            }

                            lvsRetorno[li_retorno] = lCertificadoX509.getNomeAmigavel();
                            li_retorno++;
                        }
                    }
                }
            }
            catch (Exception e) {
                // Any exception in the block is reported to the user as a missing default store
                // and written to the log.
                MensagensUtils.exibeMensagemErro("Não foi encontrado o repositório padrão de certificados.");
                ControleLog.inserirLogException("Erro durante execução do método carregaCertificados(): " + e.Message);
            }

            // After a failure this is the length-0 array if the error came before allocation, or
            // the partly filled array otherwise.
            return lvsRetorno;
        }

        /// <summary> 
        /// evento disparado quando algum campo do DataGridView possui o valor diferente da lista.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only the combo "value is not valid" error, matched by its exact message text, is
            // handled here. Every other data error keeps the grid's default handling.
            if (e.Exception.Message == "DataGridViewComboBoxCell value is not valid.")
            {
                object lsCelulaValor = iDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // A bound value absent from the column's list, such as a certificate name no
                // longer installed or out of date, is added to the column's Items, and the
                // exception is suppressed.
                if (!((DataGridViewComboBoxColumn)iDataGridView.Columns[e.ColumnIndex]).Items.Contains(lsCelulaValor))
                {
                    ((DataGridViewComboBoxColumn)iDataGridView.Columns[e.ColumnIndex]).Items.Add(lsCelulaValor);
                    e.ThrowException = false;
                }
            }
        }

        /// <summary> 
        /// carrega todos os combobox que estão na grid.
        /// </summary>
        private void carregaComboBox()
        {
            // Fills the four combo columns, setting ValueMember and DisplayMember before each
            // DataSource.
            String[] lsCertificados = new String[0];

            lsCertificados = carregaCertificados();

            // The default comparer orders null before any string and "" before any non-empty name.
            // The blank entry therefore stays first after the nulls, which the loop below drops.
            if (lsCertificados.Length > 1)  Array.Sort(lsCertificados);

            DataTable listaDataTable = new DataTable();
            listaDataTable.Columns.Add("certificado_digital");
            for (int i = 0; i < lsCertificados.Length; i++) {
                // Null slots left by out-of-date certificates are skipped, so the list holds only
                // the blank entry and valid names.
                if (lsCertificados[i] != null) {
                    listaDataTable.Rows.Add(lsCertificados[i]);
                }
            }

            // The single column serves as both stored value and displayed text, so the cell stores
            // the friendly name itself.
            certificado_digital.ValueMember = "certificado_digital";
            certificado_digital.DisplayMember = "certificado_digital";

            certificado_digital.DataSource = listaDataTable;
            
            DataTable iDataTableTipoNota = new DataTable();
            // Typed as int, so items are the numbers 1 (Entradas) and 2 (Saídas) rather than
            // strings.
            iDataTableTipoNota.Columns.Add("tipo_nota", typeof(int));
            iDataTableTipoNota.Columns.Add("tipo_nota_descricao");
            iDataTableTipoNota.Rows.Add(1, "Entradas");
            iDataTableTipoNota.Rows.Add(2, "Saídas");

			tipo_nota.ValueMember = "tipo_nota";
			tipo_nota.DisplayMember = "tipo_nota_descricao";
			tipo_nota.DataSource = iDataTableTipoNota;

            DataTable iDataTableEnvioNotasBaixadas = new DataTable();
            iDataTableEnvioNotasBaixadas.Columns.Add("envio_notas_baixadas");
            iDataTableEnvioNotasBaixadas.Columns.Add("envio_notas_baixadas_descricao");
            // "E" sends downloaded notes straight to the office and "B" sends them to BOX-e.
            // habilitaCampos and iDataGridView_CellValueChanged depend on these two codes.
            iDataTableEnvioNotasBaixadas.Rows.Add("E", "Diretamente para o Escritório");
            iDataTableEnvioNotasBaixadas.Rows.Add("B", "Para o BOX-e");

            envio_notas_baixadas.ValueMember = "envio_notas_baixadas";
            envio_notas_baixadas.DisplayMember = "envio_notas_baixadas_descricao";
            envio_notas_baixadas.DataSource = iDataTableEnvioNotasBaixadas;

            DataTable iDataTableEmularA3 = new DataTable();
            // The value column is named after CELULA_EMULAR_A3, and the column stores "S" or "N".
            iDataTableEmularA3.Columns.Add(CELULA_EMULAR_A3);
            iDataTableEmularA3.Columns.Add("certificado_digital_a3_descricao");
            iDataTableEmularA3.Rows.Add("S", "Sim");
            iDataTableEmularA3.Rows.Add("N", "Não");

            certificado_digital_a3.ValueMember = CELULA_EMULAR_A3;
            certificado_digital_a3.DisplayMember = "certificado_digital_a3_descricao";
            certificado_digital_a3.DataSource = iDataTableEmularA3;

        }

        /// <summary> 
        /// Retorna os dados do certificado selecionado no combobox
        /// </summary>
        /// <param name="as_certificado"></param>
        /// <param name="as_emitido_para"></param>
        /// <param name="as_emitido_pora"></param>
        /// <param name="as_validade"></param>
        /// <returns></returns>
        private bool getDadosCertificado(String as_certificado, ref String as_emitido_para, ref String as_emitido_pora, ref String as_validade
            , ref bool ab_certificadoA3, ref String as_cnpj_do_certificado)
        {
            // Each call creates a controller and reloads the store lists it needs.
            CertificadoWebServiceFederal lCertificadoWebServiceFederal;
            ControleCertificadoWebServiceFederal lControle = new ControleCertificadoWebServiceFederal();
            lControle.carregaListaCertificados(1);
            // Searches store 1 by friendly name and falls back to store 2 only when nothing
            // matches there.
            lCertificadoWebServiceFederal = lControle.getCertificadoLista(1, as_certificado);

            if (lCertificadoWebServiceFederal == null) {
                lControle.carregaListaCertificados(2);
                lCertificadoWebServiceFederal = lControle.getCertificadoLista(2, as_certificado);
            }

            // On false, the ref arguments keep whatever the caller passed in.
            if (lCertificadoWebServiceFederal != null)
            {
                as_emitido_para = lCertificadoWebServiceFederal.getNome();
                as_emitido_pora = lCertificadoWebServiceFederal.getNomeFornecedor();
                // The validity period is rendered as start and end dates in dd/MM/yyyy joined by "
                // até ".
                as_validade = lCertificadoWebServiceFederal.getValidadeInicial().ToString("dd/MM/yyyy") + " até " + lCertificadoWebServiceFederal.getValidadeFinal().ToString("dd/MM/yyyy");
                as_cnpj_do_certificado = lCertificadoWebServiceFederal.getInscricaoEmpresa();
                ab_certificadoA3 = lCertificadoWebServiceFederal.isCertificadoA3();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// habilita e desabilita a leitura de campos de acordo com as regras necessárias.
        /// </summary>
        /// <param name="ab_habilita"></param>
        /// <param name="ao_campo"></param>
        private void habilitaCampoDataGridView(Boolean ab_habilita, DataGridViewCell ao_campo)
        {
            // ReadOnly is always the inverse of the flag, and the colors come from the UtilsCW
            // enabled or disabled styles.
            DataGridViewCellStyle styleObj = ab_habilita ? UtilsCW.getStyleHabilitado() : UtilsCW.getStyleDesabilitado();

            ao_campo.ReadOnly = !ab_habilita;
            ao_campo.Style.BackColor = styleObj.BackColor;
            ao_campo.Style.ForeColor = styleObj.ForeColor;
            ao_campo.Style.SelectionBackColor = styleObj.SelectionForeColor;
            ao_campo.Style.SelectionForeColor = styleObj.SelectionForeColor;
        }

        /// <summary>
        /// evento que acontece quando for formatar a célula
        /// </summary>
        private void onFormatarCelula(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // Columns 4 (cnpj) and 6 (inscricao_saida) pick a mask from the raw text length: 11
            // digits get the CPF mask and 14 the CNPJ mask. Parsing to a number and reformatting
            // restores leading zeros, so "01234567890" shows as "012.345.678-90" and
            // "12345678000100" as "12.345.678/0001-00". Any other length is shown unchanged.
            if (e.ColumnIndex == 4 || e.ColumnIndex == 6)
            {
                double ld_teste;
                double.TryParse(e.Value.ToString(), out ld_teste);

                if (Convert.ToString(e.Value).Length == 11)
                {
                    e.Value = ld_teste.ToString(@"000\.000\.000-00");
                }
                else if (Convert.ToString(e.Value).Length == 14)
                    e.Value = ld_teste.ToString(@"00\.000\.000\/0000\-00");
            }

            // Column 8 is the BOX-e start date, shown as month and year only.
            if (e.ColumnIndex == 8)
            {
                ShortFormDateFormat(e);
            }
        }

        private void ShortFormDateFormat(DataGridViewCellFormattingEventArgs e)
        {
            // A null value is left to the grid's default formatting.
            if (e.Value != null)
            {
                try
                {
                    // Parses with the current culture before reformatting.
                    DateTime theDate = DateTime.Parse(e.Value.ToString());
                    String strDate = theDate.ToString(@"MM\/yyyy");
                    e.Value = strDate;
                    e.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    // Text that is not a date is left as is, and the grid applies its own
                    // formatting.
                    e.FormattingApplied = false;
                }
            }
        }

        /// <summary> 
        /// controla a leitura/gravação do cellvalidating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            String lsColuna = iDataGridView.Columns[e.ColumnIndex].Name;
            String lsValor = "", lsCaracterconsultado = "";

            bool lbResetarValor = false;
            //cancelar validacao se nao estiver com a celula atual em modo de edicao
            //evita loop infinito caso a celula atual do dataGridView seja null
            if (iDataGridView.CurrentCell != null && iDataGridView.IsCurrentCellInEditMode)
            {
                if (e.FormattedValue.ToString() != iDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                {
                    switch (lsColuna)
                    {
                        case "enviar_notas_entrada_boxe_a_partir":
                            lsValor = e.FormattedValue.ToString();
                            DateTime ldt_envioNotaBox;
                            if (lsValor != iDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                            {
                                // Any text DateTime.TryParse accepts under the current culture
                                // passes. Otherwise an error is shown and the edit is cancelled.
                                if (!DateTime.TryParse(e.FormattedValue.ToString(), out ldt_envioNotaBox))
                                {
                                    MensagensUtils.exibeMensagemErro("Data inválida. Informe uma data no formato \"mm/aaaa\".");
                                    lbResetarValor = true;
                                }
                            }
                            break;
                        case "cnpj":
                            // The mask is stripped first, so the check digits are validated and
                            // the duplicate search is run on bare digits.
                            lsValor = UtilsCW.getInscricaoSemMascara(e.FormattedValue.ToString());
                            if (lsValor != iDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                            {
                                if (!UtilsCW.isCNPJValido(lsValor))
                                {
                                    MensagensUtils.exibeMensagemErro("CNPJ inválido.");
                                    lbResetarValor = true;
                                }
                                else
                                {
                                    // A CNPJ may repeat only across different note types. It can
                                    // appear once as Entradas and once as Saídas, but a second row
                                    // with the same CNPJ and tipo_nota is rejected.
                                    foreach (DataGridViewRow linha in iDataGridView.Rows)
                                    {
                                        if (linha == iDataGridView.Rows[e.RowIndex]) continue;
                                        // Other rows are compared by their formatted, masked text
                                        // stripped back to digits, so the mask never causes a
                                        // mismatch.
                                        if (UtilsCW.getInscricaoSemMascara(linha.Cells[lsColuna].FormattedValue.ToString()) == lsValor)
                                            if (int.Parse(linha.Cells["tipo_nota"].Value.ToString()) == int.Parse(iDataGridView.Rows[e.RowIndex].Cells["tipo_nota"].Value.ToString()))
                                            { 
                                                MensagensUtils.exibeMensagemErro("Este CNPJ já foi informado.");
                                                lbResetarValor = true;
                                                break;
                                            }
                                    }
                                }
                            }
                            break;
                        case "email_retorno":
                            lsValor = e.FormattedValue.ToString();
                            // The address needs at least one "@" and no character flagged by
                            // UtilsCW. Single quotes in the reported characters are shown as
                            // double quotes in the message.
                            if (lsValor.IndexOf("@") < 0)
                            {
                                MensagensUtils.exibeMensagemErro("E-mail de retorno inválido.");
                                lbResetarValor = true;
                            }
                            else
                            {
                                if (UtilsCW.possuiCaracteresInvalidos(lsValor, ref lsCaracterconsultado))
                                {
                                    MensagensUtils.exibeMensagemErro("Não é permitido informar e-mail com caractere(s) especial(is) " + lsCaracterconsultado.Replace("'", "\"") + ".");
                                    lbResetarValor = true;
                                }
                            }
                            break;
                    }
                }
            }

            // Cancelling keeps the cell in edit mode with the rejected text, so the user must
            // correct it before leaving.
            if (lbResetarValor) e.Cancel = true;
        }

        /// <summary> 
        /// Seta a variavel pública que houve alteração na grid
        /// </summary>
        private void houveAlteracaoGrid()
        {
            // Raises the event only when a handler is attached.
            if (houveAlteracao != null)
            {
                houveAlteracao(this, new EventArgs());
            }
        }

        /// <summary>
        /// evento preparar o control de edição
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can hand back the same editing control for later cells, so the handler is
            // removed first to keep it attached at most once, and only for the right columns.
            e.Control.KeyPress -= new KeyPressEventHandler(iDataGridView_KeyPress);

            // Only the two CNPJ/CPF columns and the date column get keystroke filtering, and only
            // when their editor is a TextBox.
            if (iDataGridView.CurrentCell.ColumnIndex == 4 || iDataGridView.CurrentCell.ColumnIndex == 6 || iDataGridView.CurrentCell.ColumnIndex == 8)
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(iDataGridView_KeyPress);
                }
            }            
        }

        /// <summary>
        /// evento key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In the date column, "/" is the only character let through besides digits and control
            // keys.
            if (iDataGridView.CurrentCell.ColumnIndex == 8 && e.KeyChar == '/') return;

            if(!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // Any printable non-digit is swallowed, so in columns 4 and 6 only digits can be
                // typed.
                e.Handled = true;
            }
            else
            {
                if (iDataGridView.CurrentCell.ColumnIndex == 4 || iDataGridView.CurrentCell.ColumnIndex == 6)
                {
                    //pega o texto da coluna selecionada
                    TextBox content = sender as TextBox;
                    //verifica o tamanho do texto, uma vez que e-cpf e e-cnpj possuem tamanho diferente, porem é permitido colocar os caracteres ponto e barra.
                    if (Regex.Replace(content.Text, "[^\\d]", "").Length == 14 && e.KeyChar != (char)Keys.Back)
                    {
                        //cancela a digitação
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// muda de celula imediatamente quando somente propriedade read-only for igual a verdadeiro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a read-only cell sends Tab, so focus jumps to the next cell. Column 9
            // (email_retorno) is exempt, so the locked e-mail cell can still hold focus.
            if (iDataGridView.CurrentRow.Cells[e.ColumnIndex].ReadOnly && iDataGridView.CurrentCell.ColumnIndex != 9)
            {
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
        }
        #endregion

        #region layout do controle

        /// <summary>
        /// cria e posiciona os componentes do controle.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecalhoColunas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCelulaPadrao = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecalhoLinhas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloColuna6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEmitidoPara = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEmitidoPor = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloValidade = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCnpj = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloInscricaoSaida = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEnviarNotasAPartir = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEmailRetorno = new System.Windows.Forms.DataGridViewCellStyle();
            iDataGridView = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dadosEFImportadorXMLBelmeLioClienteBindingSource = new System.Windows.Forms.BindingSource(components);
            dadosEFImportadorXMLBelmeLioBindingSource = new System.Windows.Forms.BindingSource(components);
            certificado_digital = new System.Windows.Forms.DataGridViewComboBoxColumn();
            emitido_para = new System.Windows.Forms.DataGridViewTextBoxColumn();
            emitido_por = new System.Windows.Forms.DataGridViewTextBoxColumn();
            validade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cnpj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tipo_nota = new System.Windows.Forms.DataGridViewComboBoxColumn();
            inscricao_saida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            envio_notas_baixadas = new System.Windows.Forms.DataGridViewComboBoxColumn();
            enviar_notas_entrada_boxe_a_partir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            email_retorno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            certificado_digital_a3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            sequencial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ultimo_nsu_enviado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cnpj_do_certificado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)iDataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dadosEFImportadorXMLBelmeLioClienteBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dadosEFImportadorXMLBelmeLioBindingSource).BeginInit();
            SuspendLayout();
            // 
            // iDataGridView
            // 
            iDataGridView.AllowUserToAddRows = false;
            iDataGridView.AllowUserToDeleteRows = false;
            iDataGridView.AllowUserToOrderColumns = true;
            iDataGridView.AllowUserToResizeRows = false;
            iDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            iDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            estiloCabecalhoColunas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloCabecalhoColunas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecalhoColunas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoColunas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalhoColunas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecalhoColunas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecalhoColunas.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            iDataGridView.ColumnHeadersDefaultCellStyle = estiloCabecalhoColunas;
            iDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                certificado_digital,
                emitido_para,
                emitido_por,
                validade,
                cnpj,
                tipo_nota,
                inscricao_saida,
                envio_notas_baixadas,
                enviar_notas_entrada_boxe_a_partir,
                email_retorno,
                certificado_digital_a3,
                sequencial,
                ultimo_nsu_enviado,
                cnpj_do_certificado});
            estiloCelulaPadrao.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCelulaPadrao.BackColor = System.Drawing.SystemColors.Window;
            estiloCelulaPadrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCelulaPadrao.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloCelulaPadrao.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCelulaPadrao.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCelulaPadrao.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            iDataGridView.DefaultCellStyle = estiloCelulaPadrao;
            iDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            iDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            iDataGridView.Location = new System.Drawing.Point(0, 0);
            iDataGridView.MultiSelect = false;
            iDataGridView.Name = "iDataGridView";
            iDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            estiloCabecalhoLinhas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoLinhas.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecalhoLinhas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoLinhas.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalhoLinhas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecalhoLinhas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecalhoLinhas.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            iDataGridView.RowHeadersDefaultCellStyle = estiloCabecalhoLinhas;
            iDataGridView.RowHeadersVisible = false;
            iDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            iDataGridView.Size = new System.Drawing.Size(664, 399);
            iDataGridView.TabIndex = 3;
            iDataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(iDataGridView_CellEnter);
            iDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(onFormatarCelula);
            iDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(iDataGridView_CellValidating);
            iDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(iDataGridView_CellValueChanged);
            iDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(iDataGridView_DataError);
            iDataGridView.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(iDataGridView_DefaultValuesNeeded);
            iDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(iDataGridView_EditingControlShowing);
            iDataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(iDataGridView_RowPrePaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "EMITIDO_PARA";
            estiloColuna1.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTextBoxColumn1.DefaultCellStyle = estiloColuna1;
            dataGridViewTextBoxColumn1.HeaderText = "Emitido para";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 180;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "EMITIDO_POR";
            estiloColuna2.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTextBoxColumn2.DefaultCellStyle = estiloColuna2;
            dataGridViewTextBoxColumn2.HeaderText = "Emitido por";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 180;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "VALIDADE";
            estiloColuna3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloColuna3.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTextBoxColumn3.DefaultCellStyle = estiloColuna3;
            dataGridViewTextBoxColumn3.HeaderText = "Validade";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 160;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "INSCRICAO_SAIDA";
            estiloColuna4.BackColor = System.Drawing.Color.Red;
            dataGridViewTextBoxColumn4.DefaultCellStyle = estiloColuna4;
            dataGridViewTextBoxColumn4.HeaderText = "CNPJ/CPF do Certificado";
            dataGridViewTextBoxColumn4.MaxInputLength = 14;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 150;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR";
            estiloColuna5.BackColor = System.Drawing.SystemColors.ButtonFace;
            estiloColuna5.Format = "MM/yyyy";
            estiloColuna5.NullValue = "01/01/2018";
            dataGridViewTextBoxColumn5.DefaultCellStyle = estiloColuna5;
            dataGridViewTextBoxColumn5.HeaderText = "A partir de";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "EMAIL_RETORNO";
            estiloColuna6.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTextBoxColumn6.DefaultCellStyle = estiloColuna6;
            dataGridViewTextBoxColumn6.HeaderText = "E-mail de retorno do BOX-e";
            dataGridViewTextBoxColumn6.MaxInputLength = 128;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Width = 200;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.DataPropertyName = "SEQUENCIAL";
            dataGridViewTextBoxColumn7.HeaderText = "colunaSequencial";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.DataPropertyName = "ULTIMO_NSU_ENVIADO";
            dataGridViewTextBoxColumn8.HeaderText = "colunaUltimoNSUEnviado";
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewTextBoxColumn9.DataPropertyName = "CERTIFICADO_DIGITAL_A3";
            dataGridViewTextBoxColumn9.HeaderText = "colunaCertificadoDigitalA3";
            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.DataPropertyName = "CNPJ_DO_CERTIFICADO";
            dataGridViewTextBoxColumn10.HeaderText = "CNPJ do certificado";
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.Visible = false;
            // 
            // dadosEFImportadorXMLBelmeLioClienteBindingSource
            // 
            dadosEFImportadorXMLBelmeLioClienteBindingSource.DataSource = typeof(ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente);
            // 
            // dadosEFImportadorXMLBelmeLioBindingSource
            // 
            dadosEFImportadorXMLBelmeLioBindingSource.DataSource = typeof(ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLio);
            // 
            // certificado_digital
            // 
            certificado_digital.DataPropertyName = "CERTIFICADO_DIGITAL";
            certificado_digital.HeaderText = "Certificado digital";
            certificado_digital.Name = "certificado_digital";
            certificado_digital.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            certificado_digital.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            certificado_digital.Width = 300;
            // 
            // emitido_para
            // 
            emitido_para.DataPropertyName = "EMITIDO_PARA";
            estiloEmitidoPara.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloEmitidoPara.BackColor = System.Drawing.SystemColors.ButtonFace;
            emitido_para.DefaultCellStyle = estiloEmitidoPara;
            emitido_para.HeaderText = "Emitido para";
            emitido_para.Name = "emitido_para";
            emitido_para.ReadOnly = true;
            emitido_para.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            emitido_para.Width = 180;
            // 
            // emitido_por
            // 
            emitido_por.DataPropertyName = "EMITIDO_POR";
            estiloEmitidoPor.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloEmitidoPor.BackColor = System.Drawing.SystemColors.ButtonFace;
            emitido_por.DefaultCellStyle = estiloEmitidoPor;
            emitido_por.HeaderText = "Emitido por";
            emitido_por.Name = "emitido_por";
            emitido_por.ReadOnly = true;
            emitido_por.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            emitido_por.Width = 180;
            // 
            // validade
            // 
            validade.DataPropertyName = "VALIDADE";
            estiloValidade.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloValidade.BackColor = System.Drawing.SystemColors.ButtonFace;
            validade.DefaultCellStyle = estiloValidade;
            validade.HeaderText = "Validade";
            validade.Name = "validade";
            validade.ReadOnly = true;
            validade.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            validade.Width = 160;
            // 
            // cnpj
            // 
            cnpj.DataPropertyName = "CNPJ";
            estiloCnpj.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCnpj.Format = "00\\.000\\.000\\/0000\\-00";
            estiloCnpj.NullValue = null;
            cnpj.DefaultCellStyle = estiloCnpj;
            cnpj.HeaderText = "CNPJ da Empresa";
            cnpj.MaxInputLength = 18;
            cnpj.Name = "cnpj";
            cnpj.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            cnpj.Width = 110;
            // 
            // tipo_nota
            // 
            tipo_nota.DataPropertyName = "TIPO_NOTA";
            tipo_nota.HeaderText = "Utilização";
            tipo_nota.Items.AddRange(new object[] {
                "1",
                "2"});
            tipo_nota.Name = "tipo_nota";
            tipo_nota.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // inscricao_saida
            // 
            inscricao_saida.DataPropertyName = "INSCRICAO_SAIDA";
            estiloInscricaoSaida.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloInscricaoSaida.BackColor = System.Drawing.SystemColors.ButtonFace;
            inscricao_saida.DefaultCellStyle = estiloInscricaoSaida;
            inscricao_saida.HeaderText = "CNPJ/CPF do Certificado";
            inscricao_saida.MaxInputLength = 18;
            inscricao_saida.Name = "inscricao_saida";
            inscricao_saida.ReadOnly = true;
            inscricao_saida.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            inscricao_saida.Width = 150;
            // 
            // envio_notas_baixadas
            // 
            envio_notas_baixadas.DataPropertyName = "ENVIO_NOTAS_BAIXADAS";
            envio_notas_baixadas.HeaderText = "Envio das notas baixadas";
            envio_notas_baixadas.Items.AddRange(new object[] {
                "E",
                "B"});
            envio_notas_baixadas.Name = "envio_notas_baixadas";
            envio_notas_baixadas.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            envio_notas_baixadas.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            envio_notas_baixadas.Width = 170;
            // 
            // enviar_notas_entrada_boxe_a_partir
            // 
            enviar_notas_entrada_boxe_a_partir.DataPropertyName = "ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR";
            estiloEnviarNotasAPartir.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloEnviarNotasAPartir.BackColor = System.Drawing.SystemColors.ButtonFace;
            estiloEnviarNotasAPartir.NullValue = null;
            enviar_notas_entrada_boxe_a_partir.DefaultCellStyle = estiloEnviarNotasAPartir;
            enviar_notas_entrada_boxe_a_partir.HeaderText = "A partir de";
            enviar_notas_entrada_boxe_a_partir.MaxInputLength = 7;
            enviar_notas_entrada_boxe_a_partir.Name = "enviar_notas_entrada_boxe_a_partir";
            enviar_notas_entrada_boxe_a_partir.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // email_retorno
            // 
            email_retorno.DataPropertyName = "EMAIL_RETORNO";
            estiloEmailRetorno.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloEmailRetorno.BackColor = System.Drawing.SystemColors.ButtonFace;
            estiloEmailRetorno.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            email_retorno.DefaultCellStyle = estiloEmailRetorno;
            email_retorno.HeaderText = "E-mail de retorno do BOX-e";
            email_retorno.MaxInputLength = 128;
            email_retorno.Name = "email_retorno";
            email_retorno.ReadOnly = true;
            email_retorno.Width = 200;
            // 
            // certificado_digital_a3
            // 
            certificado_digital_a3.DataPropertyName = "CERTIFICADO_DIGITAL_A3";
            certificado_digital_a3.HeaderText = "Emular A3";
            certificado_digital_a3.Name = CELULA_EMULAR_A3;
            certificado_digital_a3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            certificado_digital_a3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            certificado_digital_a3.Visible = false;
            // 
            // sequencial
            // 
            sequencial.DataPropertyName = "SEQUENCIAL";
            sequencial.HeaderText = "colunaSequencial";
            sequencial.Name = "sequencial";
            sequencial.Visible = false;
            // 
            // ultimo_nsu_enviado
            // 
            ultimo_nsu_enviado.DataPropertyName = "ULTIMO_NSU_ENVIADO";
            ultimo_nsu_enviado.HeaderText = "colunaUltimoNSUEnviado";
            ultimo_nsu_enviado.Name = "ultimo_nsu_enviado";
            ultimo_nsu_enviado.Visible = false;
            // 
            // cnpj_do_certificado
            // 
            cnpj_do_certificado.DataPropertyName = "CNPJ_DO_CERTIFICADO";
            cnpj_do_certificado.HeaderText = "CNPJ do certificado";
            cnpj_do_certificado.Name = "cnpj_do_certificado";
            cnpj_do_certificado.Visible = false;
            // 
            // DataGridCertificadoDigital
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(iDataGridView);
            Name = "DataGridCertificadoDigital";
            Size = new System.Drawing.Size(664, 399);
            ((System.ComponentModel.ISupportInitialize)iDataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)dadosEFImportadorXMLBelmeLioClienteBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)dadosEFImportadorXMLBelmeLioBindingSource).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}

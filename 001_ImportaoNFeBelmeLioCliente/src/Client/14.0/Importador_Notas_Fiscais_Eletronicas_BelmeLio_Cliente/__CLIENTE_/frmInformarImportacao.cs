/*
 * Dialog that, for one registered company, selects a competence month's records by categoria and
 * status and builds and runs update statements against them. The user first chooses an inscription
 * type, which enables and clears the identifier box; on leaving the box the identifier is checked
 * for that type and reformatted with its mask. Confirming runs validar, then montarSQL builds a
 * select plus a second statement from the same filters. montarSTATUS turns the two combo choices
 * into numeric ranges, and montaSqlMaster turns each matching row into an update fragment.
 * atulizarBanco runs both statements through the shared ControleBancoCW wrapper and writes a log
 * record.
 */
using Recursos;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ImportadorNFeBelmeLioCliente
{
    public class frmInformarImportacao : Form
    {
        /// <summary>
        /// Connection wrapper passed in by the caller; its iConexao runs raw SQL while the wrapper
        /// itself handles typed lookups, counts and the log insert.
        /// </summary>
        private ControleBancoCW val;
        private System.Windows.Forms.TextBox objIdentif;
        private System.Windows.Forms.ComboBox cboAmbiente;
        private System.Windows.Forms.DateTimePicker dtpCompetencia;
        private System.Windows.Forms.Button btnConfirmar;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAmbiente;
        private System.Windows.Forms.Label lblCompetencia;
        private System.Windows.Forms.Label lblIdentificador;
        private System.Windows.Forms.ComboBox cboStatusNFE;
        private System.Windows.Forms.Label lblCriterioArquivo;
        private System.Windows.Forms.ComboBox cboTipo;

        /// <summary>
        /// The wrapper is stored as given; a null one only fails later, when a handler first
        /// queries through it.
        /// </summary>
        public frmInformarImportacao(ControleBancoCW iConexao)
        {
            val = iConexao;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInformarImportacao));
            this.objIdentif = new System.Windows.Forms.TextBox();
            this.cboAmbiente = new System.Windows.Forms.ComboBox();
            this.dtpCompetencia = new System.Windows.Forms.DateTimePicker();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.lblAmbiente = new System.Windows.Forms.Label();
            this.lblCompetencia = new System.Windows.Forms.Label();
            this.lblIdentificador = new System.Windows.Forms.Label();
            this.cboStatusNFE = new System.Windows.Forms.ComboBox();
            this.lblCriterioArquivo = new System.Windows.Forms.Label();
            this.cboTipo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // objIdentif
            // 
            this.objIdentif.Enabled = false;
            this.objIdentif.Location = new System.Drawing.Point(172, 20);
            this.objIdentif.Name = Textos.nomeObjIdentif();
            this.objIdentif.Size = new System.Drawing.Size(140, 20);
            this.objIdentif.TabIndex = 2;
            this.objIdentif.TextChanged += new System.EventHandler(this.objIdentif_TextChanged);
            this.objIdentif.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.objIdentif_KeyPress);
            this.objIdentif.Validating += new System.ComponentModel.CancelEventHandler(this.objIdentif_Validating);
            // 
            // cboAmbiente
            // 
            this.cboAmbiente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmbiente.FormattingEnabled = true;
            this.cboAmbiente.Items.AddRange(new object[] {
            Textos.statusItem1(),
            Textos.statusItem2(),
            Textos.statusItem3(),
            Textos.statusItem4(),
            Textos.itemTodos()});
            this.cboAmbiente.Location = new System.Drawing.Point(82, 74);
            this.cboAmbiente.Name = Textos.nomeCboAmbiente();
            this.cboAmbiente.Size = new System.Drawing.Size(85, 21);
            this.cboAmbiente.TabIndex = 4;
            // 
            // dtpCompetencia
            // 
            this.dtpCompetencia.CustomFormat = Textos.formatoCompetencia();
            this.dtpCompetencia.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCompetencia.Location = new System.Drawing.Point(82, 101);
            this.dtpCompetencia.Name = Textos.nomeDtpCompetencia();
            this.dtpCompetencia.Size = new System.Drawing.Size(85, 20);
            this.dtpCompetencia.TabIndex = 5;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(12, 138);
            this.btnConfirmar.Name = Textos.nomeBtnConfirmar();
            this.btnConfirmar.Size = new System.Drawing.Size(300, 23);
            this.btnConfirmar.TabIndex = 6;
            this.btnConfirmar.Text = Textos.textoBtnConfirmar();
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // lblAmbiente
            // 
            this.lblAmbiente.AutoSize = true;
            this.lblAmbiente.Location = new System.Drawing.Point(34, 77);
            this.lblAmbiente.Name = Textos.nomeLblAmbiente();
            this.lblAmbiente.Size = new System.Drawing.Size(45, 13);
            this.lblAmbiente.TabIndex = 6;
            this.lblAmbiente.Text = Textos.textoLblAmbiente();
            this.lblAmbiente.Click += new System.EventHandler(this.lblAmbiente_Click);
            // 
            // lblCompetencia
            // 
            this.lblCompetencia.AutoSize = true;
            this.lblCompetencia.Location = new System.Drawing.Point(21, 104);
            this.lblCompetencia.Name = Textos.nomeLblCompetencia();
            this.lblCompetencia.Size = new System.Drawing.Size(58, 13);
            this.lblCompetencia.TabIndex = 7;
            this.lblCompetencia.Text = Textos.textoLblCompetencia();
            // 
            // lblIdentificador
            // 
            this.lblIdentificador.AutoSize = true;
            this.lblIdentificador.Location = new System.Drawing.Point(17, 50);
            this.lblIdentificador.Name = Textos.nomeLblIdentificador();
            this.lblIdentificador.Size = new System.Drawing.Size(62, 13);
            this.lblIdentificador.TabIndex = 10;
            this.lblIdentificador.Text = Textos.textoLblIdentificador();
            // 
            // cboStatusNFE
            // 
            this.cboStatusNFE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusNFE.FormattingEnabled = true;
            this.cboStatusNFE.Items.AddRange(new object[] {
            Textos.categoriaItem1(),
            Textos.categoriaItem2(),
            Textos.categoriaItem3(),
            Textos.itemTodos()});
            this.cboStatusNFE.Location = new System.Drawing.Point(82, 47);
            this.cboStatusNFE.Name = Textos.nomeCboStatusNFE();
            this.cboStatusNFE.Size = new System.Drawing.Size(85, 21);
            this.cboStatusNFE.TabIndex = 3;
            // 
            // lblCriterioArquivo
            // 
            this.lblCriterioArquivo.AutoSize = true;
            this.lblCriterioArquivo.Location = new System.Drawing.Point(24, 24);
            this.lblCriterioArquivo.Name = Textos.nomeLblCriterioArquivo();
            this.lblCriterioArquivo.Size = new System.Drawing.Size(53, 13);
            this.lblCriterioArquivo.TabIndex = 12;
            this.lblCriterioArquivo.Text = Textos.textoLblCriterioArquivo();
            // 
            // cboTipo
            // 
            this.cboTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipo.FormattingEnabled = true;
            this.cboTipo.Items.AddRange(new object[] {
            Textos.tipoInscricaoCNPJ(),
            Textos.tipoInscricaoCPF(),
            Textos.tipoInscricaoCEI(),
            Textos.tipoInscricaoCAEPF()});
            this.cboTipo.Location = new System.Drawing.Point(82, 20);
            this.cboTipo.Name = Textos.nomeCboTipo();
            this.cboTipo.Size = new System.Drawing.Size(85, 21);
            this.cboTipo.TabIndex = 1;
            this.cboTipo.SelectedIndexChanged += new System.EventHandler(this.cboTipo_SelectedIndexChanged);
            // 
            // frmInformarImportacao
            // 
            this.ClientSize = new System.Drawing.Size(323, 177);
            this.Controls.Add(this.lblCriterioArquivo);
            this.Controls.Add(this.cboTipo);
            this.Controls.Add(this.lblIdentificador);
            this.Controls.Add(this.cboStatusNFE);
            this.Controls.Add(this.lblCompetencia);
            this.Controls.Add(this.lblAmbiente);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.dtpCompetencia);
            this.Controls.Add(this.cboAmbiente);
            this.Controls.Add(this.objIdentif);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Textos.chaveIcone())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Textos.nomeFormulario();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Textos.tituloFormulario();
            this.Load += new System.EventHandler(this.frmInformarImportacao_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region "  Programa  "

        #region "  Carregar ao inicializar  "

        private void objIdentif_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when focus leaves the identifier. The type comes from cboTipo's index via UtilsCW,
        /// and the unmasked digits go to the validator for types 1, 2, 3 and 6. An empty box, or a
        /// type with no case, passes; a valid value is rewritten with its mask, and an invalid one
        /// shows an error naming the type.
        /// </summary>
        private void objIdentif_Validating(object sender, CancelEventArgs e)
        {
            int tipoInscricao = UtilsCW.getTipoInscricaoFromIndex(cboTipo.SelectedIndex);
            bool tRetorno = true;
            string tipoInscrDesc = Textos.textoPadrao();

            if(!string.IsNullOrWhiteSpace(objIdentif.Text))
            {
                switch (tipoInscricao)
                {

                    case 1: tRetorno = UtilsCW.isCNPJValido( UtilsCW.getInscricaoSemMascara(objIdentif.Text) ); tipoInscrDesc = Textos.tipoInscricaoCNPJ(); break;
                    case 2: tRetorno = UtilsCW.isCPFValido(UtilsCW.getInscricaoSemMascara(objIdentif.Text)); tipoInscrDesc = Textos.tipoInscricaoCPF(); break;
                    case 3: tRetorno = UtilsCW.isCEIValido(UtilsCW.getInscricaoSemMascara(objIdentif.Text)); tipoInscrDesc = Textos.tipoInscricaoCEI(); break;
                    case 6: tRetorno = UtilsCW.isCAEPFValido(UtilsCW.getInscricaoSemMascara(objIdentif.Text)); tipoInscrDesc = Textos.tipoInscricaoCAEPF(); break;

                }

                //Formatar a inscrição
                if (tRetorno)
                {
                    objIdentif.Text = UtilsCW.getInscricaoComMascara(objIdentif.Text, tipoInscricao);
                }
                else
                {
                    Mensagem.exibirErro(tipoInscrDesc + Textos.mensagemInscricaoInvalida());
                }


            }

            if (!tRetorno)
            {
                // Cancelling keeps focus in the box, so the user cannot leave it until the
                // identifier is valid or cleared.
                e.Cancel = true;
            }

        }

        private void lblAmbiente_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region "  Acicionais  "

        private void frmInformarImportacao_Load(object sender, EventArgs e)
        {

        }

        #region "  Desabilitar Navegação  "

        /// <summary>
        /// Key filtering is delegated to UtilsCW with the current text and type, so the allowed
        /// keys follow the type chosen in cboTipo.
        /// </summary>
        private void objIdentif_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tipoInscricao = UtilsCW.getTipoInscricaoFromIndex(cboTipo.SelectedIndex);
           UtilsCW.tratarKeyPressInscricao(e, objIdentif.Text, tipoInscricao);
        }

        #endregion

        #endregion

        #region "  Btns e ComboBox  "

        /// <summary>
        /// Any type change clears the identifier and focuses it, because the mask and validation
        /// rule depend on the type; this is also the only place the box gets enabled.
        /// </summary>
        private void cboTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.objIdentif.Enabled = true;
            this.objIdentif.Text = Textos.textoPadrao();
            this.objIdentif.Focus();
        }
            
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The four range bounds start at 0 and are filled by montarSTATUS; tIndex counts
            // fragments actually added, so only the first one goes in without a separator.
            int tInFrom = 0;
            int tInTo = 0;
            int tInStatusFrom = 0;
            int tInStatusTo = 0;
            int tIndex = 0;
            string tMaster = Textos.sqlUpdateInicio();
            // tMasterIns receives the second statement from montarSQL through its ref parameter,
            // so montarSQL must run before atulizarBanco uses it.
            string tMasterIns = Textos.textoPadrao();
            if (validar())
            {
                // The same table also feeds montaSqlMaster's per-status, per-categoria lookups, so
                // the updates cover only rows returned by this select.
                using (DataTable dtb = this.val.iConexao.getDadosSelect(montarSQL(ref tMasterIns), Textos.nomeTabelaSelect()))
                {
                    //Verificar se trouxe dados
                    if (dtb == null || dtb.Rows.Count == 0)
                    {
                        MessageBox.Show(Textos.mensagemSemDados(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // More than 100 rows asks for confirmation; declining returns before any
                        // statement runs.
                        if (dtb.Rows.Count > 100)
                        {
                            if (!Mensagem.showMessage(Textos.mensagemQuantidadeInicio() + Convert.ToString(dtb.Rows.Count) + Textos.mensagemQuantidadeFim(), Textos.tituloAviso(), MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }
                        montarSTATUS(ref tInStatusFrom, ref tInStatusTo , ref tInFrom , ref tInTo );
                        // Outer loop over status numbers, inner loop over categoria numbers, and
                        // categoria 3 is always skipped. Example: cboAmbiente index 4 with
                        // cboStatusNFE index 3 gives status 1..4 and categoria 1, 2, 4, so at most
                        // 12 fragments. Pairs with no row return textoPadrao and are left out.
                        for (int i = tInStatusFrom; i <= tInStatusTo; i++)
                        {
                            for (int k = tInFrom; k <= tInTo; k++)
                            {
                                if(k != 3)
                                {
                                   // tIndex + 1 is the position this fragment would take;
                                   // montaSqlMaster uses it to decide whether to prefix the
                                   // separator.
                                   string tFragmento = montaSqlMaster(dtb, i, k , tIndex + 1);
                                   if (tFragmento != Textos.textoPadrao())
                                   {
                                       tIndex = tIndex + 1;
                                       tMaster =  tMaster + tFragmento;
                                   }
                                }
                            }
                        }
                        if (atulizarBanco(tMaster, tMasterIns))
                        {
                            // The count shown is the number of selected rows, not the number of
                            // fragments built.
                            MessageBox.Show(Textos.mensagemSucessoInicio() + Convert.ToString(dtb.Rows.Count) + Textos.mensagemSucessoFim(), Textos.tituloSucesso(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            limpar();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every input except the date; setting cboTipo to -1 raises SelectedIndexChanged
        /// when it had a selection, which re-enables and focuses the identifier box.
        /// </summary>
        private void limpar()
        {
            this.objIdentif.Text = Textos.textoPadrao();
            this.cboAmbiente.SelectedIndex = -1;
            this.cboStatusNFE.SelectedIndex = -1;
            this.cboTipo.SelectedIndex = -1;
        }

        private string montaSqlMaster(DataTable dtb, int iStatus , int iCategoria , int iContador)
        {
            decimal idDados;
            idDados = 0;
            string str = Textos.textoPadrao();
            // Finds rows of the given categoria and status in the already loaded table and uses
            // only the first match's id; the cast requires the id column to hold decimal values,
            // otherwise unboxing throws.
            DataRow[] dtrow = dtb.Select(Textos.filtroCategoria() + Convert.ToString(iCategoria) + Textos.filtroStatus() + Convert.ToString(iStatus));
            if (dtrow.Count() > 0)
            {
                idDados = (decimal)dtrow[0][Textos.colunaId()];
            }
            else
            {
                // No matching row returns the empty marker, so the caller skips this pair.
                return str;
            }
            // Status 1 and 2 pick a different statement for categoria 1 than for the others, and
            // status 3 has a single form. Status 4 depends on estrutSelAmbiente, and in its false
            // branch filters by the competence date instead of the row id.
            switch (iStatus)
            {
                case 1:
                        if(iCategoria == 1)
                        {
                             str = Textos.sqlStatus1Categoria1() + Convert.ToString(idDados);
                        }
                        else
                        {
                             str = Textos.sqlStatus1Outras() + Convert.ToString(idDados);
                        }
                        break;
                case 2:
                    if (iCategoria == 1)
                    {
                        str = Textos.sqlStatus2Categoria1() + Convert.ToString(idDados);
                    }
                    else
                    {
                        str = Textos.sqlStatus2Outras() + Convert.ToString(idDados);
                    }
                    break;
                case 3:
                    str = Textos.sqlStatus3() + Convert.ToString(idDados);
                    break;
                case 4:
                    if (estrutSelAmbiente())
                    {
                        str = Textos.sqlStatus4Contador() + Convert.ToString(idDados);
                    }
                    else
                    {
                        str = Textos.sqlStatus4Competencia() + this.dtpCompetencia.Value.ToString(Textos.formatoDataSql()) + Textos.fimFiltro();
                    }
                    break;
            }

            // Every fragment after the first gets the separator in front, matching the tIndex
            // count in btnConfirmar_Click.
            if (iContador > 1)
            {
                str = Textos.separadorSql() +   str;
            }

            return str;
        }

        private Boolean estrutSelAmbiente()
        {
            // Looks up the company by inscription and returns true only when a record is found,
            // its UF equals Textos.ufEmpresaPadrao() and codigoContador holds a nonzero value; it
            // queries again on every call, once per status 4 fragment.
            ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente odOBJ = this.val.getDadosEFImportadorXMLBelmeLioCliente(Textos.sqlSelectEmpresa() + inscricaoSql() + Textos.fimFiltro());

            if (odOBJ != null)
            {
                if (odOBJ.ufEmpresa == Textos.ufEmpresaPadrao())
                {
                    if (odOBJ.codigoContador.HasValue)
                    {
                        return odOBJ.codigoContador.Value != 0L;
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Maps combo positions to inclusive ranges: cboAmbiente 0 to 3 give a single status 1 to
        /// 4, and index 4 gives 1..4. cboStatusNFE 0, 1 and 2 give categoria 1, 2 and 4, and index
        /// 3 gives 1..4. Any other index leaves the ref values unchanged.
        /// </summary>
        private void montarSTATUS(ref int tInStatusFrom, ref int tInStatusTo, ref int tInFrom, ref int tInTo)
        {
            switch (this.cboAmbiente.SelectedIndex)
            {
                case 0: 
                    tInStatusFrom = 1;
                    tInStatusTo = 1;
                    break;
                case 1:
                    tInStatusFrom = 2;
                    tInStatusTo = 2;
                    break;
                case 2:
                    tInStatusFrom = 3;
                    tInStatusTo = 3;
                    break;
                case 3:
                    tInStatusFrom = 4;
                    tInStatusTo = 4;
                    break;
                case 4:
                    tInStatusFrom = 1;
                    tInStatusTo = 4;
                    break;
            }

            switch (this.cboStatusNFE.SelectedIndex)
            {
                case 0:
                    tInFrom = 1;
                    tInTo = 1;
                    break;
                case 1:
                    tInFrom = 2;
                    tInTo = 2;
                    break;
                case 2:
                    tInFrom = 4;
                    tInTo = 4;
                    break;
                case 3:
                    tInFrom = 1;
                    tInTo = 4;
                    break;
            }

        }


        private bool atulizarBanco(string strUpdateWhere, string strUpdate)
        {
            bool tFlag = false;

            // The company inscription filter is appended to the first statement only; the second
            // already carries the montarSQL filters.
            strUpdateWhere = strUpdateWhere + Textos.sqlFiltroEmpresaUpdate() + inscricaoSql() + Textos.fimFiltro();
            try
            {
                tFlag = this.val.iConexao.executaSQL(strUpdateWhere);

                // The second statement runs only if the first reports success.
                if (tFlag)
                {
                    tFlag = this.val.iConexao.executaSQL(strUpdate);
                }
                //Gravar LOG de atualização.
                DadosEFAtendimentoNFECatalogoLog novolog = new DadosEFAtendimentoNFECatalogoLog();

                // The log is written whether or not the statements succeeded, and holds today's
                // date, the log separator and each statement as bytes. An exception anywhere in
                // this block skips the log, shows the message and returns false.
                novolog.catalogo = 1926;
                novolog.xmlEnvio = Criptografia.CriptografiaAES.stringToBytes(Convert.ToString(DateTime.Today) + Textos.separadorLog() + strUpdateWhere);
                novolog.xmlRetorno = Criptografia.CriptografiaAES.stringToBytes(Convert.ToString(DateTime.Today) + Textos.separadorLog() + strUpdate);

                this.val.salvarDadosEFAtendimentoNFECatalogoLog(novolog);
            }
            catch (Exception e)
            {
                Mensagem.exibirErro(Textos.mensagemErroAtualizacao() + e.Message);
                tFlag = false;
            }

            return tFlag;
        }

        private bool validar()
        {
            // Checks run in order and each is gated on the previous one passing, so only the first
            // problem is reported and its control focused.
            bool getValidar = true;
            if (string.IsNullOrWhiteSpace(this.cboTipo.Text))
            {
                MessageBox.Show(Textos.mensagemTipoNaoInformado(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cboTipo.Focus();
                getValidar = false;
            }


            if (getValidar == true && string.IsNullOrWhiteSpace(this.objIdentif.Text) & objIdentif.Enabled)
            {
                MessageBox.Show(Textos.mensagemIdentificadorNaoInformado(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                objIdentif.Focus();
                getValidar = false;
            }

            // The company must already be registered: a count of zero or less for this inscription
            // blocks confirmation.
            if (getValidar == true && this.val.getCount(Textos.sqlContarEmpresa() + inscricaoSql() + Textos.fimFiltro()) <= 0)
            {
                MessageBox.Show(Textos.mensagemEmpresaNaoCadastrada(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                objIdentif.Focus();
                getValidar = false;
            }

            if (getValidar == true && string.IsNullOrWhiteSpace(this.cboAmbiente.Text))
            {
                MessageBox.Show(Textos.mensagemAmbienteNaoInformado(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cboAmbiente.Focus();
                getValidar = false;
            }

            if (getValidar == true && string.IsNullOrWhiteSpace(this.cboStatusNFE.Text))
            {
                MessageBox.Show(Textos.mensagemStatusNaoInformado(), Textos.tituloAviso(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cboStatusNFE.Focus();
                getValidar = false;
            }

            return getValidar;
        }


        /// <summary>
        /// Builds the select from the inscription, categoria, status and competence filters plus
        /// ordering. Through strUpdate it also returns a second statement with the same filters but
        /// no ordering. The catch-all entries (cboStatusNFE index 3, cboAmbiente index 4) add no
        /// filter.
        /// </summary>
        private string montarSQL(ref string strUpdate)
        {
            string WSQL = Textos.sqlSelectInicio();
            string scpfcnpj = inscricaoSql();
            string str1 = Textos.sqlFiltroInscricao() + scpfcnpj + Textos.fimFiltroTexto();
            string statusnfe = Textos.textoPadrao();
            string ambiente = Textos.textoPadrao();
            // Competence is formatted with formatoCompetenciaSql here, while montaSqlMaster
            // formats the same date with formatoDataSql.
            string competencia = Textos.sqlFiltroCompetencia() + this.dtpCompetencia.Value.ToString(Textos.formatoCompetenciaSql()) + Textos.fimFiltroTexto();

            if (this.cboStatusNFE.SelectedIndex == 0)
            {
                statusnfe = Textos.sqlFiltroCategoria1();
            }
            else if (this.cboStatusNFE.SelectedIndex == 1)
            {
                statusnfe = Textos.sqlFiltroCategoria2();
            }
            else if(this.cboStatusNFE.SelectedIndex == 2)
            {
                statusnfe = Textos.sqlFiltroCategoria3();
            }

            if (this.cboAmbiente.SelectedIndex == 0)
            {
                ambiente = Textos.sqlFiltroStatus1();
            }
            else if (this.cboAmbiente.SelectedIndex == 1)
            {
                ambiente = Textos.sqlFiltroStatus2();
            }
            else if (this.cboAmbiente.SelectedIndex == 2)
            {
                ambiente = Textos.sqlFiltroStatus3();
            }
            else if (this.cboAmbiente.SelectedIndex == 3)
            {
                ambiente = Textos.sqlFiltroStatus4();
            }

            WSQL = WSQL + str1 + statusnfe + ambiente + competencia + Textos.sqlOrdenacao();

            strUpdate = Textos.sqlUpdateCabecalho() + str1 + statusnfe + ambiente  + competencia;

            return WSQL;
        }

        private string inscricaoSql()
        {
            string inscricao = UtilsCW.getInscricaoSemMascara(this.objIdentif.Text);
            // Removes the mask and doubles each single quote so the value can sit inside a quoted
            // SQL literal; a null from UtilsCW is returned as null.
            return inscricao == null ? inscricao : inscricao.Replace("'", "''");
        }

        #endregion

        #region "  Inscrição IE Bug  "

        private void Label1_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion

        /// <summary>
        /// InitializeComponent does not create components, so it stays null here and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

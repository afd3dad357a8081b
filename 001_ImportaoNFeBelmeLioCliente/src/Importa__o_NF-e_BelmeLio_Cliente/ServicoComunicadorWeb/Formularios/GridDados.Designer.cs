using ServicoComunicadorWeb;
using ServicoComunicadorWeb.Formularios;

namespace ServicoComunicadorWeb
{
    partial class GridDados
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvCodigoCliente = new System.Windows.Forms.DataGridView();
            this.COLUNA_FILIAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_CERT_DIGITAL_A3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_INSCRICAO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_NUMERO_CERT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_DATA_VALIDADE_CERT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_DATA_ULTIMA_IMPORTACAO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_CODIGO_CLIENTE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_ATIVO_IMPORTADOR_XML = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_ATIVO_MONITORADOR_XML = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_NSU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DadosEFImportadorXMLBelmeLioClienteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvDataGridViewImportadorPF = new System.Windows.Forms.BindingSource(this.components);
            this.dgvComboboxCertificado = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.COLUNA_INSCRICAO_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_FILIAL_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_VALIDADE_CERT_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_INSCRICAO_FORMATADA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvComboLogarSefaz = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.COLUNA_NUMERO_SERIE_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvComboboxAN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.COLUNA_DATA_VALIDADE_CERTIFICADO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_NUMERO_CERT_A3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvComboboxAtivoFormWS = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.COLUNA_CODIGO_CLIENTE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLUNA_NUMERO_CERT_NFEWS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCodigoCliente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DadosEFImportadorXMLBelmeLioClienteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataGridViewImportadorPF)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCodigoCliente
            // 
            this.dgvCodigoCliente.AllowUserToAddRows = false;
            this.dgvCodigoCliente.AllowUserToDeleteRows = false;
            this.dgvCodigoCliente.AllowUserToOrderColumns = true;
            this.dgvCodigoCliente.AllowUserToResizeRows = false;
            this.dgvCodigoCliente.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCodigoCliente.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCodigoCliente.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCodigoCliente.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvComboboxCertificado,
            this.COLUNA_INSCRICAO_NFEWS,
            this.COLUNA_FILIAL_NFEWS,
            this.COLUNA_VALIDADE_CERT_NFEWS,
            this.COLUNA_INSCRICAO_FORMATADA,
            this.dgvComboLogarSefaz,
            this.COLUNA_NUMERO_SERIE_NFEWS,
            this.dgvComboboxAN,
            this.COLUNA_DATA_VALIDADE_CERTIFICADO,
            this.COLUNA_NUMERO_CERT_A3,
            this.dgvComboboxAtivoFormWS,
            this.COLUNA_CODIGO_CLIENTE_ID,
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS,
            this.COLUNA_NUMERO_CERT_NFEWS});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCodigoCliente.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCodigoCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCodigoCliente.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCodigoCliente.Location = new System.Drawing.Point(0, 0);
            this.dgvCodigoCliente.MultiSelect = false;
            this.dgvCodigoCliente.Name = "dgvCodigoCliente";
            this.dgvCodigoCliente.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCodigoCliente.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvCodigoCliente.RowHeadersVisible = false;
            this.dgvCodigoCliente.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCodigoCliente.Size = new System.Drawing.Size(664, 399);
            this.dgvCodigoCliente.TabIndex = 3;
            this.dgvCodigoCliente.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCodigoCliente_CellEnter);
            this.dgvCodigoCliente.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCodigoCliente_CellFormatting);
            this.dgvCodigoCliente.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCodigoCliente_CellValidating);
            this.dgvCodigoCliente.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCodigoCliente_CellValueChanged);
            this.dgvCodigoCliente.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCodigoCliente_DataError);
            this.dgvCodigoCliente.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvCodigoCliente_DefaultValuesNeeded);
            this.dgvCodigoCliente.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCodigoCliente_EditingControlShowing);
            this.dgvCodigoCliente.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvCodigoCliente_RowPrePaint);
            // 
            // COLUNA_FILIAL
            // 
            this.COLUNA_FILIAL.DataPropertyName = "NomeFilial";
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_FILIAL.DefaultCellStyle = dataGridViewCellStyle8;
            this.COLUNA_FILIAL.HeaderText = "Filial";
            this.COLUNA_FILIAL.Name = "COLUNA_FILIAL";
            this.COLUNA_FILIAL.ReadOnly = true;
            this.COLUNA_FILIAL.Width = 180;
            // 
            // COLUNA_CERT_DIGITAL_A3
            // 
            this.COLUNA_CERT_DIGITAL_A3.DataPropertyName = "A3_NsuExternoNFe";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_CERT_DIGITAL_A3.DefaultCellStyle = dataGridViewCellStyle1;
            this.COLUNA_CERT_DIGITAL_A3.HeaderText = "Cert. Digital A3";
            this.COLUNA_CERT_DIGITAL_A3.Name = "COLUNA_CERT_DIGITAL_A3";
            this.COLUNA_CERT_DIGITAL_A3.ReadOnly = true;
            this.COLUNA_CERT_DIGITAL_A3.Width = 180;
            // 
            // COLUNA_INSCRICAO
            // 
            this.COLUNA_INSCRICAO.DataPropertyName = "CNPJ";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_INSCRICAO.DefaultCellStyle = dataGridViewCellStyle2;
            this.COLUNA_INSCRICAO.HeaderText = "CNPJ";
            this.COLUNA_INSCRICAO.Name = "COLUNA_INSCRICAO";
            this.COLUNA_INSCRICAO.ReadOnly = true;
            this.COLUNA_INSCRICAO.Width = 160;
            // 
            // COLUNA_NUMERO_CERT
            // 
            this.COLUNA_NUMERO_CERT.DataPropertyName = "NumeroSerie";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Red;
            this.COLUNA_NUMERO_CERT.DefaultCellStyle = dataGridViewCellStyle3;
            this.COLUNA_NUMERO_CERT.HeaderText = "Número do Certificado";
            this.COLUNA_NUMERO_CERT.MaxInputLength = 14;
            this.COLUNA_NUMERO_CERT.Name = "COLUNA_NUMERO_CERT";
            this.COLUNA_NUMERO_CERT.ReadOnly = true;
            this.COLUNA_NUMERO_CERT.Width = 150;
            // 
            // COLUNA_DATA_VALIDADE_CERT
            // 
            this.COLUNA_DATA_VALIDADE_CERT.DataPropertyName = "DataValidade";
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = "";
            this.COLUNA_DATA_VALIDADE_CERT.DefaultCellStyle = dataGridViewCellStyle4;
            this.COLUNA_DATA_VALIDADE_CERT.HeaderText = "Validade do Certificado";
            this.COLUNA_DATA_VALIDADE_CERT.Name = "COLUNA_DATA_VALIDADE_CERT";
            // 
            // COLUNA_DATA_ULTIMA_IMPORTACAO
            // 
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.DataPropertyName = "DataUltimaImportacao";
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.DefaultCellStyle = dataGridViewCellStyle9;
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.HeaderText = "Data Última Importação";
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.MaxInputLength = 128;
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.Name = "COLUNA_DATA_ULTIMA_IMPORTACAO";
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.ReadOnly = true;
            this.COLUNA_DATA_ULTIMA_IMPORTACAO.Width = 200;
            // 
            // COLUNA_CODIGO_CLIENTE
            // 
            this.COLUNA_CODIGO_CLIENTE.DataPropertyName = "CodigoCliente";
            this.COLUNA_CODIGO_CLIENTE.HeaderText = "Cliente";
            this.COLUNA_CODIGO_CLIENTE.Name = "COLUNA_CODIGO_CLIENTE";
            this.COLUNA_CODIGO_CLIENTE.Visible = false;
            // 
            // COLUNA_ATIVO_IMPORTADOR_XML
            // 
            this.COLUNA_ATIVO_IMPORTADOR_XML.DataPropertyName = "AtivoImportadorXml";
            this.COLUNA_ATIVO_IMPORTADOR_XML.HeaderText = "Ativo Importador Xml ";
            this.COLUNA_ATIVO_IMPORTADOR_XML.Name = "COLUNA_ATIVO_IMPORTADOR_XML";
            this.COLUNA_ATIVO_IMPORTADOR_XML.Visible = false;
            // 
            // COLUNA_ATIVO_MONITORADOR_XML
            // 
            this.COLUNA_ATIVO_MONITORADOR_XML.DataPropertyName = "AtivoMonitoradorXml";
            this.COLUNA_ATIVO_MONITORADOR_XML.HeaderText = "Ativo Monitorador Xml ";
            this.COLUNA_ATIVO_MONITORADOR_XML.Name = "COLUNA_ATIVO_MONITORADOR_XML";
            this.COLUNA_ATIVO_MONITORADOR_XML.Visible = false;
            // 
            // COLUNA_NSU
            // 
            this.COLUNA_NSU.DataPropertyName = "A3_NsuMonitor";
            this.COLUNA_NSU.HeaderText = "A3_NsuMonitor";
            this.COLUNA_NSU.Name = "COLUNA_NSU";
            this.COLUNA_NSU.Visible = false;
            // 
            // DadosEFImportadorXMLBelmeLioClienteBindingSource
            // 
            this.DadosEFImportadorXMLBelmeLioClienteBindingSource.DataSource = typeof(ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLioCliente);
            // 
            // dgvDataGridViewImportadorPF
            // 
            this.dgvDataGridViewImportadorPF.DataSource = typeof(ServicoComunicadorWeb.BancoCW.DadosEFImportadorXMLBelmeLio);
            // 
            // dgvComboboxCertificado
            // 
            this.dgvComboboxCertificado.DataPropertyName = "Certificado";
            this.dgvComboboxCertificado.HeaderText = "Certificado Digital";
            this.dgvComboboxCertificado.Name = "COLUNA_CERTIFICADO";
            this.dgvComboboxCertificado.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvComboboxCertificado.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvComboboxCertificado.Width = 300;
            // 
            // COLUNA_INSCRICAO_NFEWS
            // 
            this.COLUNA_INSCRICAO_NFEWS.DataPropertyName = "NomeFilial";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_INSCRICAO_NFEWS.DefaultCellStyle = dataGridViewCellStyle10;
            this.COLUNA_INSCRICAO_NFEWS.HeaderText = "Filial";
            this.COLUNA_INSCRICAO_NFEWS.Name = "COLUNA_INSCRICAO_NFEWS";
            this.COLUNA_INSCRICAO_NFEWS.ReadOnly = true;
            this.COLUNA_INSCRICAO_NFEWS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_INSCRICAO_NFEWS.Width = 180;
            // 
            // COLUNA_FILIAL_NFEWS
            // 
            this.COLUNA_FILIAL_NFEWS.DataPropertyName = "A3_NsuExternoNFe";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_FILIAL_NFEWS.DefaultCellStyle = dataGridViewCellStyle11;
            this.COLUNA_FILIAL_NFEWS.HeaderText = "Cert. Digital A3";
            this.COLUNA_FILIAL_NFEWS.Name = "COLUNA_FILIAL_NFEWS";
            this.COLUNA_FILIAL_NFEWS.ReadOnly = true;
            this.COLUNA_FILIAL_NFEWS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_FILIAL_NFEWS.Width = 180;
            // 
            // COLUNA_VALIDADE_CERT_NFEWS
            // 
            this.COLUNA_VALIDADE_CERT_NFEWS.DataPropertyName = "CNPJ";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_VALIDADE_CERT_NFEWS.DefaultCellStyle = dataGridViewCellStyle12;
            this.COLUNA_VALIDADE_CERT_NFEWS.HeaderText = "CNPJ";
            this.COLUNA_VALIDADE_CERT_NFEWS.Name = "COLUNA_VALIDADE_CERT_NFEWS";
            this.COLUNA_VALIDADE_CERT_NFEWS.ReadOnly = true;
            this.COLUNA_VALIDADE_CERT_NFEWS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_VALIDADE_CERT_NFEWS.Width = 160;
            // 
            // COLUNA_INSCRICAO_FORMATADA
            // 
            this.COLUNA_INSCRICAO_FORMATADA.DataPropertyName = "Inscricao";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.NullValue = null;
            this.COLUNA_INSCRICAO_FORMATADA.DefaultCellStyle = dataGridViewCellStyle13;
            this.COLUNA_INSCRICAO_FORMATADA.HeaderText = "Inscrição";
            this.COLUNA_INSCRICAO_FORMATADA.MaxInputLength = 18;
            this.COLUNA_INSCRICAO_FORMATADA.Name = "COLUNA_INSCRICAO_FORMATADA";
            this.COLUNA_INSCRICAO_FORMATADA.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_INSCRICAO_FORMATADA.Width = 140;
            // 
            // dgvComboLogarSefaz
            // 
            this.dgvComboLogarSefaz.DataPropertyName = "LoginDigitalEmpresa";
            this.dgvComboLogarSefaz.HeaderText = "Se Conectar COm";
            this.dgvComboLogarSefaz.Items.AddRange(new object[] {
            "Ambiente Nacional",
            "Ambiente Estadual"});
            this.dgvComboLogarSefaz.Name = "COLUNA_LOGAR_SEFAZ";
            this.dgvComboLogarSefaz.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // COLUNA_NUMERO_SERIE_NFEWS
            // 
            this.COLUNA_NUMERO_SERIE_NFEWS.DataPropertyName = "NumeroSerie";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.COLUNA_NUMERO_SERIE_NFEWS.DefaultCellStyle = dataGridViewCellStyle14;
            this.COLUNA_NUMERO_SERIE_NFEWS.HeaderText = "Número do Certificado";
            this.COLUNA_NUMERO_SERIE_NFEWS.MaxInputLength = 18;
            this.COLUNA_NUMERO_SERIE_NFEWS.Name = "COLUNA_NUMERO_SERIE_NFEWS";
            this.COLUNA_NUMERO_SERIE_NFEWS.ReadOnly = true;
            this.COLUNA_NUMERO_SERIE_NFEWS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_NUMERO_SERIE_NFEWS.Width = 150;
            // 
            // dgvComboboxAN
            // 
            this.dgvComboboxAN.DataPropertyName = "A3_A1";
            this.dgvComboboxAN.HeaderText = "A3-A1 ";
            this.dgvComboboxAN.Items.AddRange(new object[] {
            NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_INATIVO,
            NFeWS.ColunasGrid.DADOS_EF_IMPORTADOR_XML_PF_CODIGOS_CLIENTE.COLUNA_A3_CERT_DIGITAL_ATIVO});
            this.dgvComboboxAN.Name = "COLUNA_TIPO_LOGIN_SEFAZ";
            this.dgvComboboxAN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvComboboxAN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvComboboxAN.Width = 170;
            // 
            // COLUNA_DATA_VALIDADE_CERTIFICADO
            // 
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.DataPropertyName = "DataValidade";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle15.NullValue = null;
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.DefaultCellStyle = dataGridViewCellStyle15;
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.HeaderText = "Validade do Certificado";
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.MaxInputLength = 7;
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.Name = "COLUNA_DATA_VALIDADE_CERTIFICADO";
            this.COLUNA_DATA_VALIDADE_CERTIFICADO.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // COLUNA_NUMERO_CERT_A3
            // 
            this.COLUNA_NUMERO_CERT_A3.DataPropertyName = "DataUltimaImportacao";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.COLUNA_NUMERO_CERT_A3.DefaultCellStyle = dataGridViewCellStyle16;
            this.COLUNA_NUMERO_CERT_A3.HeaderText = "Data Última Importação";
            this.COLUNA_NUMERO_CERT_A3.MaxInputLength = 128;
            this.COLUNA_NUMERO_CERT_A3.Name = "COLUNA_NUMERO_CERT_A3";
            this.COLUNA_NUMERO_CERT_A3.ReadOnly = true;
            this.COLUNA_NUMERO_CERT_A3.Width = 200;
            // 
            // dgvComboboxAtivoFormWS
            // 
            this.dgvComboboxAtivoFormWS.DataPropertyName = "AtivoMonitoradorXml";
            this.dgvComboboxAtivoFormWS.HeaderText = "Ativo";
            this.dgvComboboxAtivoFormWS.Name = "COLUNA_ATIVO_FORM_NFEWS";
            this.dgvComboboxAtivoFormWS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvComboboxAtivoFormWS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvComboboxAtivoFormWS.Visible = false;
            // 
            // COLUNA_CODIGO_CLIENTE_ID
            // 
            this.COLUNA_CODIGO_CLIENTE_ID.DataPropertyName = "CodigoCliente";
            this.COLUNA_CODIGO_CLIENTE_ID.HeaderText = "Cliente";
            this.COLUNA_CODIGO_CLIENTE_ID.Name = "COLUNA_CODIGO_CLIENTE_ID";
            this.COLUNA_CODIGO_CLIENTE_ID.Visible = false;
            // 
            // COLUNA_ATIVO_IMPORTADOR_XML_NFEWS
            // 
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS.DataPropertyName = "AtivoImportadorXml";
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS.HeaderText = "Ativo Importador Xml ";
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS.Name = "COLUNA_ATIVO_IMPORTADOR_XML_NFEWS";
            this.COLUNA_ATIVO_IMPORTADOR_XML_NFEWS.Visible = false;
            // 
            // COLUNA_NUMERO_CERT_NFEWS
            // 
            this.COLUNA_NUMERO_CERT_NFEWS.DataPropertyName = "A3_NsuMonitor";
            this.COLUNA_NUMERO_CERT_NFEWS.HeaderText = "A3_NsuMonitor";
            this.COLUNA_NUMERO_CERT_NFEWS.Name = "COLUNA_NUMERO_CERT_NFEWS";
            this.COLUNA_NUMERO_CERT_NFEWS.Visible = false;
            // 
            // GridDados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvCodigoCliente);
            this.Name = "GridDados";
            this.Size = new System.Drawing.Size(664, 399);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCodigoCliente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DadosEFImportadorXMLBelmeLioClienteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataGridViewImportadorPF)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvCodigoCliente;
        private System.Windows.Forms.BindingSource dgvDataGridViewImportadorPF;
        private System.Windows.Forms.BindingSource DadosEFImportadorXMLBelmeLioClienteBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_FILIAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_CERT_DIGITAL_A3;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_INSCRICAO;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_NUMERO_CERT;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_DATA_VALIDADE_CERT;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_DATA_ULTIMA_IMPORTACAO;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_CODIGO_CLIENTE;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_ATIVO_IMPORTADOR_XML;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_ATIVO_MONITORADOR_XML;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_NSU;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvComboboxCertificado;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_INSCRICAO_NFEWS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_FILIAL_NFEWS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_VALIDADE_CERT_NFEWS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_INSCRICAO_FORMATADA;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvComboLogarSefaz;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_NUMERO_SERIE_NFEWS;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvComboboxAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_DATA_VALIDADE_CERTIFICADO;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_NUMERO_CERT_A3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvComboboxAtivoFormWS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_CODIGO_CLIENTE_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_ATIVO_IMPORTADOR_XML_NFEWS;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLUNA_NUMERO_CERT_NFEWS;
    }
}

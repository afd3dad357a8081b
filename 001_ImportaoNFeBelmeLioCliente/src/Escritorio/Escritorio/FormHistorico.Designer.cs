using System;
using System.ComponentModel;
using System.Drawing;
using ComunicadorWeb.ComunicadorWeb.Componentes;
using ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;
using System.Windows.Forms;

namespace ComunicadorWeb.WebServiceFederal.Escritorio
{
    public class FormHistorico : Form
    {

        public EventHandler clicouBotaoListar;
        
        public EventHandler clicouBotaoFechar;

        public KeyEventHandler teclouEnter;

        public KeyEventHandler teclouEsc;

        private HistoricoDadosEmpresaUserControl iucHistoricoDadosEmpresa;
        private HistoricoFiltroDataUserControl iucHistoricoFiltroData;
        private Button btnListar;
        private Button btnFechar;
        private GuiaControl tcNFeCTe;
        private GuiaControl tcNFeNotas;
        private Guia tpNFeEntrada;
        private GuiaControl tcNFeEntrada;
        private NFeEntradaBaixadas iucDataGridEntradasNFesBaixadas;
        private NFeEntradaAguardandoDownload NFeEntradaAguardandoDownload;
        private NFeEntradaNaoSeraoBaixadas nFeEntradaNaoSeraoBaixadas;
        private NFeEntradaEnviadas nFeEntradaEnviadas;
        private NFeEntradaNaoEnviadas nFeEntradaNaoEnviadas;
        private Guia tpNFeSaida;
        private GuiaControl tcNFeSaida;
        private NFeSaidaBaixadas nFeSaidaBaixadas;
        private NFeSaidaEnviadas nFeSaidaEnviadas;
        private NFeSaidaNaoEnviadas nFeSaidaNaoEnviadas;
        private GuiaControl tcCTeNotas;
        private Guia tpCTeEntrada;
        private GuiaControl tcCTeEntrada;
        private Guia tpCTeEntradaBaixado;
        private Guia tpCTeEntradaNaoBaixado;
        private NFeEntradaNaoSeraoBaixadas gridCTeEntradaNaoBaixado;
        private Guia tpCTeEntradaEnviado;
        private NFeEntradaEnviadas gridCTeEntradaEnviado;
        private Guia tpCTeEntradaNaoEnviado;
        private NFeEntradaNaoEnviadas gridCTeEntradaNaoEnviado;
        private Guia tpCTeSaida;
        private GuiaControl tcCTeSaida;
        private NFeSaidaBaixadas gridCTeSaidaBaixado;
        private NFeSaidaEnviadas gridCTeSaidaEnviado;
        private NFeSaidaNaoEnviadas gridCTeSaidaNaoEnviado;
        public NFeEntradaBaixadas gridCTeEntradaBaixado;
        private Guia tpNFe;
        private Guia tabPage3;
        private Guia tabPage4;
        private Guia tabPage5;
        private Guia tpNFeEntradaEnviada;
        private Guia tpNFeEntradaNaoEnviada;
        private Guia tpNFeSaidaBaixada;
        private Guia tpNFeSaidaEnviada;
        private Guia tpNFeSaidaNaoEnviada;
        private Guia tpCTe;
        private Guia tpCteSaidaBaixado;
        private Guia tpCTeSaidaEnviado;
        private Guia tpCTeSaidaNaoEnviado;
        private Guia tpNFeEntradaCanceladas;
        private NFeEntradaCanceladas nFeEntradaCanceladas1;
        private Guia tpNFeSaidaCanceladas;
        private NFeSaidaCanceladas nFeSaidaCanceladas1;
        private Guia tpCteSaidaCancelado;
        private Guia tpCTeEntradaCancelado;
        private NFeEntradaCanceladas gridCTeEntradaCancelado;
        private NFeSaidaCanceladas gridCTeSaidaCancelado;

        public NFeEntradaBaixadas cteEntradaBaixado
        {
            get { return gridCTeEntradaBaixado; }
        }

        public NFeEntradaCanceladas cteEntradaCancelado
        {
            get { return gridCTeEntradaCancelado; }
        }

        public NFeEntradaEnviadas cteEntradaEnviado
        {
            get { return gridCTeEntradaEnviado; }
        }

        public NFeEntradaNaoEnviadas cteEntradaNaoEnviado
        {
            get { return gridCTeEntradaNaoEnviado; }
        }

        public NFeEntradaNaoSeraoBaixadas cteEntradaNaoBaixado
        {
            get { return gridCTeEntradaNaoBaixado; }
        }

        public NFeSaidaBaixadas cteSaidaBaixado
        {
            get { return gridCTeSaidaBaixado; }
        }

        public NFeSaidaCanceladas cteSaidaCancelado
        {
            get { return gridCTeSaidaCancelado; }
        }

        public NFeSaidaEnviadas cteSaidaEnviado
        {
            get { return gridCTeSaidaEnviado; }
        }

        public NFeSaidaNaoEnviadas cteSaidaNaoEnviado
        {
            get { return gridCTeSaidaNaoEnviado; }
        }

        private IContainer components = null;

        public FormHistorico()
        {
            InitializeComponent();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            clicouBotaoListar(sender, e);
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            clicouBotaoFechar(sender, e);
        }

        public NFeEntradaBaixadas getDataGridEntradasNFesBaixadas()
        {
            return iucDataGridEntradasNFesBaixadas;
        }

        public NFeEntradaCanceladas getDataGridEntradasNFesCanceladas()
        {
            return nFeEntradaCanceladas1;
        }

        public NFeEntradaAguardandoDownload getDataGridEntradasNFesAguardandoDownload()
        {
            return NFeEntradaAguardandoDownload;
        }

        public NFeEntradaNaoSeraoBaixadas getDataGridEntradasNFesNaoSeraoBaixadas()
        {
            return nFeEntradaNaoSeraoBaixadas;
        }

        public NFeEntradaEnviadas getDataGridEntradasNFesEnviadas()
        {
            return nFeEntradaEnviadas;
        }

        public NFeEntradaNaoEnviadas getDataGridEntradasNFesNaoEnviadas()
        {
            return nFeEntradaNaoEnviadas;
        }
        
        public NFeSaidaBaixadas getDataGridSaidasNFesBaixadas()
        {
            return nFeSaidaBaixadas;
        }

        public NFeSaidaCanceladas getDataGridSaidasNFesCanceladas()
        {
            return nFeSaidaCanceladas1;
        }

        public NFeSaidaEnviadas getDataGridSaidasNFesEnviadas()
        {
            return nFeSaidaEnviadas;
        }

        public NFeSaidaNaoEnviadas getDataGridSaidasNFesNaoEnviadas()
        {
            return nFeSaidaNaoEnviadas;
        }

        public HistoricoDadosEmpresaUserControl getHistoricoDadosEmpresa()
        {
            return iucHistoricoDadosEmpresa;
        }

        public HistoricoFiltroDataUserControl getHistoricoFiltroData()
        {
            return iucHistoricoFiltroData;
        }

        private void FormHistorico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.teclouEnter?.Invoke(this, e);
            }
            if (e.KeyCode == Keys.Escape)
            {
                teclouEsc?.Invoke(this, e);
            }
        }


        public void ajustaTextoTabsEscritorioCliente(bool abEscritorio)
        {
            if (abEscritorio)
            { 
                tpNFeEntradaEnviada.Text = "NF-es Enviadas para o BOX-e";
                tpNFeEntradaNaoEnviada.Text = "NF-es Não Enviadas para o BOX-e";
                tpNFeSaidaEnviada.Text = "NF-es Enviadas para o BOX-e";
                tpNFeSaidaNaoEnviada.Text = "NF-es Não Enviadas para o BOX-e";
                tpCTeEntradaEnviado.Text = "CT-es Enviados para o BOX-e";
                tpCTeEntradaNaoEnviado.Text = "CT-es Não Enviados para o BOX-e";
                tpCTeSaidaEnviado.Text = "CT-es Enviados para o BOX-e";
                tpCTeSaidaNaoEnviado.Text = "CT-es Não Enviados para o BOX-e";
            }
            else
            {
                tpNFeEntradaEnviada.Text = "NF-es Enviadas";
                tpNFeEntradaNaoEnviada.Text = "NF-es Não Enviadas";
                tpNFeSaidaEnviada.Text = "NF-es Enviadas";
                tpNFeSaidaNaoEnviada.Text = "NF-es Não Enviadas";
                tpCTeEntradaEnviado.Text = "CT-es Enviados";
                tpCTeEntradaNaoEnviado.Text = "CT-es Não Enviados";
                tpCTeSaidaEnviado.Text = "CT-es Enviados";
                tpCTeSaidaNaoEnviado.Text = "CT-es Não Enviados";
            }
        }



        private void selecionaGuiasHabilitadas(bool abImportarNFeEntrada, bool abImportarNFeSaida, bool abImportarCTeEntrada, bool abImportarCTeSaida)
        {
            if (abImportarNFeEntrada || abImportarNFeSaida)
            {
                tcNFeCTe.SelectedTab = tpNFe;
                if (abImportarNFeEntrada)
                    tcNFeNotas.SelectedTab = tpNFeEntrada;
                else
                    tcNFeNotas.SelectedTab = tpNFeSaida;
            }
            else if (abImportarCTeEntrada || abImportarCTeSaida)
            {
                tcNFeCTe.SelectedTab = tpCTe;
                if (abImportarCTeEntrada)
                    tcCTeNotas.SelectedTab = tpCTeEntrada;
                else
                    tcCTeNotas.SelectedTab = tpCTeSaida;
            }
        }

        public void habilitaGuias(bool abImportarNFeEntrada, bool abImportarNFeSaida, bool abImportarCTeEntrada, bool abImportarCTeSaida)
        {
            //Habilita Guias pai
            tcNFeEntrada.habilitaGuias(abImportarNFeEntrada);
            tcNFeSaida.habilitaGuias(abImportarNFeSaida ? true : abImportarNFeEntrada);
            tcCTeEntrada.habilitaGuias(abImportarCTeEntrada);
            tcCTeSaida.habilitaGuias(abImportarCTeSaida);

            //Habilita Guias filhas
            tpNFeEntrada.of_habilita_guia(abImportarNFeEntrada);
            tpNFeEntradaEnviada.of_habilita_guia(abImportarNFeEntrada);
            tpNFeEntradaNaoEnviada.of_habilita_guia(abImportarNFeEntrada);

            tpNFeSaida.of_habilita_guia(abImportarNFeSaida ? true : abImportarNFeEntrada);
            tpNFeSaidaEnviada.of_habilita_guia(abImportarNFeSaida);
            tpNFeSaidaNaoEnviada.of_habilita_guia(abImportarNFeSaida);

            tpCTeEntrada.of_habilita_guia(abImportarCTeEntrada);
            tpCTeSaida.of_habilita_guia(abImportarCTeSaida);

            tpNFe.of_habilita_guia(abImportarNFeEntrada ? true : abImportarNFeSaida);
            tpCTe.of_habilita_guia(abImportarCTeEntrada ? true : abImportarCTeSaida);

            if (!abImportarNFeEntrada && !abImportarNFeSaida)
                tcNFeNotas.habilitaGuias(false);
            if (!abImportarCTeEntrada && !abImportarCTeSaida)
                tcCTeNotas.habilitaGuias(false);

            //Seleciona Guias
            selecionaGuiasHabilitadas(abImportarNFeEntrada, abImportarNFeSaida, abImportarCTeEntrada, abImportarCTeSaida);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHistorico));
            this.iucHistoricoDadosEmpresa = new HistoricoDadosEmpresaUserControl();
            this.iucHistoricoFiltroData = new HistoricoFiltroDataUserControl();
            this.btnListar = new Button();
            this.btnFechar = new Button();
            this.tcNFeCTe = new GuiaControl();
            this.tpNFe = new Guia();
            this.tcNFeNotas = new GuiaControl();
            this.tpNFeEntrada = new Guia();
            this.tcNFeEntrada = new GuiaControl();
            this.tabPage3 = new Guia();
            this.iucDataGridEntradasNFesBaixadas = new NFeEntradaBaixadas();
            this.tpNFeEntradaCanceladas = new Guia();
            this.nFeEntradaCanceladas1 = new NFeEntradaCanceladas();
            this.tabPage4 = new Guia();
            this.NFeEntradaAguardandoDownload = new NFeEntradaAguardandoDownload();
            this.tabPage5 = new Guia();
            this.nFeEntradaNaoSeraoBaixadas = new NFeEntradaNaoSeraoBaixadas();
            this.tpNFeEntradaEnviada = new Guia();
            this.nFeEntradaEnviadas = new NFeEntradaEnviadas();
            this.tpNFeEntradaNaoEnviada = new Guia();
            this.nFeEntradaNaoEnviadas = new NFeEntradaNaoEnviadas();
            this.tpNFeSaida = new Guia();
            this.tcNFeSaida = new GuiaControl();
            this.tpNFeSaidaBaixada = new Guia();
            this.nFeSaidaBaixadas = new NFeSaidaBaixadas();
            this.tpNFeSaidaCanceladas = new Guia();
            this.nFeSaidaCanceladas1 = new NFeSaidaCanceladas();
            this.tpNFeSaidaEnviada = new Guia();
            this.nFeSaidaEnviadas = new NFeSaidaEnviadas();
            this.tpNFeSaidaNaoEnviada = new Guia();
            this.nFeSaidaNaoEnviadas = new NFeSaidaNaoEnviadas();
            this.tpCTe = new Guia();
            this.tcCTeNotas = new GuiaControl();
            this.tpCTeEntrada = new Guia();
            this.tcCTeEntrada = new GuiaControl();
            this.tpCTeEntradaBaixado = new Guia();
            this.gridCTeEntradaBaixado = new NFeEntradaBaixadas();
            this.tpCTeEntradaCancelado = new Guia();
            this.gridCTeEntradaCancelado = new NFeEntradaCanceladas();
            this.tpCTeEntradaNaoBaixado = new Guia();
            this.gridCTeEntradaNaoBaixado = new NFeEntradaNaoSeraoBaixadas();
            this.tpCTeEntradaEnviado = new Guia();
            this.gridCTeEntradaEnviado = new NFeEntradaEnviadas();
            this.tpCTeEntradaNaoEnviado = new Guia();
            this.gridCTeEntradaNaoEnviado = new NFeEntradaNaoEnviadas();
            this.tpCTeSaida = new Guia();
            this.tcCTeSaida = new GuiaControl();
            this.tpCteSaidaBaixado = new Guia();
            this.gridCTeSaidaBaixado = new NFeSaidaBaixadas();
            this.tpCteSaidaCancelado = new Guia();
            this.gridCTeSaidaCancelado = new NFeSaidaCanceladas();
            this.tpCTeSaidaEnviado = new Guia();
            this.gridCTeSaidaEnviado = new NFeSaidaEnviadas();
            this.tpCTeSaidaNaoEnviado = new Guia();
            this.gridCTeSaidaNaoEnviado = new NFeSaidaNaoEnviadas();
            this.tcNFeCTe.SuspendLayout();
            this.tpNFe.SuspendLayout();
            this.tcNFeNotas.SuspendLayout();
            this.tpNFeEntrada.SuspendLayout();
            this.tcNFeEntrada.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tpNFeEntradaCanceladas.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tpNFeEntradaEnviada.SuspendLayout();
            this.tpNFeEntradaNaoEnviada.SuspendLayout();
            this.tpNFeSaida.SuspendLayout();
            this.tcNFeSaida.SuspendLayout();
            this.tpNFeSaidaBaixada.SuspendLayout();
            this.tpNFeSaidaCanceladas.SuspendLayout();
            this.tpNFeSaidaEnviada.SuspendLayout();
            this.tpNFeSaidaNaoEnviada.SuspendLayout();
            this.tpCTe.SuspendLayout();
            this.tcCTeNotas.SuspendLayout();
            this.tpCTeEntrada.SuspendLayout();
            this.tcCTeEntrada.SuspendLayout();
            this.tpCTeEntradaBaixado.SuspendLayout();
            this.tpCTeEntradaCancelado.SuspendLayout();
            this.tpCTeEntradaNaoBaixado.SuspendLayout();
            this.tpCTeEntradaEnviado.SuspendLayout();
            this.tpCTeEntradaNaoEnviado.SuspendLayout();
            this.tpCTeSaida.SuspendLayout();
            this.tcCTeSaida.SuspendLayout();
            this.tpCteSaidaBaixado.SuspendLayout();
            this.tpCteSaidaCancelado.SuspendLayout();
            this.tpCTeSaidaEnviado.SuspendLayout();
            this.tpCTeSaidaNaoEnviado.SuspendLayout();
            this.SuspendLayout();
            // 
            // iucHistoricoDadosEmpresa
            // 
            this.iucHistoricoDadosEmpresa.Location = new Point(13, 11);
            this.iucHistoricoDadosEmpresa.Name = "iucHistoricoDadosEmpresa";
            this.iucHistoricoDadosEmpresa.Size = new Size(860, 24);
            this.iucHistoricoDadosEmpresa.TabIndex = 0;
            this.iucHistoricoDadosEmpresa.TabStop = false;
            // 
            // iucHistoricoFiltroData
            // 
            this.iucHistoricoFiltroData.Location = new Point(13, 41);
            this.iucHistoricoFiltroData.Name = "iucHistoricoFiltroData";
            this.iucHistoricoFiltroData.Size = new Size(860, 60);
            this.iucHistoricoFiltroData.TabIndex = 0;
            // 
            // btnListar
            // 
            this.btnListar.Location = new Point(888, 10);
            this.btnListar.Name = "btnListar";
            this.btnListar.Size = new Size(78, 23);
            this.btnListar.TabIndex = 2;
            this.btnListar.Text = "Listar";
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new EventHandler(this.btnListar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(888, 40);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(78, 23);
            this.btnFechar.TabIndex = 3;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // tcNFeCTe
            // 
            this.tcNFeCTe.Controls.Add(this.tpNFe);
            this.tcNFeCTe.Controls.Add(this.tpCTe);
            this.tcNFeCTe.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcNFeCTe.Location = new Point(13, 108);
            this.tcNFeCTe.Name = "tcNFeCTe";
            this.tcNFeCTe.SelectedIndex = 0;
            this.tcNFeCTe.Size = new Size(860, 487);
            this.tcNFeCTe.TabIndex = 4;
            // 
            // tpNFe
            // 
            this.tpNFe.BackColor = SystemColors.Control;
            this.tpNFe.Controls.Add(this.tcNFeNotas);
            this.tpNFe.Location = new Point(4, 22);
            this.tpNFe.Name = "tpNFe";
            this.tpNFe.Padding = new Padding(3);
            this.tpNFe.Size = new Size(852, 461);
            this.tpNFe.TabIndex = 0;
            this.tpNFe.Text = "NF-e";
            // 
            // tcNFeNotas
            // 
            this.tcNFeNotas.Controls.Add(this.tpNFeEntrada);
            this.tcNFeNotas.Controls.Add(this.tpNFeSaida);
            this.tcNFeNotas.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcNFeNotas.Location = new Point(0, 6);
            this.tcNFeNotas.Name = "tcNFeNotas";
            this.tcNFeNotas.SelectedIndex = 0;
            this.tcNFeNotas.Size = new Size(860, 459);
            this.tcNFeNotas.TabIndex = 5;
            // 
            // tpNFeEntrada
            // 
            this.tpNFeEntrada.BackColor = SystemColors.Control;
            this.tpNFeEntrada.Controls.Add(this.tcNFeEntrada);
            this.tpNFeEntrada.Location = new Point(4, 22);
            this.tpNFeEntrada.Name = "tpNFeEntrada";
            this.tpNFeEntrada.Padding = new Padding(3);
            this.tpNFeEntrada.Size = new Size(852, 433);
            this.tpNFeEntrada.TabIndex = 0;
            this.tpNFeEntrada.Text = "Entradas";
            // 
            // tcNFeEntrada
            // 
            this.tcNFeEntrada.Controls.Add(this.tabPage3);
            this.tcNFeEntrada.Controls.Add(this.tpNFeEntradaCanceladas);
            this.tcNFeEntrada.Controls.Add(this.tabPage4);
            this.tcNFeEntrada.Controls.Add(this.tabPage5);
            this.tcNFeEntrada.Controls.Add(this.tpNFeEntradaEnviada);
            this.tcNFeEntrada.Controls.Add(this.tpNFeEntradaNaoEnviada);
            this.tcNFeEntrada.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcNFeEntrada.Location = new Point(6, 7);
            this.tcNFeEntrada.Name = "tcNFeEntrada";
            this.tcNFeEntrada.SelectedIndex = 0;
            this.tcNFeEntrada.Size = new Size(834, 448);
            this.tcNFeEntrada.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = SystemColors.Control;
            this.tabPage3.Controls.Add(this.iucDataGridEntradasNFesBaixadas);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(826, 422);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "NF-es Baixadas";
            // 
            // iucDataGridEntradasNFesBaixadas
            // 
            this.iucDataGridEntradasNFesBaixadas.Location = new Point(6, 6);
            this.iucDataGridEntradasNFesBaixadas.Name = "iucDataGridEntradasNFesBaixadas";
            this.iucDataGridEntradasNFesBaixadas.Size = new Size(820, 399);
            this.iucDataGridEntradasNFesBaixadas.TabIndex = 1;
            // 
            // tpNFeEntradaCanceladas
            // 
            this.tpNFeEntradaCanceladas.Controls.Add(this.nFeEntradaCanceladas1);
            this.tpNFeEntradaCanceladas.Location = new Point(4, 22);
            this.tpNFeEntradaCanceladas.Name = "tpNFeEntradaCanceladas";
            this.tpNFeEntradaCanceladas.Padding = new Padding(3);
            this.tpNFeEntradaCanceladas.Size = new Size(826, 422);
            this.tpNFeEntradaCanceladas.TabIndex = 5;
            this.tpNFeEntradaCanceladas.Text = "NF-es Canceladas";
            // 
            // nFeEntradaCanceladas1
            // 
            this.nFeEntradaCanceladas1.Location = new Point(6, 6);
            this.nFeEntradaCanceladas1.Name = "nFeEntradaCanceladas1";
            this.nFeEntradaCanceladas1.Size = new Size(822, 400);
            this.nFeEntradaCanceladas1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = SystemColors.Control;
            this.tabPage4.Controls.Add(this.NFeEntradaAguardandoDownload);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(826, 422);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "NF-es Aguardando Download";
            // 
            // NFeEntradaAguardandoDownload
            // 
            this.NFeEntradaAguardandoDownload.Location = new Point(6, 6);
            this.NFeEntradaAguardandoDownload.Name = "NFeEntradaAguardandoDownload";
            this.NFeEntradaAguardandoDownload.Size = new Size(821, 400);
            this.NFeEntradaAguardandoDownload.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = SystemColors.Control;
            this.tabPage5.Controls.Add(this.nFeEntradaNaoSeraoBaixadas);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new Size(826, 422);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "NF-es que Não Serão Baixadas";
            // 
            // nFeEntradaNaoSeraoBaixadas
            // 
            this.nFeEntradaNaoSeraoBaixadas.Location = new Point(6, 6);
            this.nFeEntradaNaoSeraoBaixadas.Name = "nFeEntradaNaoSeraoBaixadas";
            this.nFeEntradaNaoSeraoBaixadas.Size = new Size(821, 400);
            this.nFeEntradaNaoSeraoBaixadas.TabIndex = 0;
            // 
            // tpNFeEntradaEnviada
            // 
            this.tpNFeEntradaEnviada.BackColor = SystemColors.Control;
            this.tpNFeEntradaEnviada.Controls.Add(this.nFeEntradaEnviadas);
            this.tpNFeEntradaEnviada.Location = new Point(4, 22);
            this.tpNFeEntradaEnviada.Name = "tpNFeEntradaEnviada";
            this.tpNFeEntradaEnviada.Padding = new Padding(3);
            this.tpNFeEntradaEnviada.Size = new Size(826, 422);
            this.tpNFeEntradaEnviada.TabIndex = 3;
            // 
            // nFeEntradaEnviadas
            // 
            this.nFeEntradaEnviadas.Location = new Point(6, 6);
            this.nFeEntradaEnviadas.Name = "nFeEntradaEnviadas";
            this.nFeEntradaEnviadas.Size = new Size(821, 400);
            this.nFeEntradaEnviadas.TabIndex = 0;
            // 
            // tpNFeEntradaNaoEnviada
            // 
            this.tpNFeEntradaNaoEnviada.BackColor = SystemColors.Control;
            this.tpNFeEntradaNaoEnviada.Controls.Add(this.nFeEntradaNaoEnviadas);
            this.tpNFeEntradaNaoEnviada.Location = new Point(4, 22);
            this.tpNFeEntradaNaoEnviada.Name = "tpNFeEntradaNaoEnviada";
            this.tpNFeEntradaNaoEnviada.Padding = new Padding(3);
            this.tpNFeEntradaNaoEnviada.Size = new Size(826, 422);
            this.tpNFeEntradaNaoEnviada.TabIndex = 4;
            // 
            // nFeEntradaNaoEnviadas
            // 
            this.nFeEntradaNaoEnviadas.Location = new Point(6, 6);
            this.nFeEntradaNaoEnviadas.Name = "nFeEntradaNaoEnviadas";
            this.nFeEntradaNaoEnviadas.Size = new Size(821, 400);
            this.nFeEntradaNaoEnviadas.TabIndex = 0;
            // 
            // tpNFeSaida
            // 
            this.tpNFeSaida.BackColor = SystemColors.Control;
            this.tpNFeSaida.Controls.Add(this.tcNFeSaida);
            this.tpNFeSaida.Location = new Point(4, 22);
            this.tpNFeSaida.Name = "tpNFeSaida";
            this.tpNFeSaida.Padding = new Padding(3);
            this.tpNFeSaida.Size = new Size(852, 433);
            this.tpNFeSaida.TabIndex = 1;
            this.tpNFeSaida.Text = "Saídas";
            // 
            // tcNFeSaida
            // 
            this.tcNFeSaida.Controls.Add(this.tpNFeSaidaBaixada);
            this.tcNFeSaida.Controls.Add(this.tpNFeSaidaCanceladas);
            this.tcNFeSaida.Controls.Add(this.tpNFeSaidaEnviada);
            this.tcNFeSaida.Controls.Add(this.tpNFeSaidaNaoEnviada);
            this.tcNFeSaida.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcNFeSaida.Location = new Point(6, 7);
            this.tcNFeSaida.Name = "tcNFeSaida";
            this.tcNFeSaida.SelectedIndex = 0;
            this.tcNFeSaida.Size = new Size(834, 431);
            this.tcNFeSaida.TabIndex = 1;
            // 
            // tpNFeSaidaBaixada
            // 
            this.tpNFeSaidaBaixada.BackColor = SystemColors.Control;
            this.tpNFeSaidaBaixada.Controls.Add(this.nFeSaidaBaixadas);
            this.tpNFeSaidaBaixada.Location = new Point(4, 22);
            this.tpNFeSaidaBaixada.Name = "tpNFeSaidaBaixada";
            this.tpNFeSaidaBaixada.Padding = new Padding(3);
            this.tpNFeSaidaBaixada.Size = new Size(826, 405);
            this.tpNFeSaidaBaixada.TabIndex = 0;
            this.tpNFeSaidaBaixada.Text = "NF-es Baixadas";
            // 
            // nFeSaidaBaixadas
            // 
            this.nFeSaidaBaixadas.Location = new Point(6, 6);
            this.nFeSaidaBaixadas.Name = "nFeSaidaBaixadas";
            this.nFeSaidaBaixadas.Size = new Size(821, 400);
            this.nFeSaidaBaixadas.TabIndex = 0;
            // 
            // tpNFeSaidaCanceladas
            // 
            this.tpNFeSaidaCanceladas.BackColor = SystemColors.Control;
            this.tpNFeSaidaCanceladas.Controls.Add(this.nFeSaidaCanceladas1);
            this.tpNFeSaidaCanceladas.Location = new Point(4, 22);
            this.tpNFeSaidaCanceladas.Name = "tpNFeSaidaCanceladas";
            this.tpNFeSaidaCanceladas.Padding = new Padding(3);
            this.tpNFeSaidaCanceladas.Size = new Size(826, 405);
            this.tpNFeSaidaCanceladas.TabIndex = 5;
            this.tpNFeSaidaCanceladas.Text = "NF-es Canceladas";
            // 
            // nFeSaidaCanceladas1
            // 
            this.nFeSaidaCanceladas1.Location = new Point(6, 6);
            this.nFeSaidaCanceladas1.Name = "nFeSaidaCanceladas1";
            this.nFeSaidaCanceladas1.Size = new Size(831, 400);
            this.nFeSaidaCanceladas1.TabIndex = 0;
            // 
            // tpNFeSaidaEnviada
            // 
            this.tpNFeSaidaEnviada.BackColor = SystemColors.Control;
            this.tpNFeSaidaEnviada.Controls.Add(this.nFeSaidaEnviadas);
            this.tpNFeSaidaEnviada.Location = new Point(4, 22);
            this.tpNFeSaidaEnviada.Name = "tpNFeSaidaEnviada";
            this.tpNFeSaidaEnviada.Padding = new Padding(3);
            this.tpNFeSaidaEnviada.Size = new Size(826, 405);
            this.tpNFeSaidaEnviada.TabIndex = 3;
            // 
            // nFeSaidaEnviadas
            // 
            this.nFeSaidaEnviadas.Location = new Point(6, 6);
            this.nFeSaidaEnviadas.Name = "nFeSaidaEnviadas";
            this.nFeSaidaEnviadas.Size = new Size(821, 400);
            this.nFeSaidaEnviadas.TabIndex = 0;
            // 
            // tpNFeSaidaNaoEnviada
            // 
            this.tpNFeSaidaNaoEnviada.BackColor = SystemColors.Control;
            this.tpNFeSaidaNaoEnviada.Controls.Add(this.nFeSaidaNaoEnviadas);
            this.tpNFeSaidaNaoEnviada.Location = new Point(4, 22);
            this.tpNFeSaidaNaoEnviada.Name = "tpNFeSaidaNaoEnviada";
            this.tpNFeSaidaNaoEnviada.Padding = new Padding(3);
            this.tpNFeSaidaNaoEnviada.Size = new Size(826, 405);
            this.tpNFeSaidaNaoEnviada.TabIndex = 4;
            // 
            // nFeSaidaNaoEnviadas
            // 
            this.nFeSaidaNaoEnviadas.Location = new Point(6, 6);
            this.nFeSaidaNaoEnviadas.Name = "nFeSaidaNaoEnviadas";
            this.nFeSaidaNaoEnviadas.Size = new Size(821, 400);
            this.nFeSaidaNaoEnviadas.TabIndex = 0;
            // 
            // tpCTe
            // 
            this.tpCTe.BackColor = SystemColors.Control;
            this.tpCTe.Controls.Add(this.tcCTeNotas);
            this.tpCTe.Location = new Point(4, 22);
            this.tpCTe.Name = "tpCTe";
            this.tpCTe.Padding = new Padding(3);
            this.tpCTe.Size = new Size(852, 461);
            this.tpCTe.TabIndex = 1;
            this.tpCTe.Text = "CT-e";
            // 
            // tcCTeNotas
            // 
            this.tcCTeNotas.Controls.Add(this.tpCTeEntrada);
            this.tcCTeNotas.Controls.Add(this.tpCTeSaida);
            this.tcCTeNotas.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcCTeNotas.Location = new Point(0, 6);
            this.tcCTeNotas.Name = "tcCTeNotas";
            this.tcCTeNotas.SelectedIndex = 0;
            this.tcCTeNotas.Size = new Size(860, 459);
            this.tcCTeNotas.TabIndex = 6;
            // 
            // tpCTeEntrada
            // 
            this.tpCTeEntrada.BackColor = SystemColors.Control;
            this.tpCTeEntrada.Controls.Add(this.tcCTeEntrada);
            this.tpCTeEntrada.Location = new Point(4, 22);
            this.tpCTeEntrada.Name = "tpCTeEntrada";
            this.tpCTeEntrada.Padding = new Padding(3);
            this.tpCTeEntrada.Size = new Size(852, 433);
            this.tpCTeEntrada.TabIndex = 0;
            this.tpCTeEntrada.Text = "Entradas";
            // 
            // tcCTeEntrada
            // 
            this.tcCTeEntrada.Controls.Add(this.tpCTeEntradaBaixado);
            this.tcCTeEntrada.Controls.Add(this.tpCTeEntradaCancelado);
            this.tcCTeEntrada.Controls.Add(this.tpCTeEntradaNaoBaixado);
            this.tcCTeEntrada.Controls.Add(this.tpCTeEntradaEnviado);
            this.tcCTeEntrada.Controls.Add(this.tpCTeEntradaNaoEnviado);
            this.tcCTeEntrada.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcCTeEntrada.Location = new Point(6, 7);
            this.tcCTeEntrada.Name = "tcCTeEntrada";
            this.tcCTeEntrada.SelectedIndex = 0;
            this.tcCTeEntrada.Size = new Size(842, 448);
            this.tcCTeEntrada.TabIndex = 0;
            // 
            // tpCTeEntradaBaixado
            // 
            this.tpCTeEntradaBaixado.BackColor = SystemColors.Control;
            this.tpCTeEntradaBaixado.Controls.Add(this.gridCTeEntradaBaixado);
            this.tpCTeEntradaBaixado.Location = new Point(4, 22);
            this.tpCTeEntradaBaixado.Name = "tpCTeEntradaBaixado";
            this.tpCTeEntradaBaixado.Padding = new Padding(3);
            this.tpCTeEntradaBaixado.Size = new Size(834, 422);
            this.tpCTeEntradaBaixado.TabIndex = 0;
            this.tpCTeEntradaBaixado.Text = "CT-es Baixados";
            // 
            // gridCTeEntradaBaixado
            // 
            this.gridCTeEntradaBaixado.Location = new Point(6, 6);
            this.gridCTeEntradaBaixado.Name = "gridCTeEntradaBaixado";
            this.gridCTeEntradaBaixado.Size = new Size(821, 399);
            this.gridCTeEntradaBaixado.TabIndex = 1;
            // 
            // tpCTeEntradaCancelado
            // 
            this.tpCTeEntradaCancelado.BackColor = SystemColors.Control;
            this.tpCTeEntradaCancelado.Controls.Add(this.gridCTeEntradaCancelado);
            this.tpCTeEntradaCancelado.Location = new Point(4, 22);
            this.tpCTeEntradaCancelado.Name = "tpCTeEntradaCancelado";
            this.tpCTeEntradaCancelado.Size = new Size(834, 422);
            this.tpCTeEntradaCancelado.TabIndex = 1;
            this.tpCTeEntradaCancelado.Text = "CT-es Cancelados";
            // 
            // gridCTeEntradaCancelado
            // 
            this.gridCTeEntradaCancelado.Location = new Point(6, 6);
            this.gridCTeEntradaCancelado.Name = "gridCTeEntradaCancelado";
            this.gridCTeEntradaCancelado.Size = new Size(821, 400);
            this.gridCTeEntradaCancelado.TabIndex = 0;
            // 
            // tpCTeEntradaNaoBaixado
            // 
            this.tpCTeEntradaNaoBaixado.BackColor = SystemColors.Control;
            this.tpCTeEntradaNaoBaixado.Controls.Add(this.gridCTeEntradaNaoBaixado);
            this.tpCTeEntradaNaoBaixado.Location = new Point(4, 22);
            this.tpCTeEntradaNaoBaixado.Name = "tpCTeEntradaNaoBaixado";
            this.tpCTeEntradaNaoBaixado.Padding = new Padding(3);
            this.tpCTeEntradaNaoBaixado.Size = new Size(834, 422);
            this.tpCTeEntradaNaoBaixado.TabIndex = 2;
            this.tpCTeEntradaNaoBaixado.Text = "CT-es que Não Serão Baixados";
            // 
            // gridCTeEntradaNaoBaixado
            // 
            this.gridCTeEntradaNaoBaixado.Location = new Point(6, 6);
            this.gridCTeEntradaNaoBaixado.Name = "gridCTeEntradaNaoBaixado";
            this.gridCTeEntradaNaoBaixado.Size = new Size(821, 400);
            this.gridCTeEntradaNaoBaixado.TabIndex = 0;
            // 
            // tpCTeEntradaEnviado
            // 
            this.tpCTeEntradaEnviado.BackColor = SystemColors.Control;
            this.tpCTeEntradaEnviado.Controls.Add(this.gridCTeEntradaEnviado);
            this.tpCTeEntradaEnviado.Location = new Point(4, 22);
            this.tpCTeEntradaEnviado.Name = "tpCTeEntradaEnviado";
            this.tpCTeEntradaEnviado.Padding = new Padding(3);
            this.tpCTeEntradaEnviado.Size = new Size(834, 422);
            this.tpCTeEntradaEnviado.TabIndex = 3;
            this.tpCTeEntradaEnviado.Text = "CT-es Enviados para o BOX-e";
            // 
            // gridCTeEntradaEnviado
            // 
            this.gridCTeEntradaEnviado.Location = new Point(6, 6);
            this.gridCTeEntradaEnviado.Name = "gridCTeEntradaEnviado";
            this.gridCTeEntradaEnviado.Size = new Size(821, 400);
            this.gridCTeEntradaEnviado.TabIndex = 0;
            // 
            // tpCTeEntradaNaoEnviado
            // 
            this.tpCTeEntradaNaoEnviado.BackColor = SystemColors.Control;
            this.tpCTeEntradaNaoEnviado.Controls.Add(this.gridCTeEntradaNaoEnviado);
            this.tpCTeEntradaNaoEnviado.Location = new Point(4, 22);
            this.tpCTeEntradaNaoEnviado.Name = "tpCTeEntradaNaoEnviado";
            this.tpCTeEntradaNaoEnviado.Padding = new Padding(3);
            this.tpCTeEntradaNaoEnviado.Size = new Size(834, 422);
            this.tpCTeEntradaNaoEnviado.TabIndex = 4;
            this.tpCTeEntradaNaoEnviado.Text = "CT-es Não Enviados para o BOX-e";
            // 
            // gridCTeEntradaNaoEnviado
            // 
            this.gridCTeEntradaNaoEnviado.Location = new Point(6, 6);
            this.gridCTeEntradaNaoEnviado.Name = "gridCTeEntradaNaoEnviado";
            this.gridCTeEntradaNaoEnviado.Size = new Size(821, 400);
            this.gridCTeEntradaNaoEnviado.TabIndex = 0;
            // 
            // tpCTeSaida
            // 
            this.tpCTeSaida.BackColor = SystemColors.Control;
            this.tpCTeSaida.Controls.Add(this.tcCTeSaida);
            this.tpCTeSaida.Location = new Point(4, 22);
            this.tpCTeSaida.Name = "tpCTeSaida";
            this.tpCTeSaida.Padding = new Padding(3);
            this.tpCTeSaida.Size = new Size(852, 433);
            this.tpCTeSaida.TabIndex = 1;
            this.tpCTeSaida.Text = "Saídas";
            // 
            // tcCTeSaida
            // 
            this.tcCTeSaida.Controls.Add(this.tpCteSaidaBaixado);
            this.tcCTeSaida.Controls.Add(this.tpCteSaidaCancelado);
            this.tcCTeSaida.Controls.Add(this.tpCTeSaidaEnviado);
            this.tcCTeSaida.Controls.Add(this.tpCTeSaidaNaoEnviado);
            this.tcCTeSaida.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tcCTeSaida.Location = new Point(6, 7);
            this.tcCTeSaida.Name = "tcCTeSaida";
            this.tcCTeSaida.SelectedIndex = 0;
            this.tcCTeSaida.Size = new Size(842, 448);
            this.tcCTeSaida.TabIndex = 1;
            // 
            // tpCteSaidaBaixado
            // 
            this.tpCteSaidaBaixado.BackColor = SystemColors.Control;
            this.tpCteSaidaBaixado.Controls.Add(this.gridCTeSaidaBaixado);
            this.tpCteSaidaBaixado.Location = new Point(4, 22);
            this.tpCteSaidaBaixado.Name = "tpCteSaidaBaixado";
            this.tpCteSaidaBaixado.Padding = new Padding(3);
            this.tpCteSaidaBaixado.Size = new Size(834, 422);
            this.tpCteSaidaBaixado.TabIndex = 0;
            this.tpCteSaidaBaixado.Text = "CT-es Baixados";
            // 
            // gridCTeSaidaBaixado
            // 
            this.gridCTeSaidaBaixado.Location = new Point(6, 6);
            this.gridCTeSaidaBaixado.Name = "gridCTeSaidaBaixado";
            this.gridCTeSaidaBaixado.Size = new Size(821, 400);
            this.gridCTeSaidaBaixado.TabIndex = 0;
            // 
            // tpCteSaidaCancelado
            // 
            this.tpCteSaidaCancelado.BackColor = SystemColors.Control;
            this.tpCteSaidaCancelado.Controls.Add(this.gridCTeSaidaCancelado);
            this.tpCteSaidaCancelado.Location = new Point(4, 22);
            this.tpCteSaidaCancelado.Name = "tpCteSaidaCancelado";
            this.tpCteSaidaCancelado.Size = new Size(834, 422);
            this.tpCteSaidaCancelado.TabIndex = 5;
            this.tpCteSaidaCancelado.Text = "CT-es Cancelados";
            // 
            // gridCTeSaidaCancelado
            // 
            this.gridCTeSaidaCancelado.Location = new Point(6, 6);
            this.gridCTeSaidaCancelado.Name = "gridCTeSaidaCancelado";
            this.gridCTeSaidaCancelado.Size = new Size(821, 400);
            this.gridCTeSaidaCancelado.TabIndex = 0;
            // 
            // tpCTeSaidaEnviado
            // 
            this.tpCTeSaidaEnviado.BackColor = SystemColors.Control;
            this.tpCTeSaidaEnviado.Controls.Add(this.gridCTeSaidaEnviado);
            this.tpCTeSaidaEnviado.Location = new Point(4, 22);
            this.tpCTeSaidaEnviado.Name = "tpCTeSaidaEnviado";
            this.tpCTeSaidaEnviado.Padding = new Padding(3);
            this.tpCTeSaidaEnviado.Size = new Size(834, 422);
            this.tpCTeSaidaEnviado.TabIndex = 3;
            this.tpCTeSaidaEnviado.Text = "CT-es Enviados para o BOX-e";
            // 
            // gridCTeSaidaEnviado
            // 
            this.gridCTeSaidaEnviado.Location = new Point(6, 6);
            this.gridCTeSaidaEnviado.Name = "gridCTeSaidaEnviado";
            this.gridCTeSaidaEnviado.Size = new Size(821, 400);
            this.gridCTeSaidaEnviado.TabIndex = 0;
            // 
            // tpCTeSaidaNaoEnviado
            // 
            this.tpCTeSaidaNaoEnviado.BackColor = SystemColors.Control;
            this.tpCTeSaidaNaoEnviado.Controls.Add(this.gridCTeSaidaNaoEnviado);
            this.tpCTeSaidaNaoEnviado.Location = new Point(4, 22);
            this.tpCTeSaidaNaoEnviado.Name = "tpCTeSaidaNaoEnviado";
            this.tpCTeSaidaNaoEnviado.Padding = new Padding(3);
            this.tpCTeSaidaNaoEnviado.Size = new Size(834, 422);
            this.tpCTeSaidaNaoEnviado.TabIndex = 4;
            this.tpCTeSaidaNaoEnviado.Text = "CT-es Não Enviados para o BOX-e";
            // 
            // gridCTeSaidaNaoEnviado
            // 
            this.gridCTeSaidaNaoEnviado.Location = new Point(6, 6);
            this.gridCTeSaidaNaoEnviado.Name = "gridCTeSaidaNaoEnviado";
            this.gridCTeSaidaNaoEnviado.Size = new Size(821, 400);
            this.gridCTeSaidaNaoEnviado.TabIndex = 0;
            // 
            // FormHistorico
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(985, 596);
            this.Controls.Add(this.tcNFeCTe);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.iucHistoricoFiltroData);
            this.Controls.Add(this.iucHistoricoDadosEmpresa);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1001, 634);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1001, 634);
            this.Name = "FormHistorico";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca NF-e - Histórico";
            this.KeyDown += new KeyEventHandler(this.FormHistorico_KeyDown);
            this.tcNFeCTe.ResumeLayout(false);
            this.tpNFe.ResumeLayout(false);
            this.tcNFeNotas.ResumeLayout(false);
            this.tpNFeEntrada.ResumeLayout(false);
            this.tcNFeEntrada.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tpNFeEntradaCanceladas.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tpNFeEntradaEnviada.ResumeLayout(false);
            this.tpNFeEntradaNaoEnviada.ResumeLayout(false);
            this.tpNFeSaida.ResumeLayout(false);
            this.tcNFeSaida.ResumeLayout(false);
            this.tpNFeSaidaBaixada.ResumeLayout(false);
            this.tpNFeSaidaCanceladas.ResumeLayout(false);
            this.tpNFeSaidaEnviada.ResumeLayout(false);
            this.tpNFeSaidaNaoEnviada.ResumeLayout(false);
            this.tpCTe.ResumeLayout(false);
            this.tcCTeNotas.ResumeLayout(false);
            this.tpCTeEntrada.ResumeLayout(false);
            this.tcCTeEntrada.ResumeLayout(false);
            this.tpCTeEntradaBaixado.ResumeLayout(false);
            this.tpCTeEntradaCancelado.ResumeLayout(false);
            this.tpCTeEntradaNaoBaixado.ResumeLayout(false);
            this.tpCTeEntradaEnviado.ResumeLayout(false);
            this.tpCTeEntradaNaoEnviado.ResumeLayout(false);
            this.tpCTeSaida.ResumeLayout(false);
            this.tcCTeSaida.ResumeLayout(false);
            this.tpCteSaidaBaixado.ResumeLayout(false);
            this.tpCteSaidaCancelado.ResumeLayout(false);
            this.tpCTeSaidaEnviado.ResumeLayout(false);
            this.tpCTeSaidaNaoEnviado.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

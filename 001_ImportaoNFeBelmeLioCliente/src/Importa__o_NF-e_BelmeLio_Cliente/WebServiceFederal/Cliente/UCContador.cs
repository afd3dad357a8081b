/*
 * Shows the accountants stored in the database in a read-only grid and checks them before the tab
 * is accepted. It also provides a thin wrapper that lets the screen configure and run the
 * office-status check of the inherited communication class. UCContador keeps the list read in
 * setDados as its state. The grid rows, conteudoIsValido and isDadosGuiaValidos all use that same
 * list, so the checks reflect the last load. ClienteBuscaNFe's setters only store values in
 * inherited fields or forward to setDadosProxy, and isEscritorioEmExecucao returns whatever
 * verificarSituacaoEscritorio returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Guia Contador: os contadores (com o certificado digital de cada um) que baixam as NFC-e de SC das empresas.
    /// </summary>
    public class UCContador : UserControlBase {
        private GroupBox igpbContadores;
        private Label ilblEscritorios;
        private DataGridView idgvContadores;
        /// <summary>
        /// Starts empty, so before setDados runs the tab counts as having no accountants.
        /// </summary>
        private List<DadosGEContadorCliente> ioListaContadores = new List<DadosGEContadorCliente>();

        public UCContador() {
            igpbContadores = new GroupBox();
            ilblEscritorios = new Label();
            idgvContadores = new DataGridView();

            ilblEscritorios.AutoSize = true;
            ilblEscritorios.Location = new Point(12, 20);
            idgvContadores.SetBounds(12, 42, 642, 340);
            idgvContadores.AllowUserToAddRows = false;
            idgvContadores.AllowUserToDeleteRows = false;
            idgvContadores.ReadOnly = true;
            idgvContadores.RowHeadersVisible = false;
            idgvContadores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            idgvContadores.Columns.Add("colunaNome", "Nome");
            idgvContadores.Columns.Add("colunaCPF", "CPF");
            idgvContadores.Columns.Add("colunaCertificado", "Certificado válido até");
            igpbContadores.Text = "Contadores";
            igpbContadores.SetBounds(0, 0, 666, 394);
            igpbContadores.Controls.Add(ilblEscritorios);
            igpbContadores.Controls.Add(idgvContadores);
            Controls.Add(igpbContadores);
            Size = new Size(666, 394);
            // Shows zero linked offices until a caller sets the real count.
            setQuantidadeEscritorios(0);
        }

        /// <summary> carrega os contadores gravados no banco (aiCodigo: o contador a selecionar, 0 nenhum) </summary>
        public void setDados(ControleBancoCW aControleBancoCW, int aiCodigo) {
            // Replaces the list wholesale. The grid is cleared next so that rows from an earlier
            // load are not kept alongside the new ones.
            ioListaContadores = aControleBancoCW.getListaDadosGEContadorCliente();
            idgvContadores.Rows.Clear();
            foreach (DadosGEContadorCliente loContador in ioListaContadores) {
                // Values go in column order: name, CPF, certificate end. A certificate with no end
                // date shows an empty cell; otherwise the date is written day/month/year with
                // two-digit day and month.
                int liLinha = idgvContadores.Rows.Add(loContador.nome, loContador.cpf, loContador.validadeFimCert.HasValue ? loContador.validadeFimCert.Value.ToString("dd/MM/yyyy") : "");
                // If several accountants share the code, the last match ends up as the current
                // cell. Code 0 selects nothing only when no accountant has code 0.
                if (loContador.codigo == aiCodigo) {
                    idgvContadores.CurrentCell = idgvContadores.Rows[liLinha].Cells[0];
                }
            }
        }

        public void setQuantidadeEscritorios(int aiQuantidade) {
            ilblEscritorios.Text = "Escritórios vinculados: " + aiQuantidade;
        }

        /// <summary> a guia tem contadores cadastrados </summary>
        public bool conteudoIsValido() {
            // Only checks that the list is not empty; CPF and certificate are left to
            // isDadosGuiaValidos.
            return ioListaContadores.Count > 0;
        }

        /// <summary> todo contador tem CPF e certificado digital </summary>
        public bool isDadosGuiaValidos() {
            // Stops at the first accountant missing a CPF or certificate content, warns about that
            // one only, and returns false. An empty list returns true, so pair this with
            // conteudoIsValido.
            foreach (DadosGEContadorCliente loContador in ioListaContadores) {
                if (String.IsNullOrEmpty(loContador.cpf) || loContador.conteudoCert == null) {
                    ControleMensagens.mtdExibirMensagemAviso("O contador " + loContador.nome + " não tem CPF ou certificado digital informado.");
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Comunicação do Busca NF-e Cliente com os servidores: o escritório do código de identificação está em execução?
    /// </summary>
    public class ClienteBuscaNFe : ServicoComunicadorWeb.ComunicacaoServidor.Cliente.ControleComunicacaoCliente {
        public ClienteBuscaNFe(ControleBancoCW aControleBanco) : base(aControleBanco) {
        }

        /// <summary>
        /// Each setter here only writes an inherited field or forwards to an inherited method; no
        /// value is checked in this class.
        /// </summary>
        public void setCodigoIdentificador(long alCodigoIdentificador) {
            ilCodigoIdentificador = alCodigoIdentificador;
        }

        public void setNumeroSerialCPUSoftHouse(long alNumeroSerie) {
            ilNumeroSerie = alNumeroSerie;
        }

        public void setVersao(string asVersao) {
            isVersao = asVersao;
        }

        public void setConfiguracoesServidorProxy(string asEndereco, int aiPorta, string asUsuario, string asSenha) {
            setDadosProxy(asEndereco, aiPorta, asUsuario, asSenha);
        }

        public ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno isEscritorioEmExecucao() {
            return verificarSituacaoEscritorio();
        }
    }
}

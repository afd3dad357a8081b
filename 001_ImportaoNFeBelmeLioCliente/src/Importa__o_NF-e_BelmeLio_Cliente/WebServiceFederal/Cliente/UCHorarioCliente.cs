/*
 * Builds a schedule frame with two radio buttons, either any time or only between two hours, plus
 * two hour pickers that are enabled only while the second option is checked. The base class holds
 * the controls and the shared logic. definirHorario sets the option and keeps only the time of day
 * of each hour, and resetar returns the frame to any time at midnight. The two subclasses differ
 * only in their titles and in the one-letter code each maps to the radio buttons. Each reads a
 * code in with setDadosControles and writes it back with its getter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComunicadorWeb.UserControles;

namespace ComunicadorWeb.Controles.Busca.Cliente {
    /// <summary>
    /// Quadro de horário da guia Geral: em qualquer horário ou somente entre a hora inicial e a final.
    /// </summary>
    public class UCHorarioCliente : UserControlBase {
        protected GroupBox igpbHorario;
        protected RadioButton irdbQualquerHorario;
        protected RadioButton irdbIntervalo;
        protected DateTimePicker idtpHoraInicial;
        protected DateTimePicker idtpHoraFinal;
        private Label ilblAte;

        /// <summary>
        /// Subscribers go into the inherited onTrocouValor delegate and are called when the base
        /// class invokes it.
        /// </summary>
        public event EventHandler Horario_Collapsed {
            add { onTrocouValor += value; }
            remove { onTrocouValor -= value; }
        }

        public UCHorarioCliente(string asTitulo, string asQualquerHorario, string asIntervalo) {
            igpbHorario = new GroupBox();
            irdbQualquerHorario = new RadioButton();
            irdbIntervalo = new RadioButton();
            // The pickers start disabled, matching the any-time option that is checked below.
            idtpHoraInicial = criarHora(153);
            idtpHoraFinal = criarHora(248);
            ilblAte = new Label();

            irdbQualquerHorario.Text = asQualquerHorario;
            irdbQualquerHorario.AutoSize = true;
            // Both radios sit in igpbHorario, so checking one of them unchecks the other.
            irdbQualquerHorario.Checked = true;
            irdbQualquerHorario.Location = new Point(27, 20);
            irdbIntervalo.Text = asIntervalo;
            irdbIntervalo.AutoSize = true;
            irdbIntervalo.Location = new Point(27, 45);
            // Only the interval radio is watched. Because the two radios are exclusive, its
            // CheckedChanged fires on every switch in either direction.
            irdbIntervalo.CheckedChanged += new EventHandler(onTrocouIntervalo);
            ilblAte.Text = "até";
            ilblAte.AutoSize = true;
            ilblAte.Location = new Point(220, 49);

            igpbHorario.Text = asTitulo;
            igpbHorario.SetBounds(0, 0, 666, 78);
            igpbHorario.Controls.Add(irdbQualquerHorario);
            igpbHorario.Controls.Add(irdbIntervalo);
            igpbHorario.Controls.Add(idtpHoraInicial);
            igpbHorario.Controls.Add(ilblAte);
            igpbHorario.Controls.Add(idtpHoraFinal);
            Controls.Add(igpbHorario);
            Size = new Size(666, 78);

            relacionarEventoComHandlerAlterouValor(this);
        }

        /// <summary>
        /// The HH:mm custom format with up-down arrows lets each picker edit only hours and
        /// minutes; the date part starts as today.
        /// </summary>
        private DateTimePicker criarHora(int aiPosicaoX) {
            DateTimePicker ldtpHora = new DateTimePicker();
            ldtpHora.Format = DateTimePickerFormat.Custom;
            ldtpHora.CustomFormat = "HH:mm";
            ldtpHora.ShowUpDown = true;
            ldtpHora.Enabled = false;
            ldtpHora.SetBounds(aiPosicaoX, 45, 60, 20);
            ldtpHora.Value = DateTime.Today;
            return ldtpHora;
        }

        private void onTrocouIntervalo(object sender, EventArgs e) {
            idtpHoraInicial.Enabled = irdbIntervalo.Checked;
            idtpHoraFinal.Enabled = irdbIntervalo.Checked;
        }

        /// <summary>
        /// Define o quadro: abIntervalo marca "somente entre" as horas adtInicio e adtFim
        /// </summary>
        protected void definirHorario(bool abIntervalo, DateTime adtInicio, DateTime adtFim) {
            // Both radios are set explicitly. A change to irdbIntervalo fires onTrocouIntervalo,
            // which enables or disables the pickers before their values are written.
            irdbIntervalo.Checked = abIntervalo;
            irdbQualquerHorario.Checked = !abIntervalo;
            // Only the time of day is kept, on today's date. An hour of 08:30 on any day becomes
            // today at 08:30, so the pickers never carry the stored date.
            idtpHoraInicial.Value = DateTime.Today + adtInicio.TimeOfDay;
            idtpHoraFinal.Value = DateTime.Today + adtFim.TimeOfDay;
        }

        public override void resetar() {
            // Sets any time, with both pickers at 00:00.
            definirHorario(false, DateTime.Today, DateTime.Today);
        }
    }

    /// <summary>
    /// Horário de download das NF-e (HORARIO_DOWNLOAD_XML: D somente no intervalo, I em qualquer horário, como o motor os lê).
    /// </summary>
    public class UCHorarioDownloadNotasCliente : UCHorarioCliente {
        public UCHorarioDownloadNotasCliente() : base("Horário para download das NF-e", "Em qualquer horário", "Somente entre") {
        }

        public void setDadosControles(string asHorarioDownloadXML, DateTime adtInicio, DateTime adtFim) {
            // Only "D" selects the interval. "I", null or any other code selects any time, and
            // reading back then gives "I".
            definirHorario(asHorarioDownloadXML == "D", adtInicio, adtFim);
        }

        public string getHorarioDownloadNotas() {
            return irdbIntervalo.Checked ? "D" : "I";
        }

        /// <summary>
        /// Returns the interval radio button, the one whose checked state means "D".
        /// </summary>
        public RadioButton getRadioButtonSim() {
            return irdbIntervalo;
        }

        /// <summary>
        /// These return the live pickers; Value holds today's date plus the chosen time.
        /// </summary>
        public DateTimePicker getTextBoxDownloadNotasHoraInicial() {
            return idtpHoraInicial;
        }

        public DateTimePicker getTextBoxDownloadNotasHoraFinal() {
            return idtpHoraFinal;
        }
    }

    /// <summary>
    /// Horário de envio das NF-e ao Box-e (ENVIO_BOXE: D somente no intervalo, F em qualquer horário).
    /// </summary>
    public class UCHorarioEnvioNotasCliente : UCHorarioCliente {
        public UCHorarioEnvioNotasCliente() : base("Horário para envio das NF-e ao escritório", "Em qualquer horário", "Somente entre") {
        }

        public void setDadosControles(string asEnvioBoxe, DateTime adtInicio, DateTime adtFim) {
            // Only "D" selects the interval; any other value, including null, reads back as "F".
            definirHorario(asEnvioBoxe == "D", adtInicio, adtFim);
        }

        public string getEnvioBoxe() {
            return irdbIntervalo.Checked ? "D" : "F";
        }

        /// <summary>
        /// The same test that makes getEnvioBoxe return "D".
        /// </summary>
        public bool isEntregouBoxESelecionado() {
            return irdbIntervalo.Checked;
        }

        public DateTimePicker getTextBoxEnvioNotasHoraInicial() {
            return idtpHoraInicial;
        }

        public DateTimePicker getTextBoxEnvioNotasHoraFinal() {
            return idtpHoraFinal;
        }
    }
}

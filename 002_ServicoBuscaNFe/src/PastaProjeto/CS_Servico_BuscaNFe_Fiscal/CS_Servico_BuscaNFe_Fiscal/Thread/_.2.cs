/*
 * Runs on a 30-second cycle, reads one pending command record through ioDao and acts on its code:
 * 1, 2, 3 and 5 each set global flags and log, and other codes are ignored. depoisConexao must
 * build ioDao and ioServico from the live connection before processoThread runs, because 쎟 and
 * atualizarDataExecucao both use them. Commands 1 (second branch), 3 and 5 are reset to 0 and
 * saved so they are not repeated; case 2 and the message branch of case 1 leave the record as it
 * is. Each cycle ends by stamping the current time into a control row.
 */
using System;
using System.Data;
using System.Threading;
using ConexoesDBODBC;
using Uteis.Comum;

namespace 쎦
{
    public class 쌽 : b
    {
        private 쌬 ioDao;

        private 썤 ioServico;

        public 쌽(bool obOpcao, String osParametro) : base(a.j.썼썓(), 1, obOpcao, osParametro)
        {
        }

        protected override void antesExecutar()
        {
            base.antesExecutar();
        }

        protected override void depoisConexao()
        {
            base.depoisConexao();
            this.ioDao = new 쌬(base.iConexao);
            this.ioServico = new 썤(this.ioDao);
        }

        protected override void 썫()
        {
        }

        protected override void processoThread()
        {
            base.iiSegundosAguardar = 30;
            base.isConexao = global::쎦.쎦.ao();
            base.isUsuario = a.j.썄();
            base.isSenha = a.j.썘();
            base.ibConectaNoCiclo = false;
            this.쎟();
            this.atualizarDataExecucao();
        }

        public void 쎟()
        {
            // A null result means no pending command, and the cycle goes straight on to the date
            // stamp.
            썽 comando = this.ioDao.썴();
            if (comando != null)
            {
                switch (comando.썛())
                {
                    case 1:
                        {
                            global::쎦.쎦.쎙(true);
                            // When 쎦.쎦.썝() holds, the command is not run here; a message carrying
                            // a.j.썼썐() is stored instead, which is the value 쎚.processoThread
                            // waits for before raising its event, and the command record stays
                            // unchanged.
                            if (global::쎦.쎦.썝())
                            {
                                this.쎦(a.j.썼쎛(), 1);
                                쌰 mensagem = new 쌰();
                                mensagem.쎦(a.j.썼썐());
                                this.ioDao.쎦(mensagem);
                                return;
                            }
                            this.쎦(a.j.썼썱(), 1);
                            global::쎦.썼.썛();
                            // Setting the code to 0 and saving it marks the command as handled, so
                            // the next cycle does not act on it again.
                            comando.썫(0);
                            this.ioDao.쎦(comando);
                            return;
                        }
                    case 2:
                        {
                            global::쎦.쎦.쎙(true);
                            this.쎦(a.j.썼쌷(), 1);
                            return;
                        }
                    case 3:
                        {
                            global::쎦.쎦.쎙(false);
                            this.쎦(a.j.썼쎓(), 1);
                            썙 atualizacao = new 썙(this.ioDao);
                            if (atualizacao.쎦().ibSucesso)
                            {
                                this.쎦(a.j.썼썞(), 1);
                                global::쎦.썼.쌭();
                                global::쎦.썼.썛(true);
                            }
                            else if (!global::쎦.쎦.썝())
                            {
                                this.쎦(a.j.썼쎣(), 1);
                                this.executarThreadUnica();
                            }
                            comando.썫(0);
                            this.ioDao.쎦(comando);
                            return;
                        }
                    case 5:
                        {
                            global::쎦.쎦.썴(true);
                            this.쎦(a.j.썼썯(), 1);
                            global::쎦.썼.쌵();
                            this.쎦(a.j.썼썠(), 1);
                            // The wait factor is read before the record is reset; aguardarReinicio
                            // multiplies it by 90 to get seconds.
                            long tempoEspera = comando.쎍();
                            this.쎦(a.j.썼썻(), 1);
                            Thread.Sleep(30000);
                            // The reset is saved before the connection is closed, since ioDao
                            // needs the connection to write it.
                            comando.썫(0);
                            this.ioDao.쎦(comando);
                            if ((object)base.iConexao != null)
                            {
                                base.iConexao.desconectar();
                            }
                            this.쎦(a.j.썼쎊(), 1);
                            this.aguardarReinicio(tempoEspera);
                            this.쎦(a.j.썼썌(), 1);
                            return;
                        }
                }
            }
        }

        private Retorno processarPendencias()
        {
            this.ioDao.쎙();
            return this.ioServico.썫();
        }

        private void executarThreadUnica()
        {
            if (global::쎦.쎦.l)
            {
                // The pass is started and then joined, so 쎟 does not return until 쌻 finishes.
                쌻 thread = new 쌻();
                thread.ibExecucaoUnica = true;
                thread.iniciarThread();
                thread.aguardarThreadFinalizada();
            }
        }

        private void atualizarDataExecucao()
        {
            // Only row 0 is used, so an empty result throws IndexOutOfRangeException; GetChanges
            // sends back only the modified row.
            using (DataTable dt = base.iConexao.getDadosSelect(global::쎦.썷.쎦(), a.j.쌭쌮()))
            {
                DataRow obj = dt.Rows[0];
                썷 controle = new 썷(obj);
                controle.쎦(Uteis.Comum.Utils.getDateTimeAtualMilisegundosTrucados());
                controle.alteraDataRow(obj);
                base.iConexao.updateDataTable(dt.GetChanges(), global::쎦.썷.쎦());
            }
        }

        /// <summary>
        /// Blocks the thread: it first waits tempoEspera × 90 seconds in one-second sleeps (2 gives
        /// 180 s), then tries one restart. If that fails it retries every 600 seconds while under
        /// 86,400 seconds, which allows up to 143 more tries, and throws if none succeeds.
        /// </summary>
        private void aguardarReinicio(long tempoEspera)
        {
            long segundosEspera = tempoEspera * 90L;
            long contador = 0L;
            long tempoTotal = 0L;
            long intervaloTentativa = 600L;
            long tempoMaximo = 86400L;
            bool reiniciado = false;
            this.쎦(a.j.썼쎞() + Convert.ToString(segundosEspera), 1);
            while (contador < segundosEspera)
            {
                contador++;
                Thread.Sleep(1000);
            }
            reiniciado = this.tentarReiniciar();
            if (!reiniciado)
            {
                this.쎦(a.j.썼쎀(), 1);
                contador = 0L;
                while (!reiniciado && tempoTotal < tempoMaximo)
                {
                    if (contador >= intervaloTentativa)
                    {
                        contador = 0L;
                        reiniciado = this.tentarReiniciar();
                    }
                    contador++;
                    tempoTotal++;
                    Thread.Sleep(1000);
                }
            }
            if (!reiniciado)
            {
                throw new Exception(a.j.썼쎨());
            }
        }

        /// <summary>
        /// Clears the 쎦.쎦.썴 flag set by command 5, calls 썼.썫(true) and reports 썼.쎦(); any exception
        /// counts as a failed attempt, so the retry loop keeps going.
        /// </summary>
        private bool tentarReiniciar()
        {
            try
            {
                global::쎦.쎦.썴(false);
                global::쎦.썼.썫(true);
                if (global::쎦.썼.쎦())
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}

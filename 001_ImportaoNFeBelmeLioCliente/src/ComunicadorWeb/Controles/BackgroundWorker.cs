namespace ControlObjectsLibrary
{
    using System;
    using System.ComponentModel;
    using ComunicadorWeb.Controles;

    /// <summary>
    /// BackgroundWorker das telas: o BackGroundWorkerCW, que repete o trabalho a cada intervalo enquanto não é cancelado,
    /// com os nomes usados pelos controles das telas.
    /// </summary>
    public class BackgroundWorker : ComunicadorWeb.WebServiceFederal.BackGroundWorkerCW
    {
        public delegate void DoWorkHandler(object sender, DoWorkEventArgs e);
        public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedHandler(object sender, RunWorkerCompletedEventArgs e);

        public BackgroundWorker(ControleAplicacao aControleAplicacao) : base(aControleAplicacao)
        {
        }

        public DoWorkHandler onDoWork
        {
            set { iDoWork = value == null ? null : new CallBackDoWork(value); }
        }

        public ProgressChangedHandler onProgressChanged
        {
            set { iProgressChanged = value == null ? null : new CallBackProgressChanged(value); }
        }

        public RunWorkerCompletedHandler onRunWorkerCompleted
        {
            set { iRunWorkerCompleted = value == null ? null : new CallBackRunWorkerCompleted(value); }
        }

        /// <summary> liga o trabalho, o progresso e a conclusão definidos </summary>
        public void inicializarTimer()
        {
            InicializaEventos();
        }

        /// <summary> intervalo entre as repetições do trabalho </summary>
        public void definirSegundos(int aiSegundos)
        {
            SegundosAguardar = aiSegundos;
        }
    }
}

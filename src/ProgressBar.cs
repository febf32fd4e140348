/*
 * A fixed modal-style dialog that drives an IWorker and mirrors its progress. The constructor
 * subscribes to the worker's events, and the worker starts once the dialog is shown. Events
 * arriving from the worker thread are passed to the form's thread with Invoke. Completion sets
 * DialogResult to OK and closes the dialog; the Abort button unsubscribes, stops the worker and
 * closes with Cancel.
 */
using System;
using System.Windows.Forms;

using Gif.Components;

namespace AViD
{
    /// <summary>
    /// Class that shows a progress bar form for the GIF builder.
    /// </summary>
    public partial class ProgressBar : Form
    {
        #region Fields

        /// <summary>
        /// The worker class to interface with.
        /// </summary>
        private readonly IWorker m_worker;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the form.
        /// </summary>
        /// <param name="worker">The worker to get progress information from.</param>
        public ProgressBar(IWorker worker)
        {
            InitializeComponent();

            m_worker = worker;
            // Subscribing before Work ensures no early Progress or Complete event is missed.
            m_worker.Progress += ProgressBar_Progress;
            m_worker.Complete += ProgressBar_Complete;
        }

        #endregion

        #region Methods

        #region Event Handlers

        /// <summary>
        /// Starts the worker once the dialog is shown, so its events reach a dialog that exists.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_worker.Work();
        }

        /// <summary>
        /// Handles the Click event of the btnAbort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Unsubscribing before Abort means the Complete event that the stopping worker still
            // raises never reaches this closing form.
            m_worker.Progress -= ProgressBar_Progress;
            m_worker.Complete -= ProgressBar_Complete;
            m_worker.Abort();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the Complete event of the worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ProgressBar_Complete(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the handler has run on the form's thread.
                this.Invoke(new EventHandler(ProgressBar_Complete), sender, e);
            }
            else if (!this.IsDisposed)
            {
                // Disabling Abort first stops a late click from aborting a build that has already
                // finished.
                btnAbort.Enabled = false;

                m_worker.Progress -= ProgressBar_Progress;
                m_worker.Complete -= ProgressBar_Complete;

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Handles the Progress event of the worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressEventArgs"/> instance containing the event data.</param>
        private void ProgressBar_Progress(object sender, ProgressEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<ProgressEventArgs>(ProgressBar_Progress), sender, e);
            }
            else if (!this.IsDisposed)
            {
                // The fraction becomes a percentage on the default 0 to 100 bar; 0.25 shows as 25.
                // The disposed check above skips events that arrive after the dialog has closed.
                pbProgress.Value = (int)(e.PercentComplete * 100);
            }
        }

        #endregion

        #endregion
    }
}

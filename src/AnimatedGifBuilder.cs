/*
 * Renders one full turn of the scene into a looping animated GIF on a background thread. Work
 * starts a thread that runs _Build. For each frame, _Build turns the shared Camera by an equal
 * slice of a circle, takes a screenshot from the form on the form's own thread, adds it to the
 * encoder and raises Progress. Abort sets a flag that the loop checks between frames and, off
 * the form's thread, waits for the thread. One lock object guards the abort flag, the thread
 * reference, the stored exception, the event switch and the handler list. Complete is raised on
 * the worker thread whether the build finishes, aborts or fails.
 */
using System;
using System.Drawing;

using Gif.Components;

using Microsoft.DirectX;

namespace AViD
{
    /// <summary>
    /// Class that exports an animation out to an animated GIF file.
    /// </summary>
    public class AnimatedGifBuilder : IWorker
    {
        #region Constants

        /// <summary>
        /// Default join time, in milliseconds
        /// </summary>
        private const int DEFAULT_JOIN_TIME = 5000;

        #endregion

        #region Fields

        /// <summary>
        /// The thread lock
        /// </summary>
        private object m_objThreadLock = new object();

        /// <summary>
        /// Abort the build?
        /// </summary>
        private bool m_blnAbortBuild;

        /// <summary>
        /// Enable events?
        /// </summary>
        private bool m_blnEnableEvents;

        /// <summary>
        /// Handlers for class events
        /// </summary>
        private System.ComponentModel.EventHandlerList m_Handlers;

        /// <summary>
        /// The thread that does the work
        /// </summary>
        private System.Threading.Thread m_Thread;

        /// <summary>
        /// The exception that's occurred during processing, if any.
        /// </summary>
        private Exception m_Exception;

        /// <summary>
        /// The file to output to
        /// </summary>
        private readonly string m_strFileName;

        /// <summary>
        /// The number of frames 
        /// </summary>
        private readonly int m_intNumberOfFrames;

        /// <summary>
        /// The delay between frames
        /// </summary>
        private readonly int m_intDelayBetweenFrames;

        /// <summary>
        /// The form that the AViD is occurring on
        /// </summary>
        private readonly AViD m_formAViD;

        /// <summary>
        /// The camera to use to generate the output images
        /// </summary>
        private readonly Camera m_Camera;

        /// <summary>
        /// The current frame being processed
        /// </summary>
        private int m_intCurrentFrame;

        /// <summary>
        /// The key for the complete event
        /// </summary>
        private object m_objCompleteEventHandler = new object();

        /// <summary>
        /// The key for the progress event
        /// </summary>
        private object m_objProgressEventHandler = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the writer class
        /// </summary>
        /// <param name="strFileName">The file name of the file to write the output out to</param>
        /// <param name="intNumberOfFrames">The number of frames to render</param>
        /// <param name="intDelayBetweenFrames">The delay, in ms, between frames</param>
        /// <param name="formAViD">The form that the animation is occurring on</param>
        /// <param name="camera">The camera to be used to generate the rotation in the images</param>
        public AnimatedGifBuilder(string strFileName, int intNumberOfFrames, int intDelayBetweenFrames,
            AViD formAViD, Camera camera)
        {
            // A new builder has no thread, so IsWorking is false and Work may be called at once;
            // events start enabled.
            m_blnAbortBuild = false;
            m_blnEnableEvents = true;
            // Handlers are stored under two private key objects, one for Complete and one for
            // Progress, so both events share one list.
            m_Handlers = new System.ComponentModel.EventHandlerList();
            m_Thread = null;

            m_strFileName = strFileName;
            m_intNumberOfFrames = intNumberOfFrames;
            m_intDelayBetweenFrames = intDelayBetweenFrames;
            m_formAViD = formAViD;
            m_Camera = camera;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines if events are enabled for this class.
        /// </summary>
        public bool EnableEvents
        {
            get
            {
                lock (m_objThreadLock)
                {
                    return m_blnEnableEvents;
                }
            }
            set
            {
                lock (m_objThreadLock)
                {
                    // The switch can only change while no build is running, so a build keeps the
                    // setting it started with.
                    if (!IsWorking)
                    {
                        m_blnEnableEvents = value;
                    }
                }
            }
        }

        /// <summary>
        /// Is the anitmated GIF builder currently working on generating a new GIF?
        /// </summary>
        public bool IsWorking
        {
            get
            {
                lock (m_objThreadLock)
                {
                    // A thread that has returned from _Build counts as not working, even before
                    // its reference is cleared.
                    return m_Thread != null && m_Thread.IsAlive;
                }
            }
        }

        /// <summary>
        /// The exception which has occurred in the thread, if any.
        /// </summary>
        public Exception Exception
        {
            get
            {
                lock (m_objThreadLock)
                {
                    return m_Exception;
                }
            }
            protected set
            {
                lock (m_objThreadLock)
                {
                    // Only the worker's catch block sets this, and other threads read it after
                    // Complete, so both sides take the lock.
                    m_Exception = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Aborts the worker process
        /// </summary>
        public void Abort()
        {
            if (IsWorking)
            {
                // The worker reads the flag only after each frame, so it first finishes the frame
                // in progress; it still closes the file and raises Complete.
                AbortBuild = true;

                // The thread is read once through the locked property, so the join works on a
                // single reference.
                System.Threading.Thread thd = Thread;
                // On the form's thread the worker may be waiting for that thread to take a
                // screenshot, so the join is left out there and the worker stops after its frame.
                if (thd != null && m_formAViD.InvokeRequired)
                {
                    // Waits on the calling thread for at most DEFAULT_JOIN_TIME, 5000 ms.
                    thd.Join(DEFAULT_JOIN_TIME);
                }

                // The reference is kept while the thread still runs, so IsWorking reports it.
                if (thd == null || !thd.IsAlive)
                {
                    Thread = null;
                }
            }
        }

        /// <summary>
        /// Starts the worker
        /// </summary>
        public void Work()
        {
            // The check and the start run under one lock, which the nested IsWorking and
            // AbortBuild calls re-enter, so two callers cannot both pass the check.
            lock (m_objThreadLock)
            {
                // A running build, even one that has been told to abort, makes this throw.
                // Otherwise the flag is cleared and a new thread is started.
                if (IsWorking)
                {
                    throw new ArgumentException("Existing thread still exists, thus the build was aborted.");
                }
                else
                {
                    AbortBuild = false;
                    // An error from an earlier build on this instance is cleared.
                    Exception = null;
                    m_Thread = new System.Threading.Thread(_Build);
                    m_Thread.Start();
                }
            }
        }

        /// <summary>
        /// Event fired when the file is completed.
        /// </summary>
        public event EventHandler Complete
        {
            add
            {
                // Adding and removing handlers take the lock, so concurrent subscriptions cannot
                // interleave.
                lock (m_objThreadLock) { m_Handlers.AddHandler(m_objCompleteEventHandler, value); }
            }
            remove
            {
                lock (m_objThreadLock) { m_Handlers.RemoveHandler(m_objCompleteEventHandler, value); }
            }
        }

        /// <summary>
        /// Event fired when the file has progressed in theh building process.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress
        {
            add
            {
                lock (m_objThreadLock) { m_Handlers.AddHandler(m_objProgressEventHandler, value); }
            }
            remove
            {
                lock (m_objThreadLock) { m_Handlers.RemoveHandler(m_objProgressEventHandler, value); }
            }
        }

        #region Protected Properties

        /// <summary>
        /// Indicates whether or not the saving process should be aborted.
        /// </summary>
        protected bool AbortBuild
        {
            get
            {
                lock (m_objThreadLock)
                {
                    return m_blnAbortBuild;
                }
            }
            set
            {
                lock (m_objThreadLock)
                {
                    m_blnAbortBuild = value;
                }
            }
        }

        /// <summary>
        /// The thread which builds the file
        /// </summary>
        protected System.Threading.Thread Thread
        {
            get
            {
                lock (m_objThreadLock)
                {
                    return m_Thread;
                }
            }
            set
            {
                lock (m_objThreadLock)
                {
                    m_Thread = value;
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Sends progress about the build
        /// </summary>
        protected void SendProgress()
        {
            double dblPercentComplete;
            // Fraction of frames done, clamped to 0..1; a frame count of zero or less reports 1.
            // With 20 frames and the loop at index 5, this sends 0.25.
            if (m_intNumberOfFrames > 0)
            {
                dblPercentComplete = (double)m_intCurrentFrame / m_intNumberOfFrames;
            }
            else
            {
                dblPercentComplete = 1;
            }

            OnProgress(new ProgressEventArgs(Math.Max(0, Math.Min(dblPercentComplete, 1))));
        }

        /// <summary>
        /// Raises the Progress event.
        /// </summary>
        /// <param name="e">The <see cref="ProgressEventArgs"/> instance containing the event data.</param>
        protected void OnProgress(ProgressEventArgs e)
        {
            // Handlers run on the raising thread, which during a build is the worker, so UI
            // subscribers must marshal to their own thread.
            if (EnableEvents)
            {
                // The list gives the combined delegate for the key, or null when nobody has
                // subscribed.
                EventHandler<ProgressEventArgs> handler = m_Handlers[m_objProgressEventHandler] as EventHandler<ProgressEventArgs>;
                if (handler != null) { handler(this, e); }
            }
        }

        /// <summary>
        /// Raises the Complete event.
        /// </summary>
        protected void OnComplete()
        {
            if (EnableEvents)
            {
                EventHandler handler = m_Handlers[m_objCompleteEventHandler] as EventHandler;
                if (handler != null) { handler(this, EventArgs.Empty); }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does the actual building of the GIF.
        /// </summary>
        private void _Build()
        {
            // Only this thread writes the frame counter, and SendProgress reads it.
            m_intCurrentFrame = 0;

            AnimatedGifEncoder gif = new AnimatedGifEncoder();
            try
            {
                // Start opens the output file. If this throws, the exception is stored, and
                // finally still calls Finish and raises Complete.
                gif.Start(m_strFileName);
                gif.SetDelay(m_intDelayBetweenFrames);
                // A repeat count of 0 makes the GIF loop endlessly.
                gif.SetRepeat(0);

                // Bound to the form so that Invoke can run it on the thread that owns the form,
                // with both flags true: selected figures are shown and a fresh render is forced.
                GetScreenShotHandler GetScreen = m_formAViD.GetScreenShot;

                const double dblFullAngle = Math.PI * 2;
                // Each step is 2π divided by the frame count. With 36 frames that is about 0.1745
                // radians, ten degrees. The camera turns before the first capture, so frame one
                // already shows one step, and the last frame is back at the starting view.
                float fltRotateAngle = (float)dblFullAngle / m_intNumberOfFrames;
                for (m_intCurrentFrame = 0; m_intCurrentFrame < m_intNumberOfFrames; m_intCurrentFrame++)
                {
                    // Only the horizontal angle is used, so the camera circles its up direction. A
                    // rotation-locked camera does not move, and every frame then shows the same
                    // view.
                    m_Camera.Rotate(fltRotateAngle, 0);

                    // The bitmap returned by the form is disposed once the encoder has added it.
                    using (Bitmap image = (Bitmap)m_formAViD.Invoke(GetScreen, true, true))
                    {
                        gif.AddFrame(image);
                    }

                    // The report uses the loop index, so with 10 frames the reports run from 0 to
                    // 0.9, and Complete marks the end.
                    SendProgress();

                    if (AbortBuild)
                    {
                        // Returning still runs finally, so an aborted build leaves a shorter but
                        // properly closed GIF.
                        return;
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are kept for callers rather than rethrown, because an unhandled exception
                // on a worker thread would end the process.
                Exception = error;
            }
            finally
            {
                // Finish writes the end of the GIF. Complete follows on every path, so subscribers
                // check Exception to tell failure from success.
                gif.Finish();
                OnComplete();
            }
        }

        #endregion

        #endregion

        #region Inner Structures

        /// <summary>
        /// Delegate which is used to get the screen shot.
        /// </summary>
        /// <param name="blnShowSelectedFigures">Indicates whether or not to show selected figures.</param>
        /// <param name="blnForceRender">Indicates whether or not to force a render.</param>
        /// <returns>The screen shot.</returns>
        public delegate Bitmap GetScreenShotHandler(bool blnShowSelectedFigures, bool blnForceRender);

        #endregion
    }
}

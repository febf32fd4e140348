using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AViD.Tests
{
    /// <summary>
    /// Runs every test body on one STA thread, as the program runs its forms, and reaches the
    /// form's private members.
    /// </summary>
    internal static class TestHost
    {
        private static readonly BlockingCollection<Action> s_queue = new BlockingCollection<Action>();

        static TestHost()
        {
            Thread thread = new Thread(() => { foreach (Action action in s_queue.GetConsumingEnumerable()) { action(); } });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim()) {
                s_queue.Add(() => {
                    try { action(); } catch (Exception e) { error = e; } finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) { ExceptionDispatchInfo.Capture(error).Throw(); }
        }

        /// <summary>
        /// Runs the action with a main form started as Program.Main starts it.
        /// </summary>
        public static void WithForm(Action<AViD> action)
        {
            Run(() => {
                using (AViD avid = new AViD()) {
                    avid.InitializeGraphics();
                    avid.Show();
                    Application.DoEvents();
                    action(avid);
                    avid.Close();
                }
            });
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try {
                return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Builds a dendrimer through the Build tab's controls and button.
        /// </summary>
        public static void Build(AViD avid, string coreButton, int intBranches, bool blnTwoDimensional = false)
        {
            Get<RadioButton>(avid, coreButton).Checked = true;
            Get<NumericUpDown>(avid, "numBranchCount").Value = intBranches;
            Get<RadioButton>(avid, blnTwoDimensional ? "rbTwoDimensional" : "rbThreeDimensional").Checked = true;
            Get<Button>(avid, "btnBuild").PerformClick();
        }

        /// <summary>
        /// Renders twice: the first frame sets the camera that the second one draws with.
        /// </summary>
        public static void Render(AViD avid)
        {
            avid.Render();
            avid.Render();
            Application.DoEvents();
        }
    }
}

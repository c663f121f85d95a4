using System;
using System.Windows.Forms;

namespace UsableEROPSAlternatesSpecifier.My
{
    /// <summary>
    /// The VB application model's part this program uses: its start (the application and its
    /// settings started, then SpecifyApts as the main form; SpecifyApts reads the .ini argument
    /// itself) and the default form instances.
    /// </summary>
    internal static class MyProject
    {
        [STAThread]
        internal static void Main()
        {
            // No UI synchronization context: Mono's web requests started on the UI thread post
            // their connection work to it, so the forms' next synchronous call there (TestConnect)
            // would wait for a connection that the blocked UI thread never hands back.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            ASConfiguration.EApplication.StartApplication(SelnoTix.Domain.ManagerFactory.MManagerFactory.Instance);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Forms.SpecifyApts);
        }

        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private SpecifyApts m_SpecifyApts;

            /// <summary>The default instance, made anew once the last one was disposed.</summary>
            public SpecifyApts SpecifyApts
            {
                get
                {
                    if (m_SpecifyApts == null || m_SpecifyApts.IsDisposed)
                        m_SpecifyApts = new SpecifyApts();
                    return m_SpecifyApts;
                }
            }
        }
    }
}

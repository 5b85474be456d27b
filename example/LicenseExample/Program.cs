using System;
using System.IO;
using System.Windows.Forms;
using EldaVo.LicenseManager;
using EldaVo.Objects;

namespace LicenseExample
{
    /// <summary>The code-entry dialog for the application licence, with a trial allowed.</summary>
    class ActivationForm : LicenseActivationForm<ApplicationLicenseService>
    {
        public ActivationForm() : base("License Example", true) { }
    }

    /// <summary>The licence-file dialog for the application licence.</summary>
    class ActivationForm2 : LicenseActivationForm2<ApplicationLicenseService>
    {
        public ActivationForm2() : base("License Example", true) { }
    }

    /// <summary>
    /// Opens the activation dialog for football and, once it is closed, prints the state of the
    /// application licence. Given "file &lt;public-key.xml&gt; &lt;customer-id&gt;", it opens
    /// LicenseActivationForm2 instead, with the key that licence files are checked with and the
    /// customer they are issued to (what the program's sign-in service gives).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SportContextInstance.Sport = new FootballSportContext();
            if (args.Length > 0)
            {
                LicenseServiceBase.pubKey = File.ReadAllText(args[1]);
                LicenseServiceBase.customerId = args[2];
            }

            using (Form form = args.Length > 0 ? (Form)new ActivationForm2() : new ActivationForm())
            {
                form.ShowDialog();
            }

            ApplicationLicenseService licence = ApplicationLicenseService.Instance;
            Console.WriteLine("InDemoMode: " + licence.InDemoMode);
            Console.WriteLine("DemoDaysRemaining: " + licence.DemoDaysRemaining);
            Console.WriteLine("LicensedApplications: " + licence.LicensedApplications);
        }
    }
}

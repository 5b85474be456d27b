using System;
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
    /// Opens the activation dialog for football (LicenseActivationForm2 when given any argument)
    /// and, once it is closed, prints the state of the application licence.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SportContextInstance.Sport = new FootballSportContext();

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

using System;
using System.Windows.Forms;
using SollaDex.BLL;

namespace SollaDex
{
    static class Program
    {
        /// <summary>
        /// Shows the Template Parameters dialog for the template file given, or for a new, empty
        /// template.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            frmTemplateParameters form = new frmTemplateParameters();
            if (args.Length > 0)
            {
                Master.LoadTemplate(args[0]);
                form.TemplatePath = args[0];
            }
            Application.Run(form);
        }
    }
}

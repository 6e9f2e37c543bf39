/*
 * Opens the settings dialog on a session with empty strings and fresh default settings, then
 * prints the resulting settings to the console as indented JSON.
 */
using System;
using Newtonsoft.Json;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var session = new AppSession("", "", new AppSettings());
            using (var form = new FrmRwLoozapComSetting(session))
            {
                form.ShowDialog();
            }
            Console.WriteLine(JsonConvert.SerializeObject(session.Cfg, Formatting.Indented));
        }
    }
}

using System;
using System.Windows;

namespace JaldeNor
{
    /// <summary>
    /// The start: the application with its strings and images, and the main window. A .plc path on
    /// the command line is opened when the window has loaded.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            app.Resources.MergedDictionaries.Add((ResourceDictionary)LoadComponent(new Uri("/JaldeNor;component/src/Kamus.xaml", UriKind.Relative)));
            if (args.Length > 0)
            {
                Project.openfile = args[0];
                Project.ShellExecute = true;
            }
            app.Run(new Utama());
        }
    }
}

using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

public class LauncherTests
{
    static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

    // Runs the job while a timer closes each message box it shows; returns the last box's caption.
    static string ClosingBoxes(Action job)
    {
        string caption = null;
        using (Timer timer = new Timer { Interval = 300 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { caption = f.Text; f.Close(); break; }
            };
            timer.Start();
            job();
        }
        return caption;
    }

    [Fact]
    public void LaunchStartsJavaOnTheJarWithTheArguments()
    {
        // Java ships beside the running exe, the test host's here; started from another folder, it is still found.
        string app = Application.StartupPath, log = Path.Combine(app, "javaw.log");
        Directory.CreateDirectory(Path.Combine(app, "jre/bin"));
        File.Copy(Path.Combine(Stubs, "jre/bin/javaw.exe"), Path.Combine(app, "jre/bin/javaw.exe"), true);
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Program.arguments = "ITEM1 ITEM2";
        try
        {
            ClosingBoxes(() => Application.Run(new Start_Program()));
            // The jar is named after the running exe: the test host's here, windowsformsapplication1.dll for the program.
            string jar = Regex.Escape(Path.GetFileNameWithoutExtension(Application.ExecutablePath).ToLower() + ".dll");
            Assert.Matches(@"^-Xms1024m -Xmx1024m -jar \S*" + jar + " ITEM1 ITEM2", File.ReadAllText(log));
        }
        finally
        {
            Directory.Delete(Path.Combine(app, "jre"), true);
            File.Delete(log);
        }
    }

    [Fact]
    public void LicenceCheckRefusedByTheServerReturnsFalse()
    {
        bool active = true;
        ClosingBoxes(() => active = new Start_Program().checkAttivazione());
        Assert.False(active);
    }

    [Fact]
    public void LaunchWithoutJavaShowsTheErrorBoxAndEnds()
    {
        Assert.Equal("ERROR", ClosingBoxes(() => Application.Run(new Start_Program())));
    }
}

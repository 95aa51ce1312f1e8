/*
 * A borderless splash form that, on load, starts the bundled Java runtime on a jar named after
 * this executable and then exits the application. The jar name is the executable's lowercased file
 * name with ".exe" replaced by ".dll", followed by Program.arguments and the machine's
 * MachineGuid. checkAttivazione separately queries a remote page with the MachineGuid and the app
 * name, returning false on one response marker and writing the GUID to the registry on another.
 */
using System;

using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.Threading;
using System.Diagnostics;
using System.IO;

namespace WindowsFormsApplication1
{
    public class Start_Program : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;

        public Start_Program()
        {
            InitializeComponent();
        }

        public bool checkAttivazione()
        {

            string MachineGuid = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\{6AC44-2F03-4431-B4FD-889BC837521F}\", "appPath", null);
            string MachineGuid1 = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null);



            // A missing MachineGuid is replaced by a fixed placeholder so the query string still
            // carries a value.
            if (String.IsNullOrEmpty(MachineGuid1))
                MachineGuid1 = "nonumber";
            try
            {
                MessageBox.Show(Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf('\\') + 1).ToLower());
                System.Net.WebClient myWebC = new System.Net.WebClient();


                string Vreturn = myWebC.DownloadString("http://www.licensing.example/attivazione.aspx?windowsserial=" + MachineGuid1 + "&app=" + Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf('\\') + 1).ToLower());
                // A response containing neither marker, or a download failure caught below, leaves
                // the method returning true.
                if (Vreturn.IndexOf("stoputilizzo!!") > -1)
                {
                    //disattiva!!!
                    return false;




                }
                else if (Vreturn.IndexOf("attivapure!!") > -1)
                {

                    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\{6AC44-2F03-4431-B4FD-889BC837521F}\", "appPath", MachineGuid1);


                }
            }
            catch (Exception ex4)
            {
                MessageBox.Show(ex4.StackTrace);


            }
            return true;
        }

        private void Start_Program_Load(object sender, EventArgs e)
        {
            try
            {

                Process myProcess = new Process();


                string MachineGuid = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null);

                // Pumping pending messages before the pause lets the form paint its "Starting...."
                // label before the launch.
                Application.DoEvents();
                Thread.Sleep(500);
                myProcess.StartInfo.FileName = Path.Combine(Application.StartupPath, @"jre\bin\javaw.exe");

                // For an executable at C:\App\MyTool.EXE the jar argument becomes mytool.dll,
                // resolved against the working directory set next; the heap is fixed at 1024 MB.
                myProcess.StartInfo.Arguments = " -Xms1024m -Xmx1024m -jar " + Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf('\\') + 1).ToLower().Replace(".exe", ".dll") + " " + Program.arguments + " " + MachineGuid;
                myProcess.StartInfo.WorkingDirectory = Application.StartupPath;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                myProcess.Start();
                Thread.Sleep(300);



            }
            catch (Exception)
            {
                MessageBox.Show(null, "C'è stato un problema nell'esecuzione della applicazione contattare supporto tecnico support@licensing.example", "ERROR",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
            }


            // Exit runs whether or not the launch succeeded, and the started process is not
            // awaited.
            Application.Exit();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(71, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Starting....";
            // 
            // Start_Program
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Start_Program";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Starter";
            this.Load += new EventHandler(this.Start_Program_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

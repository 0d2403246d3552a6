/*
 * Starts the Windows Forms application. It installs handlers that append unhandled exceptions to
 * Errors\Exceptions.xml beside the executable, seeds that file if it is absent, and stops a second
 * instance through a named mutex. Users who are not administrators get a relaunch of the program
 * with elevation. With administrator rights it builds the main form, opens a file named on the
 * command line, and runs the message loop on a start window given that form. It also declares the
 * program's mode enums.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.LookAndFeel;
using System.Xml;
using System.Security.Principal;
using System.IO;
using System.Threading;
using System.Reflection;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace DXWindowsApplication2
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Sends UI-thread exceptions to Application_ThreadException instead of the default
            // dialog. It must run before any window exists, or it throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException+=new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SkinManager.EnableFormSkins();
            OfficeSkins.Register();
            BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");//解决新增一个皮肤时运行软件报错!
            bool mult;
            // The mutex is named after the assembly's full name, so all copies of this build share
            // it. mult is true only for the process that created it.
            Mutex m = new Mutex(false, System.Reflection.Assembly.GetExecutingAssembly().FullName, out mult);
            
            // Runs before the duplicate check, so even a rejected second instance seeds a missing
            // log file.
            ThreadXML();
            if (!mult)
            {
                System.Windows.Forms.MessageBox.Show("The application is running.", "Tips", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // No message loop runs yet, so the return is what ends this process.
                Application.Exit();
                return;
            }

            WindowsIdentity winId = WindowsIdentity.GetCurrent();
            WindowsPrincipal pricipal = new WindowsPrincipal(winId);
            String[] args = System.Environment.GetCommandLineArgs();
            if (pricipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Application.EnableVisualStyles();

                Form1 mainForm = new Form1();
                Start startWindow = new Start(mainForm);
                // args[0] is the executable path. For app.exe C:\data\a.txt, args[1] is
                // C:\data\a.txt, which is loaded before the loop starts.
                if (args.Length > 1)
                {
                    mainForm.openNewDocument(args[1]);
                }
                // The application ends when the start window closes, since it is the loop's main
                // form.
                Application.Run(startWindow);
            }
            else
            {
                System.Diagnostics.ProcessStartInfo proInfo = new System.Diagnostics.ProcessStartInfo();
                proInfo.UseShellExecute = true;
                proInfo.WorkingDirectory = Environment.CurrentDirectory;
                proInfo.FileName = Application.ExecutablePath;
                // runas asks for elevation through the UAC prompt and needs UseShellExecute set to
                // true.
                proInfo.Verb = "runas";
                if (args.Length > 1)
                {
                    // Only the first argument is forwarded, quoted so that a path with spaces
                    // stays one argument.
                    proInfo.Arguments = "\"" + args[1] + "\"";
                }
                System.Diagnostics.Process.Start(proInfo);
                Application.Exit();
            }
            // Keeps the mutex reachable until Main ends. Otherwise the JIT may treat m as dead
            // early, and collection could close the handle and admit a second instance.
            GC.KeepAlive(m);
        }
        
        #region 异常输出
        /// <summary>
        /// Appends the message and the current time as two sibling elements under the root, then
        /// rewrites the whole file. Load throws if the file is missing or malformed.
        /// </summary>
        private static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            string filePath = Application.StartupPath + "//Errors//Exceptions.xml";
            XmlDocument myDoc = new XmlDocument();
            myDoc.Load(filePath);
            XmlNode root = myDoc.SelectSingleNode("exceptions");
            XmlElement myElement = myDoc.CreateElement("exception");
            myElement.InnerText = e.Exception.Message;
            XmlElement myElement1 = myDoc.CreateElement("time");
            myElement1.InnerText = DateTime.Now.ToString();
            root.AppendChild(myElement);
            root.AppendChild(myElement1);
            myDoc.Save(filePath);
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string filePath = Application.StartupPath + "//Errors//Exceptions.xml";
            XmlDocument myDoc = new XmlDocument();
            myDoc.Load(filePath);
            XmlNode root = myDoc.SelectSingleNode("exceptions");
            XmlElement myElement = myDoc.CreateElement("exception");
            // ExceptionObject.ToString() includes the exception type and stack trace, not just the
            // message.
            myElement.InnerText = e.ExceptionObject.ToString();
            XmlElement myElement1 = myDoc.CreateElement("time");
            myElement1.InnerText = DateTime.Now.ToString();
            root.AppendChild(myElement);
            root.AppendChild(myElement1);
            myDoc.Save(filePath);
        }
        /// <summary>
        /// Creates the file only when it is absent, seeding it with a gb2312 declaration and an
        /// exceptions root that holds one placeholder pair. Any failure is ignored.
        /// </summary>
        private static void ThreadXML()
        {
            string filePath = Application.StartupPath + "//Errors//Exceptions.xml";
            XmlDocument myDoc = new XmlDocument();
            try
            {
                if (!File.Exists(filePath))
                {
                    Directory.CreateDirectory(Application.StartupPath + "//Errors");

                    XmlDeclaration myDec = myDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");

                    //在对象下添加声明节点

                    myDoc.AppendChild(myDec);

                    //创建根节点

                    XmlElement root = myDoc.CreateElement("exceptions");

                    XmlElement myElement = myDoc.CreateElement("exception");

                    myElement.InnerText = "Exception";

                    XmlElement myElement1 = myDoc.CreateElement("time");

                    myElement1.InnerText = DateTime.Now.ToString();

                    root.AppendChild(myElement);

                    root.AppendChild(myElement1);

                    //根节点下添加元素

                    myDoc.AppendChild(root);

                    //保存为XML文件

                    myDoc.Save(filePath);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }

    #region 图谱模式枚举类
    /// <summary>
    /// detection pattern setting
    /// </summary>
    public enum DetectMode
    {
        /// <summary>
        /// Members count from 0 in declaration order, as in each enum of this file, so reordering
        /// them changes their numbers.
        /// </summary>
        Origin,
        mBK,
        R,
        T,
        A,
        Ab,
        Ir,
    };

    public enum SeriesState
    {
        allSeires,
        seiriesSelected,
        spectrometerSelected,
        workSeires
    }

    /// <summary>
    /// Inside DXWindowsApplication2 the name Range means this enum, so the Excel Range interface
    /// must be written with its namespace.
    /// </summary>
    public enum Range
    {
        xDefault,
        yDefault,
        yBest
    }
    #endregion

    #region 图谱控制模式
    public enum XChandeMode
    {
        free,
        times,
        fix
    }
    #endregion

    #region 图谱连续采集模式
    public enum SequenceDetect
    {
        time,//根据时间采集图谱
        interval, //根据间隔连续采集图谱
        number//根据连续采集指定数量的图谱
    }
    #endregion

    #region 鼠标函数枚举类
    internal enum ZoomState
    {
        zoomxy,
        zoomx,
        zoomy,
        threshold,
        everypoint,
        linepoint,
        drag,
        baseline,
        unzoom,
        cutoff,
        width,
        height,
        memo
    };
    #endregion
}

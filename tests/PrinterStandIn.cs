using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wellaLin.Tests
{
    /// <summary>
    /// Runs stubs/serialprinter/printer.sh at a port name in the tests' working directory and
    /// reads back, decoded from code page 949, what reached it.
    /// </summary>
    sealed class PrinterStandIn : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "wellaLin-tests");
        public readonly string Port;
        readonly string file;
        readonly Process socat;

        public PrinterStandIn(string port)
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            Port = Path.Combine(Folder, port);
            file = Port + ".bin";
            File.Delete(Port);
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/serialprinter/printer.sh");
            socat = Process.Start(new ProcessStartInfo("sh", $"\"{script}\" \"{Port}\" \"{file}\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(100);
        }

        /// <summary>What the printer received, once nothing more arrives.</summary>
        public string Printed()
        {
            long seen = -1;
            for (int i = 0; i < 50 && (seen <= 0 || new FileInfo(file).Length != seen); i++)
            {
                seen = new FileInfo(file).Length;
                Thread.Sleep(200);
            }
            return Encoding.GetEncoding(949).GetString(File.ReadAllBytes(file));
        }

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        static string Target(string link)
        {
            var buffer = new byte[256];
            int length = readlink(link, buffer, buffer.Length);
            return length < 0 ? "" : Encoding.UTF8.GetString(buffer, 0, length);
        }

        /// <summary>How many of this process's file descriptors are still open on the stand-in's terminal.</summary>
        public int HeldOpen() => Directory.GetFiles("/proc/self/fd").Count(fd => Target(fd) == Target(Port));

        public void Dispose()
        {
            if (!socat.HasExited) socat.Kill();
        }

        /// <summary>Runs act, closing every message box it shows; returns how many it closed.</summary>
        public static int BoxesClosed(Action act)
        {
            int closed = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        box.Close();
                        closed++;
                    }
                };
                timer.Start();
                act();
            }
            return closed;
        }
    }
}

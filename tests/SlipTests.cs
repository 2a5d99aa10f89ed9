/*
 * Drives the slip printing and the test window of clsKioskRollPrt against PrinterStandIn ports.
 * PrintQrBarCode takes a kind, data shaped prefix_code, a port, a speed and two text lines. It
 * prints the prefix in brackets, encodes the part after the underscore, and returns true only when
 * the slip is sent.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace wellaLin.Tests
{
    public class SlipTests
    {
        readonly clsKioskRollPrt prt = new clsKioskRollPrt();

        [Fact]
        public void BarcodeSlipReachesThePrinter()
        {
            using (var printer = new PrinterStandIn("slip-barcode"))
            {
                Assert.True(prt.PrintQrBarCode("Barcode", "A123_987654", printer.Port, 9600, "1층 원무과", "대기번호 12", ""));
                string text = printer.Printed();
                Assert.Contains("[A123]\n", text);
                // The barcode command is followed directly by the code after the underscore and a
                // zero byte, then each text line on its own line.
                Assert.Contains("\u001dk\u0007g987654\0\n1층 원무과\n대기번호 12\n\n", text);
                Assert.Contains("병원 방문시 위 바코드로\n", text);
                Assert.EndsWith("\u001bi", text);
            }
        }

        [Fact]
        public void QrSlipReachesThePrinter()
        {
            using (var printer = new PrinterStandIn("slip-qr"))
            {
                Assert.True(prt.PrintQrBarCode("QRcode", "A123_987654", printer.Port, 9600, "1층 원무과", "대기번호 12", ""));
                string text = printer.Printed();
                Assert.Contains("[A123]\n", text);
                // The QR command carries the same code, with no zero byte before the first text
                // line.
                Assert.Contains("\u001aB\u0002\u0006\t987654\n1층 원무과\n", text);
                Assert.Contains("병원 방문시 위 QR코드로\n", text);
                Assert.EndsWith("\u001bi", text);
            }
        }

        [Fact]
        public void SlipErrorsReturnFalse()
        {
            using (var printer = new PrinterStandIn("slip-errors"))
            {
                bool result = true;
                // An unknown kind opens no port (a missing one would show a message) and says nothing.
                Assert.Equal(0, PrinterStandIn.BoxesClosed(() => result = prt.PrintQrBarCode("barcode", "A123_987654", "no-such-port", 9600, "", "")));
                // Only the exact kinds Barcode and QRcode are accepted, so the lowercase barcode
                // above returns false.
                Assert.False(result);
                // Data with no "_" fails after the port is open; the port must be closed again.
                Assert.Equal(1, PrinterStandIn.BoxesClosed(() => result = prt.PrintQrBarCode("Barcode", "A123987654", printer.Port, 9600, "", "")));
                Assert.False(result);
                // HeldOpen counts ports still open on this printer, so zero shows that the failed
                // call released its port.
                Assert.Equal(0, printer.HeldOpen());
                Assert.Equal(1, PrinterStandIn.BoxesClosed(() => result = prt.PrintQrBarCode("QRcode", "A123987654", printer.Port, 9600, "", "")));
                Assert.False(result);
                Assert.Equal(0, printer.HeldOpen());
                // A known kind with a port that cannot be opened also ends in one message and
                // false.
                Assert.Equal(1, PrinterStandIn.BoxesClosed(() => result = prt.PrintQrBarCode("QRcode", "A123_987654", "no-such-port", 9600, "", "")));
                Assert.False(result);
            }
        }

        [Fact]
        public void TestWindowPrintsTheSampleReceipt()
        {
            using (var printer = new PrinterStandIn("COM4"))
            {
                // gosend opens the frmTest window, and the next line requires it to be the only
                // one open.
                prt.gosend();
                frmTest frm = Application.OpenForms.OfType<frmTest>().Single();
                try
                {
                    var ports = (ComboBox)frm.Controls["cmb01"];
                    var speeds = (ComboBox)frm.Controls["cmb02"];
                    // The port list starts with an empty entry, and the first click below runs
                    // with that entry.
                    Assert.Equal(new object[] { "", "COM1", "COM2", "COM3", "COM4" }, ports.Items.Cast<object>());
                    Assert.Equal(new object[] { "9600", "19200", "38400", "115200" }, speeds.Items.Cast<object>());
                    // With no port picked, the click shows the error instead of ending the program.
                    Assert.Equal(1, PrinterStandIn.BoxesClosed(() => ((Button)frm.Controls["ButtonX1"]).PerformClick()));
                    ports.SelectedItem = "COM4";
                    speeds.SelectedItem = "9600";
                    ((Button)frm.Controls["ButtonX1"]).PerformClick();
                    string text = printer.Printed();
                    // The sample receipt begins with control bytes and the customer-copy header,
                    // and it carries a fixed approval number.
                    Assert.StartsWith("\u001ba\0[고 객 용]\n", text);
                    Assert.Contains("승인번호 : 75736884\n", text);
                }
                finally
                {
                    // Closing the window in finally keeps a failed assertion from leaving it open,
                    // which would make Single find two windows on a later run.
                    frm.Close();
                }
            }
        }
    }
}

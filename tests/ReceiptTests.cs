/*
 * Checks that card payment and cancel receipts from clsKioskRollPrt reach the printer port stored
 * for a kiosk in the database. Row writes the kiosk's port row and Print sends one fixed sale
 * through either receipt method. Each test then reads back what its PrinterStandIn received.
 */
using System;

using MySql.Data.MySqlClient;
using Xunit;
using static cspModCommon.modCommon;

namespace wellaLin.Tests
{
    /// <summary>
    /// Card receipts, with the printer's port read from the kiosk database that KIOSK_DB (a
    /// connection string) and KIOSK_DBDIR (the database) name, as tests/run.sh sets them.
    /// </summary>
    public class ReceiptTests
    {
        readonly clsKioskRollPrt prt = new clsKioskRollPrt();

        /// <summary>
        /// xUnit builds a new instance for every test, so the shared myCon and WSREC.DBDir are set
        /// again before each one runs.
        /// </summary>
        public ReceiptTests()
        {
            myCon = new MySqlConnection(Environment.GetEnvironmentVariable("KIOSK_DB"));
            WSREC.DBDir = Environment.GetEnvironmentVariable("KIOSK_DBDIR");
        }

        /// <summary>
        /// Runs one write with the three values bound as parameters, on a connection that is opened
        /// and closed within the call.
        /// </summary>
        static void Row(string query, string com, string port, string speed)
        {
            // Not pooled, so that myCon never gets a connection already switched to the database.
            using (var con = new MySqlConnection(Environment.GetEnvironmentVariable("KIOSK_DB") + ";Pooling=false"))
            {
                con.Open();
                con.ChangeDatabase(Environment.GetEnvironmentVariable("KIOSK_DBDIR"));
                var cmd = new MySqlCommand(query, con);
                cmd.Parameters.AddWithValue("@com", com);
                cmd.Parameters.AddWithValue("@port", port);
                cmd.Parameters.AddWithValue("@speed", speed);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Both receipt methods take the same thirteen receipt strings, the computer name and the
        /// weGubun flag, so one delegate can hold either. cancel picks CardCancelRollSet and
        /// otherwise NewprintRollSet, and both get the same sale data.
        /// </summary>
        bool Print(bool cancel, string comName, bool weGubun)
        {
            Func<string, string, string, string, string, string, string, string, string, string, string, string, string, string, bool, bool> job =
                cancel ? prt.CardCancelRollSet : prt.NewprintRollSet;
            return job("웰라병원", "123-45-67890", "김대표", "02-123-4567", "서울 중구 예시로 1", "신한카드",
                       "1234-56**-****-7890", "2026-12-14 10:00", "일시불", "10,000", "1,000", "11,000", "12345678", comName, weGubun);
        }

        [Fact]
        public void PaymentReceiptGoesToTheKioskPort()
        {
            using (var printer = new PrinterStandIn("COM7"))
            {
                // The row stores only the number 7 while the printer listens on COM7, so the test
                // expects that number to become a COM port name.
                Row("REPLACE INTO kiosk (KioskCOM, KioskJprinterPort, KioskJportSpeed) VALUES (@com, @port, @speed)", "KIOSK-PAY", "7", "9600 bps");
                Assert.True(Print(false, "KIOSK-PAY", true));
                string text = printer.Printed();
                Assert.Contains("카드종류 : 신한카드\n카드번호 : (IC승인) 1234-56**-****-7890\n거래일시 : 2026-12-14 10:00\n", text);
                Assert.Contains("금    액 : 10,000원\n부 가 세 : 1,000원\n합    계 : 11,000원\n승인번호 : 12345678\n", text);
                Assert.EndsWith("\u001bi\u001ba\0", text);
            }
        }

        [Fact]
        public void CancelReceiptGoesToTheAdmissionKioskPort()
        {
            using (var printer = new PrinterStandIn("ibwon-printer"))
            {
                // The admission-kiosk table keeps the full port name in kib_etc1 and an empty
                // speed in kib_etc4.
                Row("REPLACE INTO kioskibwon (kib_com, kib_etc1, kib_etc4) VALUES (@com, @port, @speed)", "KIOSK-IBWON", printer.Port, "");
                Assert.True(Print(true, "KIOSK-IBWON", false));
                string text = printer.Printed();
                Assert.Contains("카드종류 : (IC취소) 신한카드\n카드번호 : 1234-56**-****-7890\n원거래일 : 2026-12-14 10:00\n", text);
                // A cancel prints the amount and total as negative but keeps the VAT positive, and
                // its IC mark moves from the card number line to the card type line.
                Assert.Contains("금    액 : -10,000원\n부 가 세 : 1,000원\n합    계 : -11,000원\n", text);
                Assert.EndsWith("\u001bi\u001ba\0", text);
            }
        }

        [Fact]
        public void ComputerWithNoRowShowsAMessage()
        {
            bool result = true;
            // With no row for the computer name, each method shows exactly one message and returns
            // false.
            Assert.Equal(1, PrinterStandIn.BoxesClosed(() => result = Print(false, "NO-SUCH-KIOSK", true)));
            Assert.False(result);
            Assert.Equal(1, PrinterStandIn.BoxesClosed(() => result = Print(true, "NO-SUCH-KIOSK", false)));
            Assert.False(result);
        }
    }
}

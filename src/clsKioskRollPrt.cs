/*
 * Sends receipts and code slips to a serial roll printer as raw text mixed with control-character
 * sequences. PrintQrBarCode opens a port from settings the caller passes and hands it to
 * BarCodePrint or QRCodePrint. CardCancelRollSet and NewprintRollSet instead look up the port name
 * and speed for a computer name in the database, then hand the open port to YoungsuCancelPrt or
 * YoungsuPrt. These entry methods own the port: each opens it, lets one print method write the
 * whole slip, and closes it. A failed open or write becomes a message box and a false return,
 * while the print methods expect an open port and never close it.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using static cspModCommon.modCommon;

namespace wellaLin
{
    public class clsKioskRollPrt
    {
        /// <summary>
        /// Control characters that begin every printer command here; each command write is one of
        /// these, a letter, and sometimes a parameter byte.
        /// </summary>
        private const string ESC = "\u001B";
        private const string GS = "\u001D";
        private const string SUB = "\u001A";

        /// <summary>
        /// Returns true only when the chosen print method finished all its writes without throwing.
        /// A CodeGubun other than exactly "Barcode" or "QRcode" (case-sensitive) matches no case,
        /// so the port is set up but never opened and false comes back with no message.
        /// </summary>
        public bool PrintQrBarCode(string CodeGubun,
                                   string data,
                                   string Port,
                                   int PortSpeed,
                                   string jMent01,
                                   string jMent02,
                                   string jMent03 = "")
        {
            bool rtnBool = false;

            // Every setting below is in place before Open, which happens only inside a case.
            // PortSpeed goes straight to BaudRate, whose setter throws for zero or negative
            // values; that happens outside the try blocks, so the exception reaches the caller.
            SerialPort port1 = new SerialPort();

            port1.PortName = Port;
            port1.DataBits = 8;
            port1.StopBits = StopBits.One;
            port1.Parity = Parity.None;
            port1.Handshake = Handshake.RequestToSend;
            port1.RtsEnable = true;
            // Code page 949 is what port.Write uses to turn each string into bytes, including the
            // Korean literals in the print methods and the length character sent before QR data.
            port1.Encoding = System.Text.Encoding.GetEncoding(949);
            port1.BaudRate = PortSpeed;

            // An exception inside either case, including a data value with no "_", is caught: the
            // port is closed, and the error is shown in a message box and turned into a false return.
            switch (CodeGubun)
            {
                case "Barcode":

                    // Open, print and close are all inside the try, so a failure at any of them
                    // skips the true assignment.
                    try
                    {
                        port1.Open();
                        BarCodePrint(port1, data, jMent01, jMent02, jMent03);
                        port1.Close();
                        rtnBool = true;
                    }
                    catch (Exception ex)
                    {
                        port1.Close();
                        Msg(ex.Message, MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                        rtnBool = false;
                    }
                    break;

                case "QRcode":

                    try
                    {
                        port1.Open();
                        QRCodePrint(port1, data, jMent01, jMent02, jMent03);
                        port1.Close();
                        rtnBool = true;
                    }
                    catch (Exception ex)
                    {
                        port1.Close();
                        Msg(ex.Message, MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                        rtnBool = false;
                    }
                    break;
            }
            return rtnBool;
        }

        // - bar code 101 - CODE 128 코드 인쇄

        public void BarCodePrint(SerialPort port, string data,
                                 string jMent01, string jMent02, string jMent03)
        {
            // data is read as heading_code: for "A_12345", "A" is printed in brackets and "12345"
            // is encoded, and any parts after a second underscore are ignored. Without an
            // underscore the array has one element, so the exception comes at the barcode line,
            // after the heading has already reached the printer.
            string[] temp = Microsoft.VisualBasic.Strings.Split(data, "_");

            // GS ! is written twice, with 0x10 before the two heading lines and with a zero byte
            // after them, so whatever it selects differs between the heading and the rest of the
            // slip.
            port.Write(ESC + "a" + "\u0001");
            port.Write(GS + "!" + "\u0010");
            port.Write(string.Format("[{0}]", temp[0]) + "\n");
            port.Write("- 접수/수납용 BarCode -" + "\n\n");
            port.Write(GS + "!" + "\0");

            // The barcode command is GS k with a parameter byte, followed by the data write: a
            // literal "g" ahead of the code and a NUL byte after it, all sent as one continuous
            // command.
            port.Write(GS + "k" + "\u0007");
            port.Write("g" + temp[1] + "\0" + "\n"); // 2020.08.06 10 -> 0 수정함

            // The three caller lines are printed as given; jMent03 defaults to an empty string,
            // which still adds a blank line.
            port.Write(string.Format("{0}", jMent01) + "\n");
            port.Write(string.Format("{0}", jMent02) + "\n");
            port.Write(string.Format("{0}", jMent03) + "\n");

            port.Write("\n");
            port.Write("병원 방문시 위 바코드로" + "\n");
            port.Write("접수/수납을 빠르게 진행할 수 있으니" + "\n");
            port.Write("사전에 준비하시기 바랍니다." + "\n");
            port.Write("\n");
            port.Write("※ 단, 해당 바코드는 키오스크를 통해서만" + "\n");
            port.Write("사용가능합니다." + "\n");

            // A space line and four newlines advance past the last text before ESC i is sent as
            // the final command.
            port.Write(" " + "\n\n\n\n");

            port.Write(ESC + "i");
        }



        // - QR Code 617 - QRCODE 출력

        public void QRCodePrint(SerialPort port, string data, string jMent01, string jMent02, string jMent03)
        {
            // Same heading_code format as BarCodePrint, but the code's length is read before any
            // write, so data without an underscore fails before anything is sent.
            string[] temp = Microsoft.VisualBasic.Strings.Split(data, "_");

            int nLength = temp[1].Length;

            port.Write(ESC + "a" + "\u0001");
            port.Write(GS + "!" + "\u0010");
            port.Write(string.Format("[{0}]", temp[0]) + "\n");
            port.Write("- 접수/수납용 QRCode -" + "\n\n");
            port.Write(GS + "!" + "\0");

            // The QR command is SUB B with a parameter byte, then one character whose code is the
            // payload length, a tab, and the payload. For "A_12345" the length is 5, so Chr(5) is
            // sent; the length counts characters of the code, not encoded bytes.
            port.Write(SUB + "B" + "\u0002");
            port.Write(Microsoft.VisualBasic.Strings.Chr(nLength).ToString());
            port.Write("\t");
            port.Write(temp[1] + "\n");

            port.Write(string.Format("{0}", jMent01) + "\n");
            port.Write(string.Format("{0}", jMent02) + "\n");
            port.Write(string.Format("{0}", jMent03) + "\n");

            port.Write("\n");
            port.Write("병원 방문시 위 QR코드로" + "\n");
            port.Write("접수/수납을 빠르게 진행할 수 있으니" + "\n");
            port.Write("사전에 준비하시기 바랍니다." + "\n");
            port.Write("\n");
            port.Write("※ 단, 해당 QR코드는 키오스크를 통해서만" + "\n");
            port.Write("사용가능합니다." + "\n");

            port.Write(" " + "\n\n\n\n");

            port.Write(ESC + "i");
        }

        /// <summary>
        /// 키오스카 카드취소 전표 출력 
        /// </summary>
        /// <param name="SangHo">상호</param>
        /// <param name="SaupNo">사업자번호</param>
        /// <param name="DaePyo">대표명</param>
        /// <param name="HosPhone">병원 전화번호</param>
        /// <param name="HosAddress">병원주소</param>
        /// <param name="CardNm">카드명</param>
        /// <param name="CardNo">카드번호</param>
        /// <param name="PayYmd">결제일시</param>
        /// <param name="HalBu">할부</param>
        /// <param name="CardPay">결제금액</param>
        /// <param name="Tax">부가세</param>
        /// <param name="AllPay">결제금액(부가세 포함)</param>
        /// <param name="AuthNumber">승인번호</param>
        /// <param name="ComName">컴퓨터 이름</param>
        /// <param name="weGubun">키오스크와 입원 키오스크를 구별하는 값으로 True는 키오스크를 의미</param>
        public bool CardCancelRollSet(string SangHo, string SaupNo, string DaePyo,
                                      string HosPhone, string HosAddress, string CardNm,
                                      string CardNo, string PayYmd, string HalBu,
                                      string CardPay, string Tax, string AllPay,
                                      string AuthNumber, string ComName,
                                      bool weGubun = false)
        {
            bool rtnBool = false;

            // The port is created unconfigured; its name and speed come from the database row
            // found below.
            SerialPort port = new SerialPort();

            // PC 이름을 받지 못했다면
            if (string.IsNullOrEmpty(ComName)) ComName = Environment.MachineName;

            if (port.IsOpen) port.Close();

            string strQry;
            DataTable dtRet;

            // With weGubun true the kiosk table is read and its port column holds only a number,
            // so "COM" is put in front; with false, kioskibwon is read and kib_etc1 is used as the
            // whole port name. ComName is escaped before going inside the quoted literal.
            if (weGubun)
            {
                strQry = string.Format(" SELECT KioskJprinterPort, KioskJportSpeed FROM kiosk WHERE KioskCOM = '{0}'", MySqlHelper.EscapeString(ComName));
                dtRet = My_SELECT(myCon, strQry, WSREC.DBDir);
            }
            else
            {
                strQry = string.Format(" SELECT kib_etc1, kib_etc4 FROM kioskibwon WHERE kib_com = '{0}'", MySqlHelper.EscapeString(ComName));
                dtRet = My_SELECT(myCon, strQry, WSREC.DBDir);
            }

            // Only the first matching row is used. A blank speed falls back to 9600; otherwise Val
            // reads the leading number and Math.Round makes it an integer, so "19200" gives 19200
            // and "9600bps" gives 9600. A value with no leading digits gives 0, and the BaudRate
            // setter throws for that outside the try, as does a failing query, so the caller gets
            // the exception instead of the message box.
            if (dtRet.Rows.Count != 0)
            {
                if (weGubun)
                {
                    port.PortName = "COM" + dtRet.Rows[0]["KioskJprinterPort"];
                    if ((dtRet.Rows[0]["KioskJportSpeed"] + "").Trim() != "")
                        port.BaudRate = Convert.ToInt32(Math.Round(Microsoft.VisualBasic.Conversion.Val((dtRet.Rows[0]["KioskJportSpeed"] + "").Trim())));
                    else
                        port.BaudRate = 9600;
                }
                else
                {
                    port.PortName = Convert.ToString(dtRet.Rows[0]["kib_etc1"]);
                    if ((dtRet.Rows[0]["kib_etc4"] + "").Trim() != "")
                        port.BaudRate = Convert.ToInt32(Math.Round(Microsoft.VisualBasic.Conversion.Val((dtRet.Rows[0]["kib_etc4"] + "").Trim())));
                    else
                        port.BaudRate = 9600;
                }
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Parity = Parity.None;
                port.Handshake = Handshake.RequestToSend;
                port.RtsEnable = true;
                port.Encoding = System.Text.Encoding.GetEncoding(949);

                try
                {
                    // If the open fails, or any write fails, the port is closed, the error is
                    // reported through the message box and the method returns false.
                    port.Open();

                    YoungsuCancelPrt(port, SangHo, SaupNo, DaePyo, HosPhone, HosAddress, CardNm, CardNo, PayYmd, HalBu, CardPay, Tax, AllPay, AuthNumber);

                    port.Close(); // 닫아준다

                    rtnBool = true;
                }
                catch (Exception ex)
                {
                    port.Close();
                    Msg(ex.Message, MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                    rtnBool = false;
                }
            }
            else
            {
                // With no row for this computer name the port is never opened, and the caller gets
                // false after the message.
                Msg("저장된 값이 없습니다!!", MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                rtnBool = false;
            }
            return rtnBool;
        }

        /// <summary>
        /// Same lookup, port setup and error handling as CardCancelRollSet, except that it prints
        /// through YoungsuPrt, so a change to the query or port settings has to be made in both
        /// methods.
        /// </summary>
        public bool NewprintRollSet(string SangHo, string SaupNo, string DaePyo,
                                    string HosPhone, string HosAddress, string CardNm,
                                    string CardNo, string PayYmd, string HalBu,
                                    string CardPay, string Tax, string AllPay,
                                    string AuthNumber, string ComName,
                                    bool weGubun = false)
        {
            bool rtnBool = false;

            SerialPort port = new SerialPort();

            // PC 이름을 받지 못했다면
            if (string.IsNullOrEmpty(ComName)) ComName = Environment.MachineName;

            if (port.IsOpen) port.Close();

            string strQry;
            DataTable dtRet;

            if (weGubun)
            {
                strQry = string.Format(" SELECT KioskJprinterPort, KioskJportSpeed FROM kiosk WHERE KioskCOM = '{0}'", MySqlHelper.EscapeString(ComName));
                dtRet = My_SELECT(myCon, strQry, WSREC.DBDir);
            }
            else
            {
                strQry = string.Format(" SELECT kib_etc1, kib_etc4 FROM kioskibwon WHERE kib_com = '{0}'", MySqlHelper.EscapeString(ComName));
                dtRet = My_SELECT(myCon, strQry, WSREC.DBDir);
            }

            if (dtRet.Rows.Count != 0)
            {
                if (weGubun)
                {
                    port.PortName = "COM" + dtRet.Rows[0]["KioskJprinterPort"];
                    if ((dtRet.Rows[0]["KioskJportSpeed"] + "").Trim() != "")
                        port.BaudRate = Convert.ToInt32(Math.Round(Microsoft.VisualBasic.Conversion.Val((dtRet.Rows[0]["KioskJportSpeed"] + "").Trim())));
                    else
                        port.BaudRate = 9600;
                }
                else
                {
                    port.PortName = Convert.ToString(dtRet.Rows[0]["kib_etc1"]);
                    if ((dtRet.Rows[0]["kib_etc4"] + "").Trim() != "")
                        port.BaudRate = Convert.ToInt32(Math.Round(Microsoft.VisualBasic.Conversion.Val((dtRet.Rows[0]["kib_etc4"] + "").Trim())));
                    else
                        port.BaudRate = 9600;
                }
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Parity = Parity.None;
                port.Handshake = Handshake.RequestToSend;
                port.RtsEnable = true;
                port.Encoding = System.Text.Encoding.GetEncoding(949);

                try
                {
                    port.Open();

                    YoungsuPrt(port, SangHo, SaupNo, DaePyo, HosPhone, HosAddress, CardNm, CardNo, PayYmd, HalBu, CardPay, Tax, AllPay, AuthNumber);

                    port.Close(); // 닫아준다

                    rtnBool = true;
                }
                catch (Exception ex)
                {
                    port.Close();
                    Msg(ex.Message, MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                    rtnBool = false;
                }
            }
            else
            {
                Msg("저장된 값이 없습니다!!", MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
                rtnBool = false;
            }
            return rtnBool;
        }

        /// <summary>
        /// Prints an approval slip on a port that must already be open. Every value is written
        /// exactly as passed, with no number or date formatting, so callers supply amounts and
        /// dates already formatted; a write exception goes to the caller's catch.
        /// </summary>
        public void YoungsuPrt(SerialPort port, string SangHo, string SaupNo, string DaePyo,
                               string HosPhone, string HosAddress, string CardNm,
                               string CardNo, string PayYmd, string HalBu,
                               string CardPay, string Tax, string AllPay, string AuthNumber)
        {
            port.Write(ESC + "a" + "\0");

            port.Write("[고 객 용]" + "\n");

            port.Write(GS + "!" + "\0");
            port.Write(string.Format("{0}", SangHo + "    " + SaupNo) + "\n");
            port.Write(string.Format("대표 : {0}  TEL : {1}", DaePyo, HosPhone) + "\n");
            port.Write(string.Format("주소 : {0}", HosAddress) + "\n");
            port.Write("----------------------------------------" + "\n");

            port.Write(string.Format("카드종류 : {0}", CardNm) + "\n");
            port.Write(string.Format("카드번호 : (IC승인) {0}", CardNo) + "\n");
            port.Write(string.Format("거래일시 : {0}", PayYmd) + "\n");
            port.Write(string.Format("할부 : {0}", HalBu) + "\n");
            port.Write("----------------------------------------" + "\n");

            port.Write(string.Format("금    액 : {0}원", CardPay) + "\n");
            port.Write(string.Format("부 가 세 : {0}원", Tax) + "\n");
            port.Write(string.Format("합    계 : {0}원", AllPay) + "\n");
            port.Write(string.Format("승인번호 : {0}", AuthNumber) + "\n" + "\n");

            port.Write("감사합니다." + "\n" + "\n" + "\n" + "\n");


            // ESC i is the last print command; the ESC a write after it repeats the first line's
            // sequence, so the slip starts and ends with that setting.
            port.Write(ESC + "i");
            port.Write(ESC + "a" + "\0");
        }

        /// <summary>
        /// Same layout as YoungsuPrt with cancel wording: the IC marker moves to the card type
        /// line, the date is labelled as the original transaction date, and a minus sign goes
        /// before the amount and the total but not the tax. An amount passed as "-1000" therefore
        /// prints as "--1000원".
        /// </summary>
        public void YoungsuCancelPrt(SerialPort port, string SangHo, string SaupNo, string DaePyo,
                                     string HosPhone, string HosAddress, string CardNm,
                                     string CardNo, string PayYmd, string HalBu,
                                     string CardPay, string Tax, string AllPay, string AuthNumber)
        {
            port.Write(ESC + "a" + "\0");

            port.Write("[고 객 용]" + "\n");

            port.Write(GS + "!" + "\0");
            port.Write(string.Format("{0}", SangHo + "    " + SaupNo) + "\n");
            port.Write(string.Format("대표 : {0}  TEL : {1}", DaePyo, HosPhone) + "\n");
            port.Write(string.Format("주소 : {0}", HosAddress) + "\n");
            port.Write("----------------------------------------" + "\n");

            port.Write(string.Format("카드종류 : (IC취소) {0}", CardNm) + "\n");
            port.Write(string.Format("카드번호 : {0}", CardNo) + "\n");
            port.Write(string.Format("원거래일 : {0}", PayYmd) + "\n");
            port.Write(string.Format("할부 : {0}", HalBu) + "\n");
            port.Write("----------------------------------------" + "\n");

            port.Write(string.Format("금    액 : -{0}원", CardPay) + "\n");
            port.Write(string.Format("부 가 세 : {0}원", Tax) + "\n");
            port.Write(string.Format("합    계 : -{0}원", AllPay) + "\n");
            port.Write(string.Format("승인번호 : {0}", AuthNumber) + "\n" + "\n");

            port.Write("감사합니다." + "\n" + "\n" + "\n" + "\n");


            port.Write(ESC + "i");
            port.Write(ESC + "a" + "\0");
        }

        /// <summary>
        /// Creates a new frmTest on every call and shows it without waiting, so repeated calls open
        /// separate windows; no port is used.
        /// </summary>
        public void gosend()
        {
            frmTest frm = new frmTest();
            frm.Show();
        }
    }
}

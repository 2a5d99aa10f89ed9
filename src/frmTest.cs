/*
 * Lists the selectable COM ports and baud rates when the form loads. On a button click it opens a
 * serial port with the chosen settings and sends one fixed sample receipt through
 * clsKioskRollPrt.YoungsuPrt, then closes the port. Exceptions from setup, opening or printing are
 * caught in the click handler and shown as a message.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static cspModCommon.modCommon;

namespace wellaLin
{
    public partial class frmTest
    {
        public frmTest()
        {
            Load += frmTest_Load;
            InitializeComponent();
        }

        public void Send()
        {
            // The blank first entry yields an empty port name, which makes the PortName setter
            // throw.
            string strPort1 = Conversions.ToString(cmb01.SelectedItem);

            clsKioskRollPrt clsRoll = new clsKioskRollPrt();
            SerialPort SER_bc1 = new SerialPort();

            if (SER_bc1.IsOpen)
            {
                SER_bc1.Close();
            }

            SER_bc1.PortName = strPort1;                                                    // COM 포트
            SER_bc1.DataBits = 8;                                                              // 데이터 비트...
            SER_bc1.StopBits = StopBits.One;                                                // 정지비트...
            SER_bc1.Parity = Parity.None;                                                   // 패리티...
            SER_bc1.Handshake = Handshake.RequestToSend;                                    // 핸드쉐이크...
            SER_bc1.RtsEnable = true;                                                       // RTS...
            // Strings sent through the port are encoded with code page 949.
            SER_bc1.Encoding = Encoding.GetEncoding(949);
            // Conversion.Val reads the number from the selected text, so "19200" becomes 19200.
            SER_bc1.BaudRate = checked((int)Math.Round(Conversion.Val(cmb02.SelectedItem)));

            // Open stays outside the try, so the finally only runs for a port that actually
            // opened.
            SER_bc1.Open();

            try
            {
                clsRoll.YoungsuPrt(SER_bc1, "클릭", "000-00-00000", "홍길동", "000-000-0000", "서울 중구 예시로 1 예시빌딩 1층", "우리은행", "1111-2222-3333-4444", "10,000", "일시불", "10,000", "0", "10,000", "75736884");
            }
            finally
            {
                // Closing in finally frees the COM port even when printing throws, so the next
                // click can reopen it.
                SER_bc1.Close();
            }
        }

        private void ButtonX1_Click(object sender, EventArgs e)
        {
            try
            {
                Send();
            }
            catch (Exception ex)
            {
                Msg(ex.Message, MessageBoxButtons.OK, MsgBoxStyle.Exclamation);
            }
        }

        private void frmTest_Load(object sender, EventArgs e)
        {
            // Clearing first keeps repeated loads from duplicating entries.
            cmb01.Items.Clear();
            cmb01.Items.Add("");
            cmb01.Items.Add("COM1");
            cmb01.Items.Add("COM2");
            cmb01.Items.Add("COM3");
            cmb01.Items.Add("COM4");

            cmb02.Items.Clear();
            cmb02.Items.Add("9600");
            cmb02.Items.Add("19200");
            cmb02.Items.Add("38400");
            cmb02.Items.Add("115200");
        }
    }
}

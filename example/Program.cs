using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using wellaLin;
using static cspModCommon.modCommon;

// The caller's part: sets the kiosk database from KIOSK_DB (a connection string) and KIOSK_DBDIR
// (the database), then hands its arguments to clsKioskRollPrt:
//   slip KIND DATA PORT SPEED MENT1 MENT2 [MENT3]
//   pay|cancel SANGHO SAUPNO DAEPYO PHONE ADDRESS CARDNM CARDNO PAYYMD HALBU CARDPAY TAX ALLPAY AUTHNUMBER COMNAME WEGUBUN
//   window
static class Program
{
    [STAThread]
    static void Main(string[] a)
    {
        myCon = new MySqlConnection(Environment.GetEnvironmentVariable("KIOSK_DB"));
        WSREC.DBDir = Environment.GetEnvironmentVariable("KIOSK_DBDIR");
        clsKioskRollPrt prt = new clsKioskRollPrt();

        switch (a.Length > 0 ? a[0] : "")
        {
            case "slip":
                Console.WriteLine(prt.PrintQrBarCode(a[1], a[2], a[3], int.Parse(a[4]), a[5], a[6], a.Length > 7 ? a[7] : ""));
                break;
            case "pay":
                Console.WriteLine(prt.NewprintRollSet(a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], bool.Parse(a[15])));
                break;
            case "cancel":
                Console.WriteLine(prt.CardCancelRollSet(a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], bool.Parse(a[15])));
                break;
            case "window":
                prt.gosend();
                Application.Run(Application.OpenForms[0]);
                break;
            default:
                Console.WriteLine("usage: example slip|pay|cancel|window ARGS...");
                break;
        }
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
namespace wellaLin
{
    [DesignerGenerated()]
    public partial class frmTest : System.Windows.Forms.Form
    {

        //Form은 Dispose를 재정의하여 구성 요소 목록을 정리합니다.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // 컨트롤러에 필요합니다.
        private System.ComponentModel.IContainer components;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ButtonX1 = new DevComponents.DotNetBar.ButtonX();
            cmb01 = new System.Windows.Forms.ComboBox();
            cmb02 = new System.Windows.Forms.ComboBox();
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // ButtonX1
            // 
            ButtonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ButtonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ButtonX1.Location = new System.Drawing.Point(47, 73);
            ButtonX1.Name = "ButtonX1";
            ButtonX1.Size = new System.Drawing.Size(90, 23);
            ButtonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            ButtonX1.TabIndex = 0;
            ButtonX1.Text = "출력테스트";
            // 
            // cmb01
            // 
            cmb01.FormattingEnabled = true;
            cmb01.Location = new System.Drawing.Point(47, 10);
            cmb01.Name = "cmb01";
            cmb01.Size = new System.Drawing.Size(90, 20);
            cmb01.TabIndex = 1;
            // 
            // cmb02
            // 
            cmb02.FormattingEnabled = true;
            cmb02.Location = new System.Drawing.Point(47, 36);
            cmb02.Name = "cmb02";
            cmb02.Size = new System.Drawing.Size(90, 20);
            cmb02.TabIndex = 2;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 13);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(29, 12);
            Label1.TabIndex = 3;
            Label1.Text = "포트";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(12, 39);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(29, 12);
            Label2.TabIndex = 4;
            Label2.Text = "속도";
            // 
            // frmTest
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 12.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(166, 112);
            Controls.Add(Label2);
            Controls.Add(Label1);
            Controls.Add(cmb02);
            Controls.Add(cmb01);
            Controls.Add(ButtonX1);
            Name = "frmTest";
            Text = "frmTest";
            ResumeLayout(false);
            PerformLayout();
        }

        private DevComponents.DotNetBar.ButtonX _ButtonX1;

        internal virtual DevComponents.DotNetBar.ButtonX ButtonX1
        {
            get
            {
                return _ButtonX1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ButtonX1_Click);
                var withBlock = _ButtonX1;
                if (withBlock != null)
                {
                    withBlock.Click -= value1;
                }

                _ButtonX1 = value;
                withBlock = _ButtonX1;
                if (withBlock != null)
                {
                    withBlock.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ComboBox _cmb01;

        internal virtual System.Windows.Forms.ComboBox cmb01
        {
            get
            {
                return _cmb01;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cmb01 = value;
            }
        }

        private System.Windows.Forms.ComboBox _cmb02;

        internal virtual System.Windows.Forms.ComboBox cmb02
        {
            get
            {
                return _cmb02;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cmb02 = value;
            }
        }

        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.Label Label2
        {
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }
    }
}

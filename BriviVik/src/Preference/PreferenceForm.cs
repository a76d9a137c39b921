/*
 * Shows two radio buttons preselected from the current service type. When the start button is
 * pressed, it writes the choice through ConfigValue.setServiceAppType and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Preference
{
    /// <summary>
    /// 테스트 환경 설정: shown in the test editions before the paths are set. The tester picks the
    /// service type (internal test or development); ConfigPath.initPath then takes its root from it.
    /// </summary>
    public class PreferenceForm : Form
    {
        private RadioButton mInternalTestRadio;
        private RadioButton mTestRadio;

        public PreferenceForm()
        {
            this.mInternalTestRadio = new RadioButton();
            this.mInternalTestRadio.Name = "InternalTestRadio";
            this.mInternalTestRadio.Text = "내부 테스트용";
            this.mInternalTestRadio.Location = new Point(30, 20);
            this.mInternalTestRadio.Size = new Size(200, 24);
            // Any type other than ByTest selects this button, so exactly one of the two starts
            // checked.
            this.mInternalTestRadio.Checked = (ConfigValue.getServiceAppType() != EmServiceAppType.ByTest);
            this.Controls.Add(this.mInternalTestRadio);

            this.mTestRadio = new RadioButton();
            this.mTestRadio.Name = "TestRadio";
            this.mTestRadio.Text = "내부 개발용";
            this.mTestRadio.Location = new Point(30, 50);
            this.mTestRadio.Size = new Size(200, 24);
            this.mTestRadio.Checked = (ConfigValue.getServiceAppType() == EmServiceAppType.ByTest);
            this.Controls.Add(this.mTestRadio);

            Button okBtn = new Button();
            okBtn.Name = "OkBtn";
            okBtn.Text = "시작";
            okBtn.Location = new Point(92, 90);
            okBtn.Size = new Size(75, 26);
            okBtn.Click += new EventHandler(this.OkBtn_Click);
            this.Controls.Add(okBtn);

            // Enter presses the start button.
            this.AcceptButton = okBtn;
            this.ClientSize = new Size(260, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "::: 서비스 선택 :::";
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Only this handler writes the type, so closing the window another way leaves it
            // unchanged. The first button maps to ByInternalTest, so an earlier type other than
            // these two becomes ByInternalTest.
            ConfigValue.setServiceAppType(this.mTestRadio.Checked ? EmServiceAppType.ByTest : EmServiceAppType.ByInternalTest);
            this.Close();
        }
    }
}

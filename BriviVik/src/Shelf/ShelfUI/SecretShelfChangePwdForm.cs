/*
 * Shows three masked rows for the current, new and confirmed password. On OK it checks the current
 * entry against ReaderManager's stored password. It then requires the new entry to be non-empty
 * and equal to the confirmation, and only then stores it in ReaderManager and in the user's
 * database row.
 */
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 비밀서재 비밀번호 변경: checks the current password and stores the new one (entered twice).
    /// </summary>
    public class SecretShelfChangePwdForm : ShelfPopupForm
    {
        private TextBox CurrPwdTxtBox;
        private TextBox PwdTxtBox;
        private TextBox PwdConfirmTxtBox;

        public SecretShelfChangePwdForm(int nParentX, int nParentY, int nParentW, int nParentH)
            : base("비밀서재 비밀번호 변경", nParentX, nParentY, nParentW, nParentH)
        {
            this.CurrPwdTxtBox = addTextRow("CurrPwdTxtBox", "현재 비밀번호", "", true);
            this.PwdTxtBox = addTextRow("PwdTxtBox", "새 비밀번호", "", true);
            this.PwdConfirmTxtBox = addTextRow("PwdConfirmTxtBox", "비밀번호 확인", "", true);
        }

        protected override bool onOk()
        {
            ReaderManager readerMgr = ReaderManager.getInstance();
            // Entries are trimmed, and the comparison is exact and case-sensitive.
            if (!readerMgr.getSecretPwd().Equals(CurrPwdTxtBox.Text.Trim()))
            {
                MessageBox.Show("현재 비밀번호가 일치하지 않습니다.", "비밀번호 변경");
                return false;
            }

            string pwd = PwdTxtBox.Text.Trim();
            // A new password equal to the old one is accepted.
            if (pwd.Equals("") || !pwd.Equals(PwdConfirmTxtBox.Text.Trim()))
            {
                MessageBox.Show("새 비밀번호가 비어 있거나 일치하지 않습니다.", "비밀번호 변경");
                return false;
            }

            // Memory is updated before the database.
            readerMgr.setSecretPwd(pwd);
            readerMgr.updateDB_UserInfo_SecretPwd(null);
            return true;
        }
    }
}

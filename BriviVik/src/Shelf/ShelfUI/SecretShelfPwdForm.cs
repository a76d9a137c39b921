/*
 * Asks for the secret shelf password in two masked rows when creating it and in one otherwise. It
 * checks only that the password is non-empty and, when creating, that both rows agree, and leaves
 * the trimmed value in SecretShelfPwd for the caller.
 */
using System.Windows.Forms;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 비밀서재 비밀번호: creates the password (entered twice) or, with isCreatePwd false, asks for
    /// it once. The caller stores a new password or compares the entered one (SecretShelfPwd).
    /// </summary>
    public class SecretShelfPwdForm : ShelfPopupForm
    {
        /// <summary>
        /// Stays "" unless onOk accepted an entry.
        /// </summary>
        public string SecretShelfPwd = "";

        private bool IsCreatePwd;
        private TextBox PwdTxtBox;
        private TextBox PwdConfirmTxtBox;

        /// <summary>
        /// Without the flag, the form creates a password.
        /// </summary>
        public SecretShelfPwdForm(int nParentX, int nParentY, int nParentW, int nParentH)
            : this(true, nParentX, nParentY, nParentW, nParentH)
        {
        }

        public SecretShelfPwdForm(bool isCreatePwd, int nParentX, int nParentY, int nParentW, int nParentH)
            : base(isCreatePwd ? "비밀서재 비밀번호 만들기" : "비밀서재 비밀번호 입력", nParentX, nParentY, nParentW, nParentH)
        {
            this.IsCreatePwd = isCreatePwd;
            this.PwdTxtBox = addTextRow("PwdTxtBox", "비밀번호", "", true);
            // The confirmation row exists only in create mode; otherwise PwdConfirmTxtBox stays
            // null and is never read.
            if (isCreatePwd)
            {
                this.PwdConfirmTxtBox = addTextRow("PwdConfirmTxtBox", "비밀번호 확인", "", true);
            }
        }

        protected override bool onOk()
        {
            string pwd = PwdTxtBox.Text.Trim();
            if (pwd.Equals(""))
            {
                MessageBox.Show("비밀번호를 입력하세요.", "비밀서재");
                return false;
            }
            // Both entries are trimmed, so " abc " matches "abc", while "abc" and "abd" are
            // refused.
            if (IsCreatePwd && !pwd.Equals(PwdConfirmTxtBox.Text.Trim()))
            {
                MessageBox.Show("비밀번호가 일치하지 않습니다.", "비밀서재");
                return false;
            }

            SecretShelfPwd = pwd;
            return true;
        }
    }
}

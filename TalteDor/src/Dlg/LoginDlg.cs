/*
 * Signs a user in, or unlocks a locked one, against MainForm.UserManage and returns the user
 * through User with DialogResult.OK. The constructor loads the stored login sets newest first into
 * the name box, in the same order as loginSets. Selecting index 0 raises
 * cbUserName_SelectedIndexChanged, which fills in that set's remembered password. Typing a name or
 * a password clears the remembered one, so btnOk_Click then checks the typed password through
 * Login. DefaultLogin skips the window and tries each remembered password in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using log4net;
using SzUtil;

namespace TalteDor.Dlg
{
    /// <summary>
    /// Login (or unlock) through MainForm.UserManage. The user names last used are offered, with
    /// their password when "remember" was ticked. A remembered password is stored in its encoded
    /// form, so it is checked against the user list instead of going through Login again.
    /// </summary>
    public class LoginDlg : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private List<WinUserLoginSet> loginSets;
        /// <summary>
        /// The remembered (encoded) password put in the password box; null once the box or the
        /// name is typed in.
        /// </summary>
        private string rememberedPassword;
        /// <summary>
        /// Set by LoginLockUser: it stops index changes from filling in a password and keeps OK
        /// from updating the login sets.
        /// </summary>
        private bool lockMode;

        private Label lbUserName;
        private Label lbPassword;
        private Label lbMsg;
        private ComboBox cbUserName;
        private TextBox tbPassword;
        private CheckBox cbRemember;
        private Button btnOk;
        private Button btnCancel;

        public WinUser User { get; private set; }

        public LoginDlg()
        {
            InitializeComponent();
            var fileUrl = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            fileUrl = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + fileUrl, Constant.IMAGE_ICON_VI, typeof(string));
            Icon = Icon.FromHandle(new Bitmap(fileUrl).GetHicon());

            Text = Lang.PS("用户登录");
            lbUserName.Text = Lang.PS("用户名") + ":";
            lbPassword.Text = Lang.PS("密码") + ":";
            cbRemember.Text = Lang.PS("记住密码");
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");
            lbMsg.Text = "";

            // Newest first; the last user is filled in.
            loginSets = MainForm.UserManage.GetLoginSets().OrderByDescending(u => u.LastLoginTime).ToList();
            foreach (WinUserLoginSet set in loginSets)
                cbUserName.Items.Add(set.UserName);
            if (cbUserName.Items.Count > 0)
                cbUserName.SelectedIndex = 0;
        }

        /// <summary>
        /// Unlock: the name is fixed and the password must be typed (no remembered password).
        /// </summary>
        public void LoginLockUser(string userName)
        {
            // Set before the name, so any index change caused by setting the name is ignored by
            // cbUserName_SelectedIndexChanged.
            lockMode = true;
            cbUserName.Text = userName;
            cbUserName.Enabled = false;
            cbRemember.Visible = false;
            rememberedPassword = null;
            tbPassword.Text = "";
            Text = Lang.PS("解锁用户");
        }

        /// <summary>
        /// Login without the dialog: the last user whose remembered password is still valid.
        /// </summary>
        public void DefaultLogin()
        {
            // Goes newest set first, so the most recent user whose remembered password is still
            // valid wins; CheckRemembered skips sets without one.
            foreach (WinUserLoginSet set in loginSets)
            {
                User = CheckRemembered(set.UserName, set.Password);
                if (User != null) return;
            }
            // Also reached when there are no login sets at all, so callers must expect the
            // exception.
            throw new Exception(Lang.PS("用户名或密码错误"));
        }

        private WinUser CheckRemembered(string userName, string password)
        {
            // An empty remembered password never matches, so it cannot sign anyone in.
            if (string.IsNullOrEmpty(password)) return null;
            // The stored encoded value is compared directly with the user record, and the user
            // must also be marked valid.
            return MainForm.UserManage.GetUserList().Find(u => u.UserName == userName && u.Password == password && u.Valid);
        }

        private void cbUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lockMode || cbUserName.SelectedIndex < 0) return;
            // Items were added in loginSets order, so the index picks out the matching set.
            WinUserLoginSet set = loginSets[cbUserName.SelectedIndex];
            rememberedPassword = string.IsNullOrEmpty(set.Password) ? null : set.Password;
            tbPassword.Text = rememberedPassword ?? "";
            cbRemember.Checked = rememberedPassword != null;
        }

        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Typing replaces the remembered password.
            if (rememberedPassword != null)
            {
                rememberedPassword = null;
                // KeyDown runs before the key's character is entered, so the first key lands in an
                // emptied box rather than after the encoded text.
                tbPassword.Text = "";
            }
        }

        private void cbUserName_TextUpdate(object sender, EventArgs e)
        {
            // A typed name has no remembered password.
            rememberedPassword = null;
            tbPassword.Text = "";
            // Unticked so that a newly typed name is not remembered unless the user ticks the box.
            cbRemember.Checked = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string userName = cbUserName.Text.Trim();
                WinUser user;
                // This path is taken only when the box still holds the remembered text exactly as
                // it was filled in.
                if (rememberedPassword != null && tbPassword.Text == rememberedPassword)
                {
                    user = CheckRemembered(userName, rememberedPassword);
                    // The password was changed since it was remembered: forget it.
                    if (user == null) MainForm.UserManage.DeleteLoginSet(userName);
                }
                else
                    user = MainForm.UserManage.Login(userName, tbPassword.Text);
                // A failed check empties the box so the next try is typed in full; the name is
                // kept.
                if (user == null)
                {
                    lbMsg.Text = Lang.PS("用户名或密码错误");
                    tbPassword.Text = "";
                    return;
                }
                // An unlock leaves the stored login sets as they were.
                if (!lockMode)
                    MainForm.UserManage.UpdateLoginSet(user, cbRemember.Checked);
                User = user;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Manager errors are logged with their trace and shown in the red message label,
                // and the dialog stays open.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                lbMsg.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.lbUserName = new Label();
            this.lbPassword = new Label();
            this.lbMsg = new Label();
            this.cbUserName = new ComboBox();
            this.tbPassword = new TextBox();
            this.cbRemember = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbUserName.Location = new Point(20, 23);
            this.lbUserName.Size = new Size(80, 20);
            this.cbUserName.Location = new Point(105, 20);
            this.cbUserName.Name = "cbUserName";
            this.cbUserName.Size = new Size(180, 20);
            this.cbUserName.SelectedIndexChanged += new EventHandler(this.cbUserName_SelectedIndexChanged);
            this.cbUserName.TextUpdate += new EventHandler(this.cbUserName_TextUpdate);
            this.lbPassword.Location = new Point(20, 58);
            this.lbPassword.Size = new Size(80, 20);
            this.tbPassword.Location = new Point(105, 55);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(180, 20);
            this.tbPassword.KeyDown += new KeyEventHandler(this.tbPassword_KeyDown);
            this.cbRemember.Location = new Point(105, 85);
            this.cbRemember.Name = "cbRemember";
            this.cbRemember.Size = new Size(180, 20);
            this.lbMsg.ForeColor = Color.Red;
            this.lbMsg.Location = new Point(20, 110);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new Size(265, 20);
            this.btnOk.Location = new Point(105, 135);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(85, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(200, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(310, 175);
            this.Controls.AddRange(new Control[] { this.lbUserName, this.cbUserName, this.lbPassword, this.tbPassword,
                this.cbRemember, this.lbMsg, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

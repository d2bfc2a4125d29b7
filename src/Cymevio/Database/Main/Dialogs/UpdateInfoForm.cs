/*
 * Shows a dialog announcing that a newer version is available. A caller creates the form, calls
 * SetInfo with the current and new versions to replace the "-" placeholders in the labels, then
 * shows it. "Get New Version" tries to open the vendor site, shows any exception in a message box,
 * and closes the form either way. "Close" only closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Main.Dialogs
{
    public class UpdateInfoForm : Office2007Form
    {
        private IContainer components;
        private ButtonX btnClose;
        private ButtonX btnGetNewVer;
        private Label lbCurrentVer;
        private Label lbNewVer;
        private PictureBox pictureBox1;
        private Label lbMsg;
        private Panel panel1;

        public UpdateInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Version.ToString prints only the components that were set, e.g. new Version(2, 1)
        /// becomes "2.1"; a null argument throws here.
        /// </summary>
        public void SetInfo(Version curVer, Version newVer)
        {
            lbMsg.Text = @"New version of the product is available where you can get latest features and bug fixes, do you want to visit vendor's site to update now?";
            lbCurrentVer.Text = @"Current Version: " + curVer.ToString();
            lbNewVer.Text = @"New Version: " + newVer.ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The finally block closes the dialog even after the error message is shown.
        /// </summary>
        private void btnGetNewVer_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.vendor.example");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            finally
            {
                Close();
            }
        }

        private void UpdateInfoForm_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is false, so the two buttons are the only on-form way to close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            btnClose = new ButtonX();
            btnGetNewVer = new ButtonX();
            lbCurrentVer = new Label();
            lbNewVer = new Label();
            pictureBox1 = new PictureBox();
            lbMsg = new Label();
            panel1 = new Panel();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.AccessibleRole = AccessibleRole.PushButton;
            btnClose.ColorTable = eButtonColor.OrangeWithBackground;
            btnClose.Location = new Point(313, 155);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.Style = (eDotNetBarStyle)8;
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnGetNewVer
            // 
            btnGetNewVer.AccessibleRole = AccessibleRole.PushButton;
            btnGetNewVer.ColorTable = eButtonColor.OrangeWithBackground;
            btnGetNewVer.Location = new Point(166, 156);
            btnGetNewVer.Name = "btnGetNewVer";
            btnGetNewVer.Size = new Size(141, 23);
            btnGetNewVer.Style = (eDotNetBarStyle)8;
            btnGetNewVer.TabIndex = 1;
            btnGetNewVer.Text = "Get New Version";
            btnGetNewVer.Click += new EventHandler(btnGetNewVer_Click);
            // 
            // lbCurrentVer
            // 
            lbCurrentVer.AutoSize = true;
            lbCurrentVer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbCurrentVer.Location = new Point(88, 56);
            lbCurrentVer.Name = "lbCurrentVer";
            lbCurrentVer.Size = new Size(19, 13);
            lbCurrentVer.TabIndex = 2;
            lbCurrentVer.Text = "-";
            // 
            // lbNewVer
            // 
            lbNewVer.AutoSize = true;
            lbNewVer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbNewVer.Location = new Point(88, 79);
            lbNewVer.Name = "lbNewVer";
            lbNewVer.Size = new Size(19, 13);
            lbNewVer.TabIndex = 3;
            lbNewVer.Text = "-";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Cymevio.Business.Main.Images.Refresh;
            pictureBox1.Location = new Point(2, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(80, 80);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 5;
            pictureBox1.TabStop = false;
            // 
            // lbMsg
            // 
            lbMsg.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbMsg.ForeColor = Color.Red;
            lbMsg.Location = new Point(87, 6);
            lbMsg.Name = "lbMsg";
            lbMsg.Size = new Size(292, 50);
            lbMsg.TabIndex = 6;
            lbMsg.Text = "-";
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(lbMsg);
            panel1.Controls.Add(lbNewVer);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(lbCurrentVer);
            panel1.Location = new Point(2, 1);
            panel1.Name = "panel1";
            panel1.Size = new Size(386, 150);
            panel1.TabIndex = 7;
            // 
            // UpdateInfoForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(392, 183);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(btnGetNewVer);
            Controls.Add(btnClose);
            MaximumSize = new Size(600, 500);
            MinimumSize = new Size(400, 190);
            Name = "UpdateInfoForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Version Available";
            Load += new EventHandler(UpdateInfoForm_Load);
            ((ISupportInitialize)pictureBox1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}

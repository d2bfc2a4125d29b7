/*
 * Settings page that edits a GeneralSettings instance and the global Program.listView in place.
 * The constructor loads the current values into the controls, and each control's change handler
 * writes straight back, with no separate apply step.
 */
using System.ComponentModel;
using System.Windows.Forms;
using App;
using Cymevio.Database.Main.Data.Settings;

namespace Cymevio.Database.Main.UI.Settings
{
    public class GeneralSettingsEditor : UserControl
    {
        private GeneralSettings gs;
        private IContainer components = null;
        private CheckBox cbLastProject;
        private RadioButton rbList;
        private RadioButton rbLarge;
        private RadioButton rbDetail;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private DevComponents.Editors.IntegerInput tbPagingCount;

        /// <summary>
        /// The handlers are wired in InitializeComponent, so the assignments below fire them and
        /// write the loaded values back into gs and Program.listView. A listView value other than
        /// Details, LargeIcon or List selects Detail.
        /// </summary>
        public GeneralSettingsEditor( GeneralSettings gs)
        {
            InitializeComponent();
            this.gs = gs;
            this.cbLastProject.Checked = gs.OpenLastProject;
            tbPagingCount.Text = gs.SqlPagingCount.ToString();
            switch(Program.listView)
            {
                case View.Details  : rbDetail.Checked = true;break;
                case View.LargeIcon  : rbLarge.Checked = true; break;
                case View.List  : rbList.Checked = true;break;
                default  : rbDetail.Checked = true;break;
            }
        }



        private void cbLastProject_CheckedChanged(object sender, System.EventArgs e)
        {
            this.gs.OpenLastProject = this.cbLastProject.Checked;
        }

        /// <summary>
        /// Each radio handler stores its own view in the shared Program.listView, which the
        /// constructor reads the next time this page is built.
        /// </summary>
        private void rbList_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.listView = View.List;
        }

        private void rbLarge_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.listView = View.LargeIcon;
        }

        private void rbDetail_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.listView = View.Details;
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The control's integer Value is what gets stored, not the text assigned in the
        /// constructor.
        /// </summary>
        private void tbPagingCount_ValueChanged(object sender, System.EventArgs e)
        {
            this.gs.SqlPagingCount = tbPagingCount.Value;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
		{
            this.cbLastProject = new System.Windows.Forms.CheckBox();
            this.rbList = new System.Windows.Forms.RadioButton();
            this.rbLarge = new System.Windows.Forms.RadioButton();
            this.rbDetail = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPagingCount = new DevComponents.Editors.IntegerInput();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPagingCount)).BeginInit();
            this.SuspendLayout();
            // 
            // cbLastProject
            // 
            this.cbLastProject.AutoSize = true;
            this.cbLastProject.Location = new System.Drawing.Point(15, 45);
            this.cbLastProject.Name = "cbLastProject";
            this.cbLastProject.Size = new System.Drawing.Size(219, 17);
            this.cbLastProject.TabIndex = 2;
            this.cbLastProject.Text = "Automatically open last project on start up";
            this.cbLastProject.UseVisualStyleBackColor = true;
            this.cbLastProject.CheckedChanged += new System.EventHandler(this.cbLastProject_CheckedChanged);
            // 
            // rbList
            // 
            this.rbList.AutoSize = true;
            this.rbList.Location = new System.Drawing.Point(25, 22);
            this.rbList.Name = "rbList";
            this.rbList.Size = new System.Drawing.Size(41, 17);
            this.rbList.TabIndex = 3;
            this.rbList.TabStop = true;
            this.rbList.Text = "List";
            this.rbList.UseVisualStyleBackColor = true;
            this.rbList.CheckedChanged += new System.EventHandler(this.rbList_CheckedChanged);
            // 
            // rbLarge
            // 
            this.rbLarge.AutoSize = true;
            this.rbLarge.Location = new System.Drawing.Point(25, 46);
            this.rbLarge.Name = "rbLarge";
            this.rbLarge.Size = new System.Drawing.Size(52, 17);
            this.rbLarge.TabIndex = 4;
            this.rbLarge.TabStop = true;
            this.rbLarge.Text = "Large";
            this.rbLarge.UseVisualStyleBackColor = true;
            this.rbLarge.CheckedChanged += new System.EventHandler(this.rbLarge_CheckedChanged);
            // 
            // rbDetail
            // 
            this.rbDetail.AutoSize = true;
            this.rbDetail.Location = new System.Drawing.Point(25, 77);
            this.rbDetail.Name = "rbDetail";
            this.rbDetail.Size = new System.Drawing.Size(52, 17);
            this.rbDetail.TabIndex = 5;
            this.rbDetail.TabStop = true;
            this.rbDetail.Text = "Detail";
            this.rbDetail.UseVisualStyleBackColor = true;
            this.rbDetail.CheckedChanged += new System.EventHandler(this.rbDetail_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbList);
            this.groupBox1.Controls.Add(this.rbDetail);
            this.groupBox1.Controls.Add(this.rbLarge);
            this.groupBox1.Location = new System.Drawing.Point(15, 92);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 107);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default Data Editor Look&&Feel";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(444, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Common";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 241);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "SQL Paging:";
            // 
            // tbPagingCount
            // 
            this.tbPagingCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbPagingCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tbPagingCount.Location = new System.Drawing.Point(102, 237);
            this.tbPagingCount.Name = "tbPagingCount";
            this.tbPagingCount.ShowUpDown = true;
            this.tbPagingCount.Size = new System.Drawing.Size(80, 20);
            this.tbPagingCount.TabIndex = 13;
            this.tbPagingCount.ValueChanged += new System.EventHandler(this.tbPagingCount_ValueChanged);
            // 
            // GeneralSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tbPagingCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbLastProject);
            this.Name = "GeneralSettingsEditor";
            this.Size = new System.Drawing.Size(450, 350);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPagingCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}

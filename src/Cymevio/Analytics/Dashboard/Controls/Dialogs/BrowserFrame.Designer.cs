using System;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.App.Browser.Win;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace Cymevio.Analytics.Dashboard.Controls.Dialogs
{
    public partial class BrowserFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserFrame));
            this.pageSlider = new DevComponents.DotNetBar.Controls.PageSlider();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.startControl = new Cymevio.App.Browser.Win.BrowserStartControl();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // pageSlider
            // 
            this.pageSlider.AnimationTime = 250;
            this.pageSlider.BackColor = System.Drawing.Color.White;
            this.pageSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageSlider.ForeColor = System.Drawing.Color.Black;
            this.pageSlider.IndicatorVisible = false;
            this.pageSlider.Location = new System.Drawing.Point(0, 29);
            this.pageSlider.Margin = new System.Windows.Forms.Padding(0);
            this.pageSlider.Name = "pageSlider";
            this.pageSlider.NextPageVisibleMargin = 0;
            this.pageSlider.PageSpacing = 0;
            this.pageSlider.ScrollBarVisibility = DevComponents.DotNetBar.Controls.eScrollBarVisibility.Never;
            this.pageSlider.Size = new System.Drawing.Size(962, 491);
            this.pageSlider.TabIndex = 1;
            this.pageSlider.Text = "pageSlider1";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.Color.White;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.bar1.ForeColor = System.Drawing.Color.Black;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.PaddingBottom = 0;
            this.bar1.PaddingLeft = 0;
            this.bar1.PaddingRight = 0;
            this.bar1.PaddingTop = 0;
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(962, 29);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // labelItem1
            // 
            this.labelItem1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "labelItem1";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.Color.Gainsboro;
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220))))), System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(35)))), ((int)(((byte)(149))))));
            // 
            // startControl
            // 
            this.startControl.AutoScroll = true;
            this.startControl.BackColor = System.Drawing.Color.SteelBlue;
            this.startControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startControl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startControl.Location = new System.Drawing.Point(0, 0);
            this.startControl.Name = "startControl";
            this.startControl.Size = new System.Drawing.Size(962, 520);
            this.startControl.SlideOutButtonVisible = false;
            this.startControl.SlideSide = DevComponents.DotNetBar.Controls.eSlideSide.Right;
            this.startControl.TabIndex = 3;
            this.startControl.UsesBlockingAnimation = false;
            // 
            // BrowserFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 520);
            this.Controls.Add(this.pageSlider);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.startControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BrowserFrame";
            this.Text = "Cymevio - Análise e apresentação";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DashboardViewerForm_Load);
            this.Shown += new System.EventHandler(this.BrowserFrame_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        private PageSlider pageSlider;
        private Bar bar1;
        private LabelItem labelItem1;
        private StyleManagerAmbient styleManagerAmbient1;
        private StyleManager styleManager1;
        private EventHandler board1LoadHandler;
        public EventHandler board1_Load
        { get { return board1LoadHandler; } set { board1LoadHandler = value; } }

        #endregion
    }
}

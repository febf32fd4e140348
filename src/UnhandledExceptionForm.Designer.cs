namespace AViD
{
    partial class UnhandledExceptionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UnhandledExceptionForm ) );
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lnkCopyToClipboard = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.tlpBottomControls = new System.Windows.Forms.TableLayoutPanel();
            this.pbErrorButton = new System.Windows.Forms.PictureBox();
            this.tlpTopControls = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBottomControls.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbErrorButton ) ).BeginInit();
            this.tlpTopControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtInfo.BackColor = System.Drawing.Color.White;
            this.txtInfo.Location = new System.Drawing.Point( 12, 72 );
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size( 597, 231 );
            this.txtInfo.TabIndex = 1;
            // 
            // lnkCopyToClipboard
            // 
            this.lnkCopyToClipboard.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lnkCopyToClipboard.AutoSize = true;
            this.lnkCopyToClipboard.Location = new System.Drawing.Point( 520, 55 );
            this.lnkCopyToClipboard.Name = "lnkCopyToClipboard";
            this.lnkCopyToClipboard.Size = new System.Drawing.Size( 95, 14 );
            this.lnkCopyToClipboard.TabIndex = 1;
            this.lnkCopyToClipboard.TabStop = true;
            this.lnkCopyToClipboard.Text = "Copy To Clipboard";
            this.lnkCopyToClipboard.Click += new System.EventHandler( this.lnkCopyToClipboard_Click );
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.Location = new System.Drawing.Point( 271, 3 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 75, 23 );
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler( this.btnClose_Click );
            // 
            // lblWarning
            // 
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarning.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblWarning.Location = new System.Drawing.Point( 58, 0 );
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size( 557, 55 );
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "The application has encountered an unhandled exception.  If the problem persists, please copy the following information and report it.";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpBottomControls
            // 
            this.tlpBottomControls.AutoSize = true;
            this.tlpBottomControls.BackColor = System.Drawing.Color.Transparent;
            this.tlpBottomControls.ColumnCount = 3;
            this.tlpBottomControls.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tlpBottomControls.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tlpBottomControls.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tlpBottomControls.Controls.Add( this.btnClose, 1, 0 );
            this.tlpBottomControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottomControls.Location = new System.Drawing.Point( 0, 314 );
            this.tlpBottomControls.Name = "tlpBottomControls";
            this.tlpBottomControls.RowCount = 1;
            this.tlpBottomControls.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tlpBottomControls.Size = new System.Drawing.Size( 618, 29 );
            this.tlpBottomControls.TabIndex = 2;
            // 
            // pbErrorButton
            // 
            this.pbErrorButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbErrorButton.Image = global::AViD.Properties.Resources.ErrorButton;
            this.pbErrorButton.Location = new System.Drawing.Point( 3, 3 );
            this.pbErrorButton.Name = "pbErrorButton";
            this.pbErrorButton.Size = new System.Drawing.Size( 49, 49 );
            this.pbErrorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbErrorButton.TabIndex = 5;
            this.pbErrorButton.TabStop = false;
            // 
            // tlpTopControls
            // 
            this.tlpTopControls.AutoSize = true;
            this.tlpTopControls.ColumnCount = 2;
            this.tlpTopControls.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tlpTopControls.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tlpTopControls.Controls.Add( this.pbErrorButton, 0, 0 );
            this.tlpTopControls.Controls.Add( this.lnkCopyToClipboard, 1, 2 );
            this.tlpTopControls.Controls.Add( this.lblWarning, 1, 0 );
            this.tlpTopControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopControls.Location = new System.Drawing.Point( 0, 0 );
            this.tlpTopControls.Name = "tlpTopControls";
            this.tlpTopControls.RowCount = 3;
            this.tlpTopControls.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tlpTopControls.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tlpTopControls.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tlpTopControls.Size = new System.Drawing.Size( 618, 69 );
            this.tlpTopControls.TabIndex = 0;
            // 
            // UnhandledExceptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 14F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 618, 343 );
            this.Controls.Add( this.txtInfo );
            this.Controls.Add( this.tlpTopControls );
            this.Controls.Add( this.tlpBottomControls );
            this.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MinimizeBox = false;
            this.Name = "UnhandledExceptionForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Unhandled Exception";
            this.Shown += new System.EventHandler( this.UnhandledExceptionForm_Shown );
            this.tlpBottomControls.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pbErrorButton ) ).EndInit();
            this.tlpTopControls.ResumeLayout( false );
            this.tlpTopControls.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.LinkLabel lnkCopyToClipboard;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.TableLayoutPanel tlpBottomControls;
        private System.Windows.Forms.PictureBox pbErrorButton;
        private System.Windows.Forms.TableLayoutPanel tlpTopControls;
    }
}

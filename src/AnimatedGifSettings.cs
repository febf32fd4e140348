/*
 * Modal dialog that collects a frame count and a delay between frames, then asks for a target .gif
 * file when Generate is pressed. Its DialogResult follows the file dialog's result, so callers
 * read the three properties once ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AViD
{
    /// <summary>
    /// Settings to use for animated gifs.
    /// </summary>
    public class AnimatedGifSettings : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown nudNumberOfFrames;
        private System.Windows.Forms.Label lblFrames;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown nudDelayBetweenFrames;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveGifFileDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nudNumberOfFrames = new System.Windows.Forms.NumericUpDown();
            this.lblFrames = new System.Windows.Forms.Label();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.nudDelayBetweenFrames = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.saveGifFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayBetweenFrames)).BeginInit();
            this.SuspendLayout();
            // 
            // nudNumberOfFrames
            // 
            this.nudNumberOfFrames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudNumberOfFrames.Increment = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudNumberOfFrames.Location = new System.Drawing.Point(145, 7);
            this.nudNumberOfFrames.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudNumberOfFrames.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudNumberOfFrames.Name = "nudNumberOfFrames";
            this.nudNumberOfFrames.Size = new System.Drawing.Size(106, 20);
            this.nudNumberOfFrames.TabIndex = 1;
            this.nudNumberOfFrames.Value = new decimal(new int[] {
            36,
            0,
            0,
            0});
            // 
            // lblFrames
            // 
            this.lblFrames.AutoSize = true;
            this.lblFrames.Location = new System.Drawing.Point(12, 9);
            this.lblFrames.Name = "lblFrames";
            this.lblFrames.Size = new System.Drawing.Size(96, 13);
            this.lblFrames.TabIndex = 0;
            this.lblFrames.Text = "Number of Frames:";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGenerate.Location = new System.Drawing.Point(41, 76);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 4;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // nudDelayBetweenFrames
            // 
            this.nudDelayBetweenFrames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDelayBetweenFrames.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDelayBetweenFrames.Location = new System.Drawing.Point(145, 36);
            this.nudDelayBetweenFrames.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudDelayBetweenFrames.Name = "nudDelayBetweenFrames";
            this.nudDelayBetweenFrames.Size = new System.Drawing.Size(106, 20);
            this.nudDelayBetweenFrames.TabIndex = 3;
            this.nudDelayBetweenFrames.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Delay Between Frames:";
            // 
            // saveGifFileDialog
            // 
            this.saveGifFileDialog.Filter = "Graphics Interchange Format (*.gif)|*.gif";
            // 
            // AnimatedGifSettings
            // 
            this.AcceptButton = this.btnGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 111);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudDelayBetweenFrames);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.lblFrames);
            this.Controls.Add(this.nudNumberOfFrames);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnimatedGifSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Animated Gif Settings";
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayBetweenFrames)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AnimatedGifSettings()
        {
            InitializeComponent();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Setting a DialogResult other than None on a modally shown form closes it. Confirming
            // the save dialog therefore ends this one with OK, and cancelling it ends this one
            // with Cancel.
            this.DialogResult = this.saveGifFileDialog.ShowDialog();
        }

        /// <summary>
        /// Name of target file.
        /// </summary>
        public string FileName
        {
            get { return this.saveGifFileDialog.FileName; }
        }

        /// <summary>
        /// Delay between frames in milliseconds.
        /// </summary>
        public int DelayBetweenFrames
        {
            // The control runs from 0 to 5000 in steps of 10 and starts at 60. It shows no decimal
            // places, so the cast keeps the whole value.
            get { return (int)this.nudDelayBetweenFrames.Value; }
        }

        /// <summary>
        /// Total number of frames to take.
        /// </summary>
        public int NumberOfFrames
        {
            // The control runs from 12 to 120 in steps of 12 and starts at 36.
            get { return (int)this.nudNumberOfFrames.Value; }
        }
    }
}

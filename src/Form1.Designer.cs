namespace KinectClient
{
    partial class Form1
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
            this.pbSkeleton = new System.Windows.Forms.PictureBox();
            this.savePostureButton = new System.Windows.Forms.Button();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.readPostureButton = new System.Windows.Forms.Button();
            this.visualizePostureButton = new System.Windows.Forms.Button();
            this.labelPort = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelServer = new System.Windows.Forms.Label();
            this.textServerIP = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbSkeleton)).BeginInit();
            this.SuspendLayout();
            // 
            // pbSkeleton
            // 
            this.pbSkeleton.Location = new System.Drawing.Point(12, 12);
            this.pbSkeleton.Name = "pbSkeleton";
            this.pbSkeleton.Size = new System.Drawing.Size(640, 480);
            this.pbSkeleton.TabIndex = 0;
            this.pbSkeleton.TabStop = false;
            // 
            // savePostureButton
            // 
            this.savePostureButton.Location = new System.Drawing.Point(563, 506);
            this.savePostureButton.Margin = new System.Windows.Forms.Padding(2);
            this.savePostureButton.Name = "savePostureButton";
            this.savePostureButton.Size = new System.Drawing.Size(90, 20);
            this.savePostureButton.TabIndex = 1;
            this.savePostureButton.Text = "Save posture";
            this.savePostureButton.UseVisualStyleBackColor = true;
            this.savePostureButton.Click += new System.EventHandler(this.savePostureButton_Click);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(400, 508);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(150, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(321, 510);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(75, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Posture name:";
            // 
            // readPostureButton
            // 
            this.readPostureButton.Location = new System.Drawing.Point(563, 532);
            this.readPostureButton.Margin = new System.Windows.Forms.Padding(2);
            this.readPostureButton.Name = "readPostureButton";
            this.readPostureButton.Size = new System.Drawing.Size(88, 20);
            this.readPostureButton.TabIndex = 4;
            this.readPostureButton.Text = "Read postures";
            this.readPostureButton.UseVisualStyleBackColor = true;
            this.readPostureButton.Click += new System.EventHandler(this.readPostureButton_Click);
            // 
            // visualizePostureButton
            // 
            this.visualizePostureButton.Location = new System.Drawing.Point(563, 557);
            this.visualizePostureButton.Margin = new System.Windows.Forms.Padding(2);
            this.visualizePostureButton.Name = "visualizePostureButton";
            this.visualizePostureButton.Size = new System.Drawing.Size(88, 20);
            this.visualizePostureButton.TabIndex = 5;
            this.visualizePostureButton.Text = "Visualize";
            this.visualizePostureButton.UseVisualStyleBackColor = true;
            this.visualizePostureButton.Click += new System.EventHandler(this.visualizePostureButton_Click);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(28, 511);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 6;
            this.labelPort.Text = "Port:";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(63, 508);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(100, 20);
            this.textPort.TabIndex = 7;
            this.textPort.Text = "12345";
            this.textPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(16, 538);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(41, 13);
            this.labelServer.TabIndex = 8;
            this.labelServer.Text = "Server:";
            // 
            // textServerIP
            // 
            this.textServerIP.Location = new System.Drawing.Point(63, 534);
            this.textServerIP.Name = "textServerIP";
            this.textServerIP.Size = new System.Drawing.Size(100, 20);
            this.textServerIP.TabIndex = 9;
            this.textServerIP.Text = "127.0.0.1";
            this.textServerIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(63, 560);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(100, 23);
            this.buttonConnect.TabIndex = 10;
            this.buttonConnect.Text = "START";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 595);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.textServerIP);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.visualizePostureButton);
            this.Controls.Add(this.readPostureButton);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.savePostureButton);
            this.Controls.Add(this.pbSkeleton);
            this.Name = "Form1";
            this.Text = "Kinect Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbSkeleton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbSkeleton;
        private System.Windows.Forms.Button savePostureButton;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button readPostureButton;
        private System.Windows.Forms.Button visualizePostureButton;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textServerIP;
        private System.Windows.Forms.Button buttonConnect;
    }
}

namespace Pic2Map {
    partial class FormSetting {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblMaxWidth = new System.Windows.Forms.Label();
            this.lblMaxHeight = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.txtMaxWidth = new System.Windows.Forms.TextBox();
            this.txtMaxHeight = new System.Windows.Forms.TextBox();
            this.cboQuality = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lblKmlZoom = new System.Windows.Forms.Label();
            this.sld画像品質 = new System.Windows.Forms.TrackBar();
            this.cboKmlZoom = new System.Windows.Forms.ComboBox();
            this.sldKmlZoom = new System.Windows.Forms.TrackBar();
            this.txtGmapKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.sld画像品質)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sldKmlZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaxWidth
            // 
            this.lblMaxWidth.AutoSize = true;
            this.lblMaxWidth.ForeColor = System.Drawing.Color.Black;
            this.lblMaxWidth.Location = new System.Drawing.Point(61, 106);
            this.lblMaxWidth.Name = "lblMaxWidth";
            this.lblMaxWidth.Size = new System.Drawing.Size(150, 24);
            this.lblMaxWidth.TabIndex = 0;
            this.lblMaxWidth.Text = "画像 最大幅 (pixel)";
            // 
            // lblMaxHeight
            // 
            this.lblMaxHeight.AutoSize = true;
            this.lblMaxHeight.ForeColor = System.Drawing.Color.Black;
            this.lblMaxHeight.Location = new System.Drawing.Point(43, 152);
            this.lblMaxHeight.Name = "lblMaxHeight";
            this.lblMaxHeight.Size = new System.Drawing.Size(166, 24);
            this.lblMaxHeight.TabIndex = 1;
            this.lblMaxHeight.Text = "画像 最大高さ (pixel)";
            // 
            // lblQuality
            // 
            this.lblQuality.AutoSize = true;
            this.lblQuality.ForeColor = System.Drawing.Color.Black;
            this.lblQuality.Location = new System.Drawing.Point(43, 194);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(74, 24);
            this.lblQuality.TabIndex = 2;
            this.lblQuality.Text = "画像品質";
            // 
            // txtMaxWidth
            // 
            this.txtMaxWidth.Location = new System.Drawing.Point(234, 102);
            this.txtMaxWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMaxWidth.Name = "txtMaxWidth";
            this.txtMaxWidth.Size = new System.Drawing.Size(137, 31);
            this.txtMaxWidth.TabIndex = 3;
            this.txtMaxWidth.Text = "600";
            this.txtMaxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxWidth_KeyPress);
            // 
            // txtMaxHeight
            // 
            this.txtMaxHeight.Location = new System.Drawing.Point(234, 152);
            this.txtMaxHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMaxHeight.Name = "txtMaxHeight";
            this.txtMaxHeight.Size = new System.Drawing.Size(137, 31);
            this.txtMaxHeight.TabIndex = 4;
            this.txtMaxHeight.Text = "600";
            this.txtMaxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxWidth_KeyPress);
            // 
            // cboQuality
            // 
            this.cboQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQuality.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboQuality.FormattingEnabled = true;
            this.cboQuality.Location = new System.Drawing.Point(271, 221);
            this.cboQuality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboQuality.Name = "cboQuality";
            this.cboQuality.Size = new System.Drawing.Size(100, 32);
            this.cboQuality.TabIndex = 5;
            this.cboQuality.SelectedIndexChanged += new System.EventHandler(this.cboQuality_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(96, 367);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 56);
            this.button1.TabIndex = 6;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(234, 367);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 56);
            this.button2.TabIndex = 7;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lblKmlZoom
            // 
            this.lblKmlZoom.AutoSize = true;
            this.lblKmlZoom.ForeColor = System.Drawing.Color.Black;
            this.lblKmlZoom.Location = new System.Drawing.Point(29, 280);
            this.lblKmlZoom.Name = "lblKmlZoom";
            this.lblKmlZoom.Size = new System.Drawing.Size(170, 24);
            this.lblKmlZoom.TabIndex = 9;
            this.lblKmlZoom.Text = "KML初期表示ZOOM値";
            // 
            // sld画像品質
            // 
            this.sld画像品質.LargeChange = 10;
            this.sld画像品質.Location = new System.Drawing.Point(34, 221);
            this.sld画像品質.Maximum = 100;
            this.sld画像品質.Name = "sld画像品質";
            this.sld画像品質.Size = new System.Drawing.Size(231, 45);
            this.sld画像品質.TabIndex = 10;
            this.sld画像品質.TickFrequency = 10;
            this.sld画像品質.Value = 9;
            this.sld画像品質.Scroll += new System.EventHandler(this.sld画像品質_Scroll);
            // 
            // cboKmlZoom
            // 
            this.cboKmlZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKmlZoom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboKmlZoom.FormattingEnabled = true;
            this.cboKmlZoom.Location = new System.Drawing.Point(271, 308);
            this.cboKmlZoom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboKmlZoom.Name = "cboKmlZoom";
            this.cboKmlZoom.Size = new System.Drawing.Size(100, 32);
            this.cboKmlZoom.TabIndex = 11;
            this.cboKmlZoom.SelectedIndexChanged += new System.EventHandler(this.cboKmlZoom_SelectedIndexChanged);
            // 
            // sldKmlZoom
            // 
            this.sldKmlZoom.LargeChange = 100;
            this.sldKmlZoom.Location = new System.Drawing.Point(34, 315);
            this.sldKmlZoom.Maximum = 5000;
            this.sldKmlZoom.Name = "sldKmlZoom";
            this.sldKmlZoom.Size = new System.Drawing.Size(231, 45);
            this.sldKmlZoom.TabIndex = 12;
            this.sldKmlZoom.TickFrequency = 100;
            this.sldKmlZoom.Value = 300;
            this.sldKmlZoom.Scroll += new System.EventHandler(this.sldKmlZoom_Scroll);
            // 
            // txtGmapKey
            // 
            this.txtGmapKey.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGmapKey.Location = new System.Drawing.Point(27, 53);
            this.txtGmapKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGmapKey.Name = "txtGmapKey";
            this.txtGmapKey.Size = new System.Drawing.Size(379, 30);
            this.txtGmapKey.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(23, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(161, 24);
            this.label5.TabIndex = 13;
            this.label5.Text = "Googl Map API KEY";
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 458);
            this.Controls.Add(this.txtGmapKey);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.sldKmlZoom);
            this.Controls.Add(this.cboKmlZoom);
            this.Controls.Add(this.sld画像品質);
            this.Controls.Add(this.lblKmlZoom);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cboQuality);
            this.Controls.Add(this.txtMaxHeight);
            this.Controls.Add(this.txtMaxWidth);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.lblMaxHeight);
            this.Controls.Add(this.lblMaxWidth);
            this.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.Text = "設定";
            this.Activated += new System.EventHandler(this.FormSetting_Activated);
            this.Load += new System.EventHandler(this.FormSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sld画像品質)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sldKmlZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtMaxWidth;
        private System.Windows.Forms.TextBox txtMaxHeight;
        private System.Windows.Forms.Label lblMaxWidth;
        private System.Windows.Forms.Label lblMaxHeight;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.ComboBox cboQuality;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lblKmlZoom;
        private System.Windows.Forms.TrackBar sld画像品質;
        private System.Windows.Forms.ComboBox cboKmlZoom;
        private System.Windows.Forms.TrackBar sldKmlZoom;
        private System.Windows.Forms.TextBox txtGmapKey;
        private System.Windows.Forms.Label label5;
    }
}

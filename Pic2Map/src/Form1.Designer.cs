namespace Pic2Map {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnKml = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnCapture = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.画像ファイル名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImageFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfterLat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfterLng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ang = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(150, 40);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "写真追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnKml
            // 
            this.btnKml.Location = new System.Drawing.Point(168, 12);
            this.btnKml.Name = "btnKml";
            this.btnKml.Size = new System.Drawing.Size(150, 40);
            this.btnKml.TabIndex = 1;
            this.btnKml.Text = "KML/KMZ出力";
            this.btnKml.UseVisualStyleBackColor = true;
            this.btnKml.Click += new System.EventHandler(this.btnKml_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(324, 12);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(150, 40);
            this.btnSetting.TabIndex = 2;
            this.btnSetting.Text = "設定";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnCapture
            // 
            this.btnCapture.Location = new System.Drawing.Point(480, 12);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(150, 40);
            this.btnCapture.TabIndex = 3;
            this.btnCapture.Text = "地図画像保存";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.画像ファイル名,
            this.ImageFileName,
            this.AfterLat,
            this.AfterLng,
            this.Ang});
            this.dataGridView1.Location = new System.Drawing.Point(12, 58);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(460, 500);
            this.dataGridView1.TabIndex = 4;
            // 
            // No
            // 
            this.No.HeaderText = "No";
            this.No.Name = "No";
            this.No.Width = 40;
            // 
            // 画像ファイル名
            // 
            this.画像ファイル名.HeaderText = "画像ファイル名";
            this.画像ファイル名.Name = "画像ファイル名";
            this.画像ファイル名.Visible = false;
            // 
            // ImageFileName
            // 
            this.ImageFileName.HeaderText = "ファイル名";
            this.ImageFileName.Name = "ImageFileName";
            // 
            // AfterLat
            // 
            this.AfterLat.HeaderText = "緯度";
            this.AfterLat.Name = "AfterLat";
            this.AfterLat.ValueType = typeof(double);
            // 
            // AfterLng
            // 
            this.AfterLng.HeaderText = "経度";
            this.AfterLng.Name = "AfterLng";
            this.AfterLng.ValueType = typeof(double);
            // 
            // Ang
            // 
            this.Ang.HeaderText = "方向";
            this.Ang.Name = "Ang";
            this.Ang.ValueType = typeof(double);
            this.Ang.Width = 60;
            // 
            // webView21
            // 
            this.webView21.Location = new System.Drawing.Point(478, 58);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(500, 500);
            this.webView21.Source = new System.Uri("http://localhost/", System.UriKind.Absolute);
            this.webView21.TabIndex = 5;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 570);
            this.Controls.Add(this.webView21);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCapture);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnKml);
            this.Controls.Add(this.btnAdd);
            this.Name = "Form1";
            this.Text = "pic2map";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnKml;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnCapture;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn 画像ファイル名;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImageFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AfterLat;
        private System.Windows.Forms.DataGridViewTextBoxColumn AfterLng;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ang;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
    }
}

namespace WinFormsApp1
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            cbPortas = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            txtTerminal = new System.Windows.Forms.TextBox();
            btnConectar = new System.Windows.Forms.Button();
            btnLerDados = new System.Windows.Forms.Button();
            btnSalvar = new System.Windows.Forms.Button();
            ckTeste = new System.Windows.Forms.CheckBox();
            txtCmd = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            txtTerminal2 = new System.Windows.Forms.TextBox();
            btnLimpar = new System.Windows.Forms.Button();
            pbx1 = new System.Windows.Forms.PictureBox();
            txtIP = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtPorta = new System.Windows.Forms.TextBox();
            btnConectarIp = new System.Windows.Forms.Button();
            txtCmd2 = new System.Windows.Forms.TextBox();
            ckFormat = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)pbx1).BeginInit();
            SuspendLayout();
            // 
            // cbPortas
            // 
            cbPortas.FormattingEnabled = true;
            cbPortas.Location = new System.Drawing.Point(93, 28);
            cbPortas.Name = "cbPortas";
            cbPortas.Size = new System.Drawing.Size(121, 23);
            cbPortas.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(23, 31);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(69, 15);
            label1.TabIndex = 1;
            label1.Text = "Porta Serial:";
            // 
            // txtTerminal
            // 
            txtTerminal.BackColor = System.Drawing.Color.Black;
            txtTerminal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTerminal.ForeColor = System.Drawing.Color.Lime;
            txtTerminal.Location = new System.Drawing.Point(18, 67);
            txtTerminal.Multiline = true;
            txtTerminal.Name = "txtTerminal";
            txtTerminal.Size = new System.Drawing.Size(540, 361);
            txtTerminal.TabIndex = 2;
            // 
            // btnConectar
            // 
            btnConectar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnConectar.Location = new System.Drawing.Point(220, 27);
            btnConectar.Name = "btnConectar";
            btnConectar.Size = new System.Drawing.Size(101, 23);
            btnConectar.TabIndex = 3;
            btnConectar.Text = "&Conectar COM";
            btnConectar.UseVisualStyleBackColor = true;
            btnConectar.Click += btnConectar_Click;
            // 
            // btnLerDados
            // 
            btnLerDados.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnLerDados.Location = new System.Drawing.Point(270, 439);
            btnLerDados.Name = "btnLerDados";
            btnLerDados.Size = new System.Drawing.Size(75, 23);
            btnLerDados.TabIndex = 4;
            btnLerDados.Text = "&Ler Dados";
            btnLerDados.UseVisualStyleBackColor = true;
            btnLerDados.Click += btnLerDados_Click;
            // 
            // btnSalvar
            // 
            btnSalvar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSalvar.Location = new System.Drawing.Point(351, 438);
            btnSalvar.Name = "btnSalvar";
            btnSalvar.Size = new System.Drawing.Size(75, 23);
            btnSalvar.TabIndex = 5;
            btnSalvar.Text = "&Salvar Dados";
            btnSalvar.UseVisualStyleBackColor = true;
            btnSalvar.Click += btnSalvar_Click;
            // 
            // ckTeste
            // 
            ckTeste.AutoSize = true;
            ckTeste.Location = new System.Drawing.Point(609, 441);
            ckTeste.Name = "ckTeste";
            ckTeste.Size = new System.Drawing.Size(108, 19);
            ckTeste.TabIndex = 6;
            ckTeste.Text = "Teste Loopback";
            ckTeste.UseVisualStyleBackColor = true;
            // 
            // txtCmd
            // 
            txtCmd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCmd.Location = new System.Drawing.Point(85, 437);
            txtCmd.Name = "txtCmd";
            txtCmd.Size = new System.Drawing.Size(64, 23);
            txtCmd.TabIndex = 7;
            txtCmd.Text = "LDSIM";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(18, 442);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(63, 15);
            label2.TabIndex = 8;
            label2.Text = "Comando:";
            // 
            // txtTerminal2
            // 
            txtTerminal2.BackColor = System.Drawing.Color.Black;
            txtTerminal2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTerminal2.ForeColor = System.Drawing.Color.Lime;
            txtTerminal2.Location = new System.Drawing.Point(564, 67);
            txtTerminal2.Multiline = true;
            txtTerminal2.Name = "txtTerminal2";
            txtTerminal2.Size = new System.Drawing.Size(204, 361);
            txtTerminal2.TabIndex = 9;
            // 
            // btnLimpar
            // 
            btnLimpar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnLimpar.Location = new System.Drawing.Point(661, 26);
            btnLimpar.Name = "btnLimpar";
            btnLimpar.Size = new System.Drawing.Size(75, 23);
            btnLimpar.TabIndex = 10;
            btnLimpar.Text = "&Limpar";
            btnLimpar.UseVisualStyleBackColor = true;
            btnLimpar.Click += btnLimpar_Click;
            // 
            // pbx1
            // 
            pbx1.Image = ImportaRadar.Properties.Resources.Captura_de_tela_2026_07_14_151947;
            pbx1.Location = new System.Drawing.Point(18, 67);
            pbx1.Name = "pbx1";
            pbx1.Size = new System.Drawing.Size(540, 361);
            pbx1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbx1.TabIndex = 11;
            pbx1.TabStop = false;
            // 
            // txtIP
            // 
            txtIP.Location = new System.Drawing.Point(413, 27);
            txtIP.Name = "txtIP";
            txtIP.Size = new System.Drawing.Size(84, 23);
            txtIP.TabIndex = 12;
            txtIP.Text = "192.168.4.1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(338, 31);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(69, 15);
            label3.TabIndex = 13;
            label3.Text = "Porta Serial:";
            // 
            // txtPorta
            // 
            txtPorta.Location = new System.Drawing.Point(503, 27);
            txtPorta.Name = "txtPorta";
            txtPorta.Size = new System.Drawing.Size(33, 23);
            txtPorta.TabIndex = 14;
            txtPorta.Text = "23";
            // 
            // btnConectarIp
            // 
            btnConectarIp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnConectarIp.Location = new System.Drawing.Point(542, 27);
            btnConectarIp.Name = "btnConectarIp";
            btnConectarIp.Size = new System.Drawing.Size(91, 23);
            btnConectarIp.TabIndex = 15;
            btnConectarIp.Text = "&Conectar IP";
            btnConectarIp.UseVisualStyleBackColor = true;
            btnConectarIp.Click += btnConectarIp_Click;
            // 
            // txtCmd2
            // 
            txtCmd2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCmd2.Location = new System.Drawing.Point(155, 437);
            txtCmd2.Name = "txtCmd2";
            txtCmd2.Size = new System.Drawing.Size(64, 23);
            txtCmd2.TabIndex = 16;
            txtCmd2.Text = "LOG";
            // 
            // ckFormat
            // 
            ckFormat.AutoSize = true;
            ckFormat.Checked = true;
            ckFormat.CheckState = System.Windows.Forms.CheckState.Checked;
            ckFormat.Location = new System.Drawing.Point(463, 442);
            ckFormat.Name = "ckFormat";
            ckFormat.Size = new System.Drawing.Size(106, 19);
            ckFormat.TabIndex = 17;
            ckFormat.Text = "Formata Dados";
            ckFormat.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(780, 468);
            Controls.Add(ckFormat);
            Controls.Add(txtCmd2);
            Controls.Add(btnConectarIp);
            Controls.Add(txtPorta);
            Controls.Add(label3);
            Controls.Add(txtIP);
            Controls.Add(pbx1);
            Controls.Add(btnLimpar);
            Controls.Add(txtTerminal2);
            Controls.Add(label2);
            Controls.Add(txtCmd);
            Controls.Add(ckTeste);
            Controls.Add(btnSalvar);
            Controls.Add(btnLerDados);
            Controls.Add(btnConectar);
            Controls.Add(txtTerminal);
            Controls.Add(label1);
            Controls.Add(cbPortas);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Importador de Dados Radar V: 2.01";
            FormClosing += Form1_FormClosing;
            ((System.ComponentModel.ISupportInitialize)pbx1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbPortas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTerminal;
        private System.Windows.Forms.Button btnConectar;
        private System.Windows.Forms.Button btnLerDados;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.CheckBox ckTeste;
        private System.Windows.Forms.TextBox txtCmd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTerminal2;
        private System.Windows.Forms.Button btnLimpar;
        private System.Windows.Forms.PictureBox pbx1;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPorta;
        private System.Windows.Forms.Button btnConectarIp;
        private System.Windows.Forms.TextBox txtCmd2;
        private System.Windows.Forms.CheckBox ckFormat;
    }
}

namespace BelsaTec
{
    partial class FormMensagemSQL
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
            pnlTituloTopo = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            lblMensagem = new System.Windows.Forms.Label();
            pnlTituloTopo.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTituloTopo
            // 
            pnlTituloTopo.BackColor = System.Drawing.Color.DarkSlateBlue;
            pnlTituloTopo.Controls.Add(lblTitle);
            pnlTituloTopo.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTituloTopo.Location = new System.Drawing.Point(0, 0);
            pnlTituloTopo.Name = "pnlTituloTopo";
            pnlTituloTopo.Size = new System.Drawing.Size(500, 60);
            pnlTituloTopo.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.ForeColor = System.Drawing.Color.GhostWhite;
            lblTitle.Location = new System.Drawing.Point(12, 16);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(180, 29);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Instalação do SQL";
            // 
            // lblMensagem
            // 
            lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblMensagem.ForeColor = System.Drawing.Color.SlateBlue;
            lblMensagem.Location = new System.Drawing.Point(12, 80);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Size = new System.Drawing.Size(476, 60);
            lblMensagem.TabIndex = 1;
            lblMensagem.Text = "Instalando o SQL, aguarde...";
            // 
            // FormMensagemSQL
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(500, 160);
            ControlBox = false;
            Controls.Add(lblMensagem);
            Controls.Add(pnlTituloTopo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FormMensagemSQL";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Instalação do SQL";
            TopMost = true;
            Shown += FormMensagemSQL_Shown;
            pnlTituloTopo.ResumeLayout(false);
            pnlTituloTopo.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTituloTopo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMensagem;
    }
}

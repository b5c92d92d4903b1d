namespace BelsaTec
{
    partial class frmInstalacao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstalacao));
            pnlFundoInstalador = new System.Windows.Forms.Panel();
            pgBar = new CustomProgressBar();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            lblIpExterno = new System.Windows.Forms.Label();
            lblIpInterno = new System.Windows.Forms.Label();
            txtIpExterno = new System.Windows.Forms.TextBox();
            txtIpInterno = new System.Windows.Forms.TextBox();
            lblCaminho = new System.Windows.Forms.Label();
            btnDiretorioFlex = new FontAwesome.Sharp.IconButton();
            txtCaminhoArquivosFlex = new System.Windows.Forms.TextBox();
            chkVendaFlex = new System.Windows.Forms.CheckBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            cbSqlLocalDB = new System.Windows.Forms.CheckBox();
            cbPDV = new System.Windows.Forms.CheckBox();
            cboVersaoPDV = new System.Windows.Forms.ComboBox();
            lblVersaoPdv = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            cbConfigRede = new System.Windows.Forms.CheckBox();
            cbAdm = new System.Windows.Forms.CheckBox();
            cboVersaoAdm = new System.Windows.Forms.ComboBox();
            lblVersaoAdm = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            chkMonitorSistema = new System.Windows.Forms.CheckBox();
            label3 = new System.Windows.Forms.Label();
            gbTipoEstacao = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            rbCliente = new System.Windows.Forms.RadioButton();
            rbServidor = new System.Windows.Forms.RadioButton();
            pnlTituloTopo = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            gbTipoInstalacao = new System.Windows.Forms.GroupBox();
            rbNovaInstalacao = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            rbAtualizacao = new System.Windows.Forms.RadioButton();
            btnSair = new System.Windows.Forms.Button();
            btnAtualizar = new System.Windows.Forms.Button();
            txtInfo = new System.Windows.Forms.TextBox();
            panel1 = new System.Windows.Forms.Panel();
            pnlFundoInstalador.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            gbTipoEstacao.SuspendLayout();
            pnlTituloTopo.SuspendLayout();
            gbTipoInstalacao.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlFundoInstalador
            // 
            pnlFundoInstalador.BackColor = System.Drawing.Color.White;
            pnlFundoInstalador.Controls.Add(pgBar);
            pnlFundoInstalador.Controls.Add(groupBox1);
            pnlFundoInstalador.Controls.Add(gbTipoEstacao);
            pnlFundoInstalador.Controls.Add(pnlTituloTopo);
            pnlFundoInstalador.Controls.Add(gbTipoInstalacao);
            pnlFundoInstalador.Controls.Add(btnSair);
            pnlFundoInstalador.Controls.Add(btnAtualizar);
            pnlFundoInstalador.Controls.Add(txtInfo);
            pnlFundoInstalador.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlFundoInstalador.Location = new System.Drawing.Point(0, 0);
            pnlFundoInstalador.Name = "pnlFundoInstalador";
            pnlFundoInstalador.Size = new System.Drawing.Size(1010, 800);
            pnlFundoInstalador.TabIndex = 1;
            pnlFundoInstalador.Paint += pnlFundoInstalador_Paint;
            // 
            // pgBar
            // 
            pgBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pgBar.BackColor = System.Drawing.Color.WhiteSmoke;
            pgBar.Location = new System.Drawing.Point(12, 706);
            pgBar.Name = "pgBar";
            pgBar.Size = new System.Drawing.Size(986, 35);
            pgBar.TabIndex = 29;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.BackColor = System.Drawing.Color.White;
            groupBox1.Controls.Add(groupBox5);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(groupBox4);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new System.Drawing.Point(12, 228);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(986, 318);
            groupBox1.TabIndex = 28;
            groupBox1.TabStop = false;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox5.Controls.Add(lblIpExterno);
            groupBox5.Controls.Add(lblIpInterno);
            groupBox5.Controls.Add(txtIpExterno);
            groupBox5.Controls.Add(txtIpInterno);
            groupBox5.Controls.Add(lblCaminho);
            groupBox5.Controls.Add(btnDiretorioFlex);
            groupBox5.Controls.Add(txtCaminhoArquivosFlex);
            groupBox5.Controls.Add(chkVendaFlex);
            groupBox5.Location = new System.Drawing.Point(10, 231);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(970, 75);
            groupBox5.TabIndex = 29;
            groupBox5.TabStop = false;
            // 
            // lblIpExterno
            // 
            lblIpExterno.AutoSize = true;
            lblIpExterno.Enabled = false;
            lblIpExterno.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblIpExterno.Location = new System.Drawing.Point(570, 47);
            lblIpExterno.Name = "lblIpExterno";
            lblIpExterno.Size = new System.Drawing.Size(140, 18);
            lblIpExterno.TabIndex = 10047;
            lblIpExterno.Text = "IP Externo/ Dominio";
            // 
            // lblIpInterno
            // 
            lblIpInterno.AutoSize = true;
            lblIpInterno.Enabled = false;
            lblIpInterno.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblIpInterno.Location = new System.Drawing.Point(297, 47);
            lblIpInterno.Name = "lblIpInterno";
            lblIpInterno.Size = new System.Drawing.Size(70, 18);
            lblIpInterno.TabIndex = 10046;
            lblIpInterno.Text = "IP Interno";
            // 
            // txtIpExterno
            // 
            txtIpExterno.BackColor = System.Drawing.Color.White;
            txtIpExterno.Enabled = false;
            txtIpExterno.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            txtIpExterno.Location = new System.Drawing.Point(716, 44);
            txtIpExterno.Name = "txtIpExterno";
            txtIpExterno.ReadOnly = true;
            txtIpExterno.Size = new System.Drawing.Size(191, 24);
            txtIpExterno.TabIndex = 10044;
            // 
            // txtIpInterno
            // 
            txtIpInterno.BackColor = System.Drawing.Color.White;
            txtIpInterno.Enabled = false;
            txtIpInterno.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            txtIpInterno.Location = new System.Drawing.Point(373, 44);
            txtIpInterno.Name = "txtIpInterno";
            txtIpInterno.ReadOnly = true;
            txtIpInterno.Size = new System.Drawing.Size(191, 24);
            txtIpInterno.TabIndex = 10043;
            // 
            // lblCaminho
            // 
            lblCaminho.AutoSize = true;
            lblCaminho.Enabled = false;
            lblCaminho.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCaminho.Location = new System.Drawing.Point(299, 17);
            lblCaminho.Name = "lblCaminho";
            lblCaminho.Size = new System.Drawing.Size(68, 18);
            lblCaminho.TabIndex = 23;
            lblCaminho.Text = "Caminho";
            // 
            // btnDiretorioFlex
            // 
            btnDiretorioFlex.BackColor = System.Drawing.Color.DarkSlateBlue;
            btnDiretorioFlex.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDiretorioFlex.Enabled = false;
            btnDiretorioFlex.FlatAppearance.BorderSize = 0;
            btnDiretorioFlex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDiretorioFlex.IconChar = FontAwesome.Sharp.IconChar.FolderOpen;
            btnDiretorioFlex.IconColor = System.Drawing.Color.White;
            btnDiretorioFlex.IconFont = FontAwesome.Sharp.IconFont.Auto;
            btnDiretorioFlex.IconSize = 18;
            btnDiretorioFlex.Location = new System.Drawing.Point(913, 16);
            btnDiretorioFlex.Name = "btnDiretorioFlex";
            btnDiretorioFlex.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            btnDiretorioFlex.Size = new System.Drawing.Size(22, 22);
            btnDiretorioFlex.TabIndex = 10042;
            btnDiretorioFlex.TabStop = false;
            btnDiretorioFlex.UseVisualStyleBackColor = false;
            btnDiretorioFlex.Visible = false;
            btnDiretorioFlex.Click += btnDiretorioFlex_Click;
            // 
            // txtCaminhoArquivosFlex
            // 
            txtCaminhoArquivosFlex.BackColor = System.Drawing.Color.White;
            txtCaminhoArquivosFlex.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtCaminhoArquivosFlex.Enabled = false;
            txtCaminhoArquivosFlex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            txtCaminhoArquivosFlex.Location = new System.Drawing.Point(373, 14);
            txtCaminhoArquivosFlex.Name = "txtCaminhoArquivosFlex";
            txtCaminhoArquivosFlex.ReadOnly = true;
            txtCaminhoArquivosFlex.Size = new System.Drawing.Size(534, 24);
            txtCaminhoArquivosFlex.TabIndex = 26;
            // 
            // chkVendaFlex
            // 
            chkVendaFlex.AutoSize = true;
            chkVendaFlex.Enabled = false;
            chkVendaFlex.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkVendaFlex.ForeColor = System.Drawing.Color.SlateBlue;
            chkVendaFlex.Location = new System.Drawing.Point(17, 28);
            chkVendaFlex.Name = "chkVendaFlex";
            chkVendaFlex.Size = new System.Drawing.Size(131, 28);
            chkVendaFlex.TabIndex = 24;
            chkVendaFlex.Text = "VendaFlex";
            chkVendaFlex.UseVisualStyleBackColor = true;
            chkVendaFlex.Click += chkVendaFlex_Click;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox3.Controls.Add(cbSqlLocalDB);
            groupBox3.Controls.Add(cbPDV);
            groupBox3.Controls.Add(cboVersaoPDV);
            groupBox3.Controls.Add(lblVersaoPdv);
            groupBox3.Location = new System.Drawing.Point(10, 117);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(970, 51);
            groupBox3.TabIndex = 27;
            groupBox3.TabStop = false;
            // 
            // cbSqlLocalDB
            // 
            cbSqlLocalDB.AutoSize = true;
            cbSqlLocalDB.Enabled = false;
            cbSqlLocalDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbSqlLocalDB.Location = new System.Drawing.Point(758, 18);
            cbSqlLocalDB.Name = "cbSqlLocalDB";
            cbSqlLocalDB.Size = new System.Drawing.Size(167, 22);
            cbSqlLocalDB.TabIndex = 22;
            cbSqlLocalDB.Text = "Utilizar SQL LocalDB";
            cbSqlLocalDB.UseVisualStyleBackColor = true;
            // 
            // cbPDV
            // 
            cbPDV.AutoSize = true;
            cbPDV.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cbPDV.ForeColor = System.Drawing.Color.SlateBlue;
            cbPDV.Location = new System.Drawing.Point(17, 15);
            cbPDV.Name = "cbPDV";
            cbPDV.Size = new System.Drawing.Size(178, 28);
            cbPDV.TabIndex = 2;
            cbPDV.Text = "Frente de Caixa";
            cbPDV.UseVisualStyleBackColor = true;
            cbPDV.Click += cbPDV_Click;
            // 
            // cboVersaoPDV
            // 
            cboVersaoPDV.BackColor = System.Drawing.SystemColors.Control;
            cboVersaoPDV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboVersaoPDV.Enabled = false;
            cboVersaoPDV.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboVersaoPDV.FormattingEnabled = true;
            cboVersaoPDV.Items.AddRange(new object[] { "4.19.8.0 (atual)", "4.19.7.0 (julho)", "4.19.6.0 (junho)" });
            cboVersaoPDV.Location = new System.Drawing.Point(373, 15);
            cboVersaoPDV.Name = "cboVersaoPDV";
            cboVersaoPDV.Size = new System.Drawing.Size(366, 26);
            cboVersaoPDV.TabIndex = 20;
            // 
            // lblVersaoPdv
            // 
            lblVersaoPdv.AutoSize = true;
            lblVersaoPdv.Enabled = false;
            lblVersaoPdv.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblVersaoPdv.Location = new System.Drawing.Point(314, 18);
            lblVersaoPdv.Name = "lblVersaoPdv";
            lblVersaoPdv.Size = new System.Drawing.Size(55, 18);
            lblVersaoPdv.TabIndex = 21;
            lblVersaoPdv.Text = "Versão";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox2.Controls.Add(cbConfigRede);
            groupBox2.Controls.Add(cbAdm);
            groupBox2.Controls.Add(cboVersaoAdm);
            groupBox2.Controls.Add(lblVersaoAdm);
            groupBox2.Location = new System.Drawing.Point(10, 60);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(970, 51);
            groupBox2.TabIndex = 26;
            groupBox2.TabStop = false;
            // 
            // cbConfigRede
            // 
            cbConfigRede.AutoSize = true;
            cbConfigRede.Enabled = false;
            cbConfigRede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbConfigRede.Location = new System.Drawing.Point(758, 18);
            cbConfigRede.Name = "cbConfigRede";
            cbConfigRede.Size = new System.Drawing.Size(168, 22);
            cbConfigRede.TabIndex = 22;
            cbConfigRede.Text = "Config acesso a rede";
            cbConfigRede.UseVisualStyleBackColor = true;
            cbConfigRede.CheckedChanged += cbConfigRede_CheckedChanged;
            // 
            // cbAdm
            // 
            cbAdm.AutoSize = true;
            cbAdm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cbAdm.ForeColor = System.Drawing.Color.SlateBlue;
            cbAdm.Location = new System.Drawing.Point(17, 15);
            cbAdm.Name = "cbAdm";
            cbAdm.Size = new System.Drawing.Size(159, 28);
            cbAdm.TabIndex = 1;
            cbAdm.Text = "Administrativo";
            cbAdm.UseVisualStyleBackColor = true;
            cbAdm.Click += cbAdm_Click;
            // 
            // cboVersaoAdm
            // 
            cboVersaoAdm.BackColor = System.Drawing.SystemColors.Control;
            cboVersaoAdm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboVersaoAdm.Enabled = false;
            cboVersaoAdm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboVersaoAdm.FormattingEnabled = true;
            cboVersaoAdm.Location = new System.Drawing.Point(373, 15);
            cboVersaoAdm.Name = "cboVersaoAdm";
            cboVersaoAdm.Size = new System.Drawing.Size(366, 26);
            cboVersaoAdm.TabIndex = 20;
            // 
            // lblVersaoAdm
            // 
            lblVersaoAdm.AutoSize = true;
            lblVersaoAdm.Enabled = false;
            lblVersaoAdm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblVersaoAdm.Location = new System.Drawing.Point(314, 19);
            lblVersaoAdm.Name = "lblVersaoAdm";
            lblVersaoAdm.Size = new System.Drawing.Size(55, 18);
            lblVersaoAdm.TabIndex = 21;
            lblVersaoAdm.Text = "Versão";
            // 
            // groupBox4
            // 
            groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox4.Controls.Add(chkMonitorSistema);
            groupBox4.Location = new System.Drawing.Point(10, 174);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(970, 51);
            groupBox4.TabIndex = 28;
            groupBox4.TabStop = false;
            // 
            // chkMonitorSistema
            // 
            chkMonitorSistema.AutoSize = true;
            chkMonitorSistema.Enabled = false;
            chkMonitorSistema.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkMonitorSistema.ForeColor = System.Drawing.Color.SlateBlue;
            chkMonitorSistema.Location = new System.Drawing.Point(17, 14);
            chkMonitorSistema.Name = "chkMonitorSistema";
            chkMonitorSistema.Size = new System.Drawing.Size(208, 28);
            chkMonitorSistema.TabIndex = 25;
            chkMonitorSistema.Text = "Monitor de Sistema";
            chkMonitorSistema.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.DarkSlateBlue;
            label3.Location = new System.Drawing.Point(6, 23);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(324, 26);
            label3.TabIndex = 23;
            label3.Text = "Qual produto deseja instalar?";
            // 
            // gbTipoEstacao
            // 
            gbTipoEstacao.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbTipoEstacao.BackColor = System.Drawing.Color.White;
            gbTipoEstacao.Controls.Add(label2);
            gbTipoEstacao.Controls.Add(rbCliente);
            gbTipoEstacao.Controls.Add(rbServidor);
            gbTipoEstacao.Location = new System.Drawing.Point(12, 155);
            gbTipoEstacao.Name = "gbTipoEstacao";
            gbTipoEstacao.Size = new System.Drawing.Size(986, 67);
            gbTipoEstacao.TabIndex = 27;
            gbTipoEstacao.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.DarkSlateBlue;
            label2.Location = new System.Drawing.Point(6, 23);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(284, 26);
            label2.TabIndex = 23;
            label2.Text = "Qual é o tipo de estação?";
            // 
            // rbCliente
            // 
            rbCliente.AutoSize = true;
            rbCliente.Checked = true;
            rbCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            rbCliente.ForeColor = System.Drawing.Color.SlateBlue;
            rbCliente.Location = new System.Drawing.Point(406, 19);
            rbCliente.Name = "rbCliente";
            rbCliente.Size = new System.Drawing.Size(124, 33);
            rbCliente.TabIndex = 3;
            rbCliente.TabStop = true;
            rbCliente.Text = "Estação";
            rbCliente.UseVisualStyleBackColor = true;
            rbCliente.Click += rbCliente_Click;
            // 
            // rbServidor
            // 
            rbServidor.AutoSize = true;
            rbServidor.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            rbServidor.ForeColor = System.Drawing.Color.SlateBlue;
            rbServidor.Location = new System.Drawing.Point(666, 19);
            rbServidor.Name = "rbServidor";
            rbServidor.Size = new System.Drawing.Size(130, 33);
            rbServidor.TabIndex = 4;
            rbServidor.Text = "Servidor";
            rbServidor.UseVisualStyleBackColor = true;
            rbServidor.Click += rbServidor_Click;
            // 
            // pnlTituloTopo
            // 
            pnlTituloTopo.BackColor = System.Drawing.Color.DarkSlateBlue;
            pnlTituloTopo.Controls.Add(lblTitle);
            pnlTituloTopo.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTituloTopo.Location = new System.Drawing.Point(0, 0);
            pnlTituloTopo.Name = "pnlTituloTopo";
            pnlTituloTopo.Size = new System.Drawing.Size(1010, 75);
            pnlTituloTopo.TabIndex = 14;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.ForeColor = System.Drawing.Color.GhostWhite;
            lblTitle.Location = new System.Drawing.Point(12, 18);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(343, 37);
            lblTitle.TabIndex = 3;
            lblTitle.Text = "Instalador do sistema";
            // 
            // gbTipoInstalacao
            // 
            gbTipoInstalacao.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbTipoInstalacao.BackColor = System.Drawing.Color.White;
            gbTipoInstalacao.Controls.Add(rbNovaInstalacao);
            gbTipoInstalacao.Controls.Add(label1);
            gbTipoInstalacao.Controls.Add(rbAtualizacao);
            gbTipoInstalacao.Location = new System.Drawing.Point(12, 82);
            gbTipoInstalacao.Name = "gbTipoInstalacao";
            gbTipoInstalacao.Size = new System.Drawing.Size(986, 67);
            gbTipoInstalacao.TabIndex = 26;
            gbTipoInstalacao.TabStop = false;
            // 
            // rbNovaInstalacao
            // 
            rbNovaInstalacao.AutoSize = true;
            rbNovaInstalacao.Checked = true;
            rbNovaInstalacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            rbNovaInstalacao.ForeColor = System.Drawing.Color.SlateBlue;
            rbNovaInstalacao.Location = new System.Drawing.Point(406, 18);
            rbNovaInstalacao.Name = "rbNovaInstalacao";
            rbNovaInstalacao.Size = new System.Drawing.Size(216, 33);
            rbNovaInstalacao.TabIndex = 25;
            rbNovaInstalacao.TabStop = true;
            rbNovaInstalacao.Text = "Nova instalação";
            rbNovaInstalacao.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.DarkSlateBlue;
            label1.Location = new System.Drawing.Point(6, 23);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(309, 26);
            label1.TabIndex = 23;
            label1.Text = "Qual é o tipo de instalação?";
            // 
            // rbAtualizacao
            // 
            rbAtualizacao.AutoSize = true;
            rbAtualizacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            rbAtualizacao.ForeColor = System.Drawing.Color.SlateBlue;
            rbAtualizacao.Location = new System.Drawing.Point(666, 18);
            rbAtualizacao.Name = "rbAtualizacao";
            rbAtualizacao.Size = new System.Drawing.Size(286, 33);
            rbAtualizacao.TabIndex = 24;
            rbAtualizacao.Text = "Atualização de versão";
            rbAtualizacao.UseVisualStyleBackColor = true;
            rbAtualizacao.CheckedChanged += rbAtualizacao_CheckedChanged;
            // 
            // btnSair
            // 
            btnSair.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSair.BackColor = System.Drawing.Color.DarkSlateBlue;
            btnSair.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSair.FlatAppearance.BorderSize = 0;
            btnSair.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SlateBlue;
            btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSair.ForeColor = System.Drawing.Color.White;
            btnSair.Location = new System.Drawing.Point(838, 753);
            btnSair.Name = "btnSair";
            btnSair.Size = new System.Drawing.Size(160, 35);
            btnSair.TabIndex = 6;
            btnSair.Text = "Sair (Esc)";
            btnSair.UseVisualStyleBackColor = false;
            btnSair.Click += btnSair_Click;
            // 
            // btnAtualizar
            // 
            btnAtualizar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnAtualizar.BackColor = System.Drawing.Color.DarkSlateBlue;
            btnAtualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAtualizar.FlatAppearance.BorderSize = 0;
            btnAtualizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SlateBlue;
            btnAtualizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAtualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnAtualizar.ForeColor = System.Drawing.Color.White;
            btnAtualizar.Location = new System.Drawing.Point(12, 754);
            btnAtualizar.Name = "btnAtualizar";
            btnAtualizar.Size = new System.Drawing.Size(160, 35);
            btnAtualizar.TabIndex = 5;
            btnAtualizar.Text = "Iniciar (F1)";
            btnAtualizar.UseVisualStyleBackColor = false;
            btnAtualizar.Click += btnAtualizar_Click;
            // 
            // txtInfo
            // 
            txtInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtInfo.Location = new System.Drawing.Point(12, 552);
            txtInfo.Multiline = true;
            txtInfo.Name = "txtInfo";
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtInfo.Size = new System.Drawing.Size(986, 140);
            txtInfo.TabIndex = 12;
            txtInfo.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(pnlFundoInstalador);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1010, 800);
            panel1.TabIndex = 1;
            // 
            // frmInstalacao
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1010, 800);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "frmInstalacao";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Instalador do Sistema";
            Load += frmInstalacao_Load;
            KeyDown += frmInstalacao_KeyDown;
            pnlFundoInstalador.ResumeLayout(false);
            pnlFundoInstalador.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            gbTipoEstacao.ResumeLayout(false);
            gbTipoEstacao.PerformLayout();
            pnlTituloTopo.ResumeLayout(false);
            pnlTituloTopo.PerformLayout();
            gbTipoInstalacao.ResumeLayout(false);
            gbTipoInstalacao.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlFundoInstalador;
        private System.Windows.Forms.Panel pnlTituloTopo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox cbSqlLocalDB;
        private System.Windows.Forms.ComboBox cboVersaoPDV;
        private System.Windows.Forms.CheckBox cbPDV;
        private System.Windows.Forms.Label lblVersaoPdv;
        private System.Windows.Forms.CheckBox cbConfigRede;
        private System.Windows.Forms.ComboBox cboVersaoAdm;
        private System.Windows.Forms.RadioButton rbServidor;
        private System.Windows.Forms.Label lblVersaoAdm;
        private System.Windows.Forms.CheckBox cbAdm;
        private System.Windows.Forms.RadioButton rbCliente;
        private System.Windows.Forms.GroupBox gbTipoInstalacao;
        private System.Windows.Forms.RadioButton rbNovaInstalacao;
        private System.Windows.Forms.RadioButton rbAtualizacao;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbTipoEstacao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkMonitorSistema;
        private System.Windows.Forms.CheckBox chkVendaFlex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private CustomProgressBar pgBar;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblCaminho;
        private FontAwesome.Sharp.IconButton btnDiretorioFlex;
        private System.Windows.Forms.TextBox txtCaminhoArquivosFlex;
        private System.Windows.Forms.Label lblIpInterno;
        private System.Windows.Forms.TextBox txtIpExterno;
        private System.Windows.Forms.TextBox txtIpInterno;
        private System.Windows.Forms.Label lblIpExterno;
    }
}

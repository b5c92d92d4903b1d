/*
 * Runs a full-screen installer window. Load writes a missing config file from an embedded resource
 * and restarts the application, or else fills the two version lists and picks new install or
 * update mode. The click handlers turn options on and off through
 * AlterarConfiguracaoTelaTipoOperacao and the per-product handlers. btnAtualizar_Click checks the
 * choices, copies the selected version codes into fields, stops running applications and starts
 * one worker thread, held in _thread, that runs IniciarProcesso. IniciarProcesso calls the helper
 * classes in a fixed order (Administrativo, PDV, Monitor, chkVendaFlex, then SQL Server or
 * LocalDB) and appends progress text to txtInfo through ControlThreadHelper.
 */
using BelsaTec.Regras;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Xml;
using FontAwesome.Sharp;
using BelsaTec.Resources;

namespace BelsaTec
{
    public partial class frmInstalacao : Form
    {
        /// <summary>
        /// Armazena a versão do Administrativo que o usuário solicitou instalar.
        /// O valor vem do ComboBox de seleção de versões.
        /// </summary>
        private string _versaoAdmSelecionada = "-2";

        /// <summary>
        /// Armazena a versão do PDV que o usuário solicitou instalar.
        /// O valor vem do ComboBox de seleção de versões.
        /// </summary>
        private string _versaoPdvSelecionada = "-2";

        /// <summary>
        /// Puts the borderless form at the screen origin and sizes it to the primary screen's
        /// working area, so the Designer's 1010x800 client size is only a starting value. The
        /// panels docked with Fill stretch to the new size.
        /// </summary>
        public frmInstalacao()
        {
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;
            this.Left = this.Top = 0;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;

            // Called once here. Only the two station-type radio buttons get hover text.
            ToolTip();
        }

        /// <summary>
        /// Null until the first start. btnAtualizar_Click checks IsAlive so a second start is
        /// ignored while a run is in progress, and btnSair_Click interrupts it before exiting.
        /// </summary>
        private Thread _thread;
        private void frmInstalacao_Load(object sender, EventArgs e)
        {
            pgBar.ForeColor = Color.SlateBlue;

            // This is the config file that sits next to the executable, e.g. Instalador.exe gives
            // Instalador.exe.config. When the file is missing, it is created from the embedded XML
            // and the application restarts.
            String appConfigFilePath = Application.ExecutablePath + ".config";
            if (!File.Exists(appConfigFilePath))
            {
                // Create the *.config file
                XmlDocument appConfigDocument = new XmlDocument();
                // LoadXml parses the resource text and throws if it is not valid XML. The document
                // is then written back out with indentation.
                appConfigDocument.LoadXml(Recursos.appConfig);
                // A null encoding makes XmlTextWriter write UTF-8. Close releases the file so the
                // restarted instance can read it.
                XmlTextWriter tx = new XmlTextWriter(appConfigFilePath, null);
                tx.Formatting = Formatting.Indented;
                appConfigDocument.WriteTo(tx);
                tx.Flush();
                tx.Close();

                // Restarting makes the new config file take effect at startup. The return stops
                // the rest of Load from running in the instance that is shutting down.
                Application.Restart();
                return;
            }

            var versao = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            var versao_texto = string.Format("{0}.{1}.{2}.{3}", versao.FileMajorPart, versao.FileMinorPart, versao.FileBuildPart, versao.FilePrivatePart);

            Text = this.Text + " - Versão:" + versao_texto;

            // ===== Carregamento das versões disponíveis =====
            //
            // Para cada sistema (Administrativo e PDV), preenche o ComboBox com as versões
            // disponíveis. Por padrão, seleciona a versão mais recente (codigo "-2").

            cboVersaoAdm.DisplayMember = "nome";
            // DisplayMember and ValueMember are set before binding, so each item shows its nome
            // and SelectedValue returns its codigo. btnAtualizar_Click later reads that codigo.
            cboVersaoAdm.ValueMember = "codigo";
            cboVersaoAdm.DataSource = new AdmHelper().ListarVersoesAnteriores();
            // Selects the entry whose codigo is "-2". IniciarProcesso treats that code as needing
            // no extra InstalarVersao call.
            cboVersaoAdm.SelectedValue = "-2";

            cboVersaoPDV.DisplayMember = "nome";
            cboVersaoPDV.ValueMember = "codigo";
            cboVersaoPDV.DataSource = new PdvHelper().ListarVersoesAnteriores();
            cboVersaoPDV.SelectedValue = "-2";

            // ===== Carregamento da pasta padrão para o VendaFlex =====
            var pastaPadraoIIS = "C:\\inetpub\\wwwroot\\VendaFlex";

            // Inicializa o caminho do VendaFlex com a pasta padrão dentro do IIS
            txtCaminhoArquivosFlex.Text = pastaPadraoIIS;

            // Caso execute a instalação atual dentro da pasta do sistema PDV ou Administrativo
            // ele ja sera reconhecido como atualizacao
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Exact, case-sensitive comparison. BaseDirectory ends with a backslash, so both
            // literals include one. Setting rbAtualizacao.Checked raises its CheckedChanged event,
            // which runs AlterarConfiguracaoTelaTipoOperacao and switches the screen into update
            // mode before it is shown.
            if (baseDirectory == "C:\\Lansazo\\Administrativo\\" ||
                baseDirectory == "C:\\Lansazo\\Frente de caixa\\")
            {
                rbAtualizacao.Checked = true;
            }

            // Starts keyboard focus on the first product checkbox instead of a radio button.
            this.ActiveControl = cbAdm;
            cbAdm.Focus();
        }

        /// <summary>
        /// Matches the WebClient download progress event and copies its 0–100 percentage straight
        /// into the bar.
        /// </summary>
        private void ProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            pgBar.Value = e.ProgressPercentage;
        }

        private void Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            MessageBox.Show("Download completed");
        }

        /// <summary>
        /// Also reached from F1 through PerformClick, so the running-thread guard covers both entry
        /// points. The checks run in order, and the first one that fails shows its message and
        /// returns before anything is stopped or installed.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Uma instalação em andamento não é iniciada de novo (novo clique ou F1)
                if (_thread != null && _thread.IsAlive)
                {
                    return;
                }

                // Verifica se nenhum aplicativo foi selecionado
                if (!cbAdm.Checked && !cbPDV.Checked && !chkVendaFlex.Checked && !chkMonitorSistema.Checked)
                {
                    MessageBox.Show("Selecione ao menos um aplicativo para continuar!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only when a station (client), chkVendaFlex and update mode are all chosen. Any
                // answer other than Yes cancels the start.
                if (rbCliente.Checked && chkVendaFlex.Checked && rbAtualizacao.Checked)
                {
                    if (MessageBox.Show("O VendaFlex será atualizado apenas se este computador for o servidor e já tiver o mesmo instalado e rodando!"
                        , "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                if (chkVendaFlex.Checked && string.IsNullOrEmpty(txtCaminhoArquivosFlex.Text))
                {
                    MessageBox.Show("Selecione o diretório para instalação do VendaFlex!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An update that includes the Monitor must also include the Administrativo. A new
                // install has no such rule.
                if (chkMonitorSistema.Checked && rbAtualizacao.Checked && !cbAdm.Checked)
                {
                    MessageBox.Show("Para atualizar o monitor é necessário atualizar o Administrativo também. Selecione a opção de atualização do Administrativo!"
                        , "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Captura a versão selecionada pelo usuário antes de iniciar a thread.
                // Esses valores serão usados no IniciarProcesso() para instalar a versão correta.
                _versaoAdmSelecionada = cboVersaoAdm.SelectedValue.ToString();
                // Copied on the UI thread so the worker reads plain strings rather than the combo
                // boxes. If a combo has no selection, SelectedValue is null, and ToString throws
                // into the outer catch before any application is stopped.
                _versaoPdvSelecionada = cboVersaoPDV.SelectedValue.ToString();

                // antes de iniciar o processo verifica se possui alguma aplicacao rodando e finaliza
                new ServicosHelper().PararTodasAplicacoes(txtInfo);

                // Runs the whole sequence off the UI thread. Any exception not handled inside
                // IniciarProcesso stops the remaining steps there, including its own final message
                // box, and lands in this catch. The catch logs it and shows the warning instead.
                _thread = new Thread(() =>
                {
                    // Um erro numa etapa sem tratamento próprio (Administrativo, PDV, SQL) fica no
                    // log e é informado, em vez de encerrar o instalador
                    try
                    {
                        IniciarProcesso();
                    }
                    catch (Exception ex)
                    {
                        FileLog.GravarLog(ex, $"{nameof(frmInstalacao)} - {nameof(IniciarProcesso)}");
                        MessageBox.Show("Instalação interrompida, por erros inesperados. Verifique o log em 'C:\\Lansazo_Install\\Logs' para mais detalhes.", "Concluído com Avisos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                });
                // Start returns at once, so the click handler ends and the window keeps repainting
                // while the steps run.
                _thread.Start();
            }
            catch (Exception ex)
            {
                // Catches only failures on the UI thread: the validation dialogs, reading the
                // combos, stopping applications and creating the thread. Errors inside the worker
                // never reach this point. The error is shown, logged, and the log is sent by
                // e-mail.
                MessageBox.Show(ex.Message);
                FileLog.GravarLog(ex, $"{nameof(frmInstalacao)} - {nameof(btnAtualizar_Click)}");
                FileLog.EnviarLogPorEmail();
            }
        }

        /// <summary>
        /// Each block runs only when its option is ticked. Only two flags record failures.
        /// instalacao_concluida is cleared only by the chkVendaFlex catch, and monitor_iniciado
        /// only by the Monitor catch. An error in the Administrativo, PDV, firewall or SQL steps is
        /// not caught here and aborts the rest of the method.
        /// </summary>
        private void IniciarProcesso()
        {
            bool instalacao_concluida = true;
            bool monitor_iniciado = true;

            #region Instalação administrativo

            // Order matters: the folder structure is created first, then the base application,
            // then the optional specific version on top of it, then the report component. Servers
            // then get the database and services, and every machine gets the shortcuts.
            if (cbAdm.Checked)
            {
                new EstruturaPastasHelper(TipoSistema.Adm).IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                new AdmHelper().IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                // Empty or "-2" skips this step and leaves what the base install put down. Any
                // other codigo from the combo is installed after the base install, over it.
                if (!string.IsNullOrEmpty(_versaoAdmSelecionada) && _versaoAdmSelecionada != "-2")
                {
                    new AdmHelper().InstalarVersao(_versaoAdmSelecionada, txtInfo, pgBar);
                    AtualizarConsole();
                }

                new ReportecHelper().IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                // Stations (rbCliente) skip the database and service setup for the Administrativo.
                if (rbServidor.Checked)
                {
                    new DBHelper(TipoSistema.Adm).IniciarInstalacao(txtInfo, pgBar);
                    AtualizarConsole();

                    new ServicosHelper().InstalarServicosADM(txtInfo);
                    AtualizarConsole();
                }

                // Cria os atalhos no desktop e menu iniciar
                AtalhoHelper.CriarAtalhoADM();
                AtalhoHelper.CriarAtalhoSuporte();
                AtualizarConsole();

            }
            #endregion

            #region Instalação PDV

            // Unlike the Administrativo, the PDV always runs its database step, whether station or
            // server. Its services are installed last, after the shortcuts.
            if (cbPDV.Checked)
            {
                new EstruturaPastasHelper(TipoSistema.PDV).IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                new PdvHelper().IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                if (!string.IsNullOrEmpty(_versaoPdvSelecionada) && _versaoPdvSelecionada != "-2")
                {
                    new PdvHelper().InstalarVersao(_versaoPdvSelecionada, txtInfo, pgBar);
                    AtualizarConsole();
                }

                new DBHelper(TipoSistema.PDV).IniciarInstalacao(txtInfo, pgBar);
                AtualizarConsole();

                // Cria os atalhos no desktop e menu iniciar
                AtalhoHelper.CriarAtalhoPDV();
                AtalhoHelper.CriarAtalhoSuporte();
                AtualizarConsole();

                new ServicosHelper().InstalarServicosPDV(txtInfo);
                AtualizarConsole();
            }

            #endregion

            #region Instalação Monitor de Sistema

            // A single try covers every Monitor step. A failure in any of them, including starting
            // the executable, is logged and clears monitor_iniciado. The method then continues
            // with chkVendaFlex and SQL, and the final box becomes a warning.
            if (chkMonitorSistema.Checked)
            {
                try
                {
                    string pasta_monitor = "C:\\Lansazo\\Monitor\\Servico";
                    string caminho_executavel = "C:\\Lansazo\\Monitor\\LansazoMonitorServicos.exe";
                    string pasta_iniciar = "C:\\Lansazo\\Monitor";

                    new EstruturaPastasHelper(TipoSistema.Adm).IniciarInstalacaoMonitor(txtInfo, pgBar);
                    AtualizarConsole();

                    new AdmHelper().IniciarInstalacaoMonitor(txtInfo, pgBar);
                    AtualizarConsole();

                    // Faz a cópia do arquivo de conexão para pasta correta
                    new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pgBar, pasta_monitor);
                    AtualizarConsole();

                    // Instala e inicia o serviço do Monitor
                    new ServicosHelper().InstalarServicoMonitor(txtInfo, pgBar);
                    AtualizarConsole();

                    new ServicosHelper().IniciarServicoMonitor(txtInfo, pgBar);
                    AtualizarConsole();

                    // Also opens the Monitor's own executable. UseShellExecute with the Monitor
                    // folder as working directory lets it find files by relative path.
                    // Process.Start throws if the file is missing, which lands in the catch.
                    Process.Start(
                        new ProcessStartInfo()
                        {
                            FileName = caminho_executavel,
                            WorkingDirectory = pasta_iniciar,
                            UseShellExecute = true,
                        }
                    );
                }
                catch (Exception ex)
                {
                    FileLog.GravarLog(ex, "Não foi possível abrir o Monitor na barra de tarefas.");
                    monitor_iniciado = false;
                }
            }

            #endregion

            #region Instalação VendaFlex

            if (chkVendaFlex.Checked)
            {
                // The path and both addresses are read once from the text boxes, before any step
                // runs. Only the new-install branch uses the addresses.
                VendaFlexHelper vendaFlexHelper = new VendaFlexHelper();

                string caminhoArquivos = txtCaminhoArquivosFlex.Text;
                string ipLocal = txtIpInterno.Text.Trim();
                string ipExterno = txtIpExterno.Text.Trim();

                try
                {
                    // A new install enables IIS, prepares the target folder, copies the files,
                    // grants permissions, creates the IIS applications and writes the config with
                    // the two addresses, in that order. An update only stops IIS, copies the files
                    // and starts IIS again.
                    if (rbNovaInstalacao.Checked)
                    {                        
                        vendaFlexHelper.HabilitarIIS(txtInfo, pgBar);
                        AtualizarConsole();

                        vendaFlexHelper.VerificaDiretorioFlex(txtInfo, pgBar, caminhoArquivos);
                        AtualizarConsole();

                        vendaFlexHelper.IniciarInstalacao(txtInfo, pgBar, caminhoArquivos);
                        AtualizarConsole();

                        vendaFlexHelper.PermissoesIIS(txtInfo, pgBar, caminhoArquivos);
                        AtualizarConsole();

                        vendaFlexHelper.CriarAplicativosIIS(txtInfo, pgBar, caminhoArquivos);
                        AtualizarConsole();

                        vendaFlexHelper.ConfiguraAppConfig(txtInfo, pgBar, caminhoArquivos, ipLocal, ipExterno);
                        AtualizarConsole();

                        // Copia o arquivo de conexão para as pastas "API" e "API/bin"
                        var pastaDestinoApi = Path.Combine(caminhoArquivos, "API");
                        // The connection file goes into both API and API\bin. For example, the
                        // default path gives C:\inetpub\wwwroot\VendaFlex\API and ...\API\bin.
                        new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pgBar, pastaDestinoApi);
                        new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pgBar, Path.Combine(pastaDestinoApi, "bin"));
                        AtualizarConsole();
                    }
                    else
                    {
                        vendaFlexHelper.PararIIS(txtInfo, pgBar);

                        vendaFlexHelper.IniciarInstalacao(txtInfo, pgBar, caminhoArquivos);
                        AtualizarConsole();

                        vendaFlexHelper.IniciarIIS(txtInfo, pgBar);
                        AtualizarConsole();
                    }
                }
                catch (Exception ex)
                {
                    // Clearing this suppresses the access-link message below and turns the final
                    // box into a warning. The steps still run afterwards.
                    instalacao_concluida = false;
                    FileLog.GravarLog(ex, "Ocorreu um erro inesperado na instalação do VendaFlex.");
                }
            }

            #endregion

            #region Mensagem de instalação concluída
            // Written before the SQL Server and LocalDB steps, which add their own lines after
            // this banner. Each update reads the whole text, appends to it and writes all of it
            // back to txtInfo through ControlThreadHelper.
            var textoInfo = txtInfo.Text;
            textoInfo += Environment.NewLine;
            textoInfo += "-----------------------------------------------------" + Environment.NewLine;
            textoInfo += "Instalação do sistema finalizada!" + Environment.NewLine;
            textoInfo += "-----------------------------------------------------" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoInfo);
            AtualizarConsole();
            #endregion

            #region Instalação servidor SQL

            //Instala SQL Server Express se é Administrativo como Servidor e aplicativos PDV não querem utilizar SQLServer Local
            if (rbNovaInstalacao.Checked
                && ((cbPDV.Checked && !cbSqlLocalDB.Checked) || (cbAdm.Checked && rbServidor.Checked)))
            {
                // Reached only for a new install where either the PDV is ticked without LocalDB,
                // or the Administrativo is installed as server. For example, an update never gets
                // here, and PDV with LocalDB on a station skips it. Nothing in this block runs
                // when any of the three named SQL services already exists, including the firewall
                // step.
                var servicosHelper = new ServicosHelper();
                //Instala apenas em caso de não existir o serviço do SQL criado
                if (!servicosHelper.ServicoExiste("MSSQL$SQLEXPRESS") &&
                    !servicosHelper.ServicoExiste("MSSQLSERVER") &&
                    !servicosHelper.ServicoExiste("MSSQL$MODERNIZA"))
                {

                    //Libera as portas caso o usuario marque a opção de configuração de rede
                    if (cbConfigRede.Checked)
                    {
                        // The firewall rules are added only on this path, that is, only when SQL
                        // Server is about to be installed and cbConfigRede is ticked.
                        var textoConfigRede = txtInfo.Text;
                        textoConfigRede += Environment.NewLine;
                        textoConfigRede += "-----------------------------------------------------" + Environment.NewLine;
                        textoConfigRede += "Configurando acesso a rede, Aguarde!" + Environment.NewLine;
                        textoConfigRede += "-----------------------------------------------------" + Environment.NewLine;
                        ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoConfigRede);

                        //Portas e Serviços
                        PermitirPortas();
                        // Ports first, then the service rule. Neither call is wrapped in a try, so
                        // a firewall error aborts IniciarProcesso into the worker's catch.
                        PermitirServiços();

                        AtualizarConsole();
                    }

                    #region atualiza mensagem informativa

                    var textoInstalaSqlInfo = txtInfo.Text;
                    textoInstalaSqlInfo += Environment.NewLine;
                    textoInstalaSqlInfo += "-----------------------------------------------------" + Environment.NewLine;
                    textoInstalaSqlInfo += "Instalando o SQL Server, Aguarde!" + Environment.NewLine;
                    textoInstalaSqlInfo += "-----------------------------------------------------" + Environment.NewLine;
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoInstalaSqlInfo);

                    AtualizarConsole();
                    #endregion

                    // Both dialogs are modal and block the worker until they close: the message
                    // box until OK, and FormMensagemSQL until it is dismissed. The line after them
                    // is appended once the form closes. FormMensagemSQL gets false here and true
                    // in the LocalDB block.
                    MessageBox.Show("Instalando SQL Server por favor aguarde, pode levar alguns minutos!", "Instalação do SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    var frmMsgSQL = new FormMensagemSQL(false);
                    frmMsgSQL.ShowDialog();

                    var textoFinalizadoInstalacao = txtInfo.Text;
                    textoFinalizadoInstalacao += Environment.NewLine;
                    textoFinalizadoInstalacao += "Instalação do SQL Server concluída com sucesso! Verifique se o serviço do SQL está executando no computador." + Environment.NewLine;
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoFinalizadoInstalacao);

                    AtualizarConsole();
                }
            }
            //Instala SQL LocalDB na estação
            if (cbSqlLocalDB.Checked)
            {
                #region atualiza mensagem informativa

                // Independent of install type and station type.
                // AlterarConfiguracaoTelaTipoOperacao clears cbSqlLocalDB in update mode, and
                // cbPDV_Click clears it when the PDV is unticked.
                var textoInstalaSql = txtInfo.Text;
                textoInstalaSql += Environment.NewLine;
                textoInstalaSql += "-----------------------------------------------------" + Environment.NewLine;
                textoInstalaSql += "Instalando o SQL Localdb, Aguarde!" + Environment.NewLine;
                textoInstalaSql += "-----------------------------------------------------" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoInstalaSql);

                AtualizarConsole();

                #endregion

                MessageBox.Show("Instalando SQL Localdb. Por favor aguarde alguns minutos!", "Instalação do SQL Localdb", MessageBoxButtons.OK, MessageBoxIcon.Information);

                var frmMsgSQL = new FormMensagemSQL(true);
                frmMsgSQL.ShowDialog();

                var textoInformacaoFinalizacaoInstalacaoSql = txtInfo.Text;
                textoInformacaoFinalizacaoInstalacaoSql += Environment.NewLine;
                textoInformacaoFinalizacaoInstalacaoSql += "Instalação do SQL Localdb concluída com sucesso!" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoInformacaoFinalizacaoInstalacaoSql);

                AtualizarConsole();
            }
            #endregion

            #region Mensagem do VendaFlex

            if (chkVendaFlex.Checked && rbNovaInstalacao.Checked && instalacao_concluida)
            {
                string caminhoArquivos = txtCaminhoArquivosFlex.Text.Trim();
                string ipLocal = txtIpInterno.Text.Trim();
                string ipExterno = txtIpExterno.Text.Trim();

                // Prioriza o IP externo caso esteja preenchido, senão usa o IP interno
                string ipUtilizado = !string.IsNullOrEmpty(ipExterno) ? ipExterno
                                    : !string.IsNullOrEmpty(ipLocal) ? ipLocal
                                    : "127.0.0.1"; // fallback caso ambos estejam vazios

                if (caminhoArquivos.StartsWith("C:\\inetpub\\wwwroot", StringComparison.OrdinalIgnoreCase))
                {
                    // Remove exatamente o caminho base (ignora case)
                    caminhoArquivos = caminhoArquivos.Substring("C:\\inetpub\\wwwroot".Length);
                }

                // Limpa barras iniciais e converte para URL
                caminhoArquivos = caminhoArquivos.TrimStart('\\').Replace("\\", "/");

                // Monta a URL final
                string urlVendaFlex = "http://" + ipUtilizado + "/" + caminhoArquivos + "/App/";

                var textoInformacaoFinalizacaoVendaflex = txtInfo.Text;
                textoInformacaoFinalizacaoVendaflex += Environment.NewLine;
                textoInformacaoFinalizacaoVendaflex += "-----------------------------------------------------" + Environment.NewLine;
                textoInformacaoFinalizacaoVendaflex += "VendaFlex instalado e configurado com sucesso!" + Environment.NewLine;
                textoInformacaoFinalizacaoVendaflex += $"Para utilizar deve acessar o link: {urlVendaFlex}" + Environment.NewLine;
                textoInformacaoFinalizacaoVendaflex += "-----------------------------------------------------" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, nameof(txtInfo.Text), textoInformacaoFinalizacaoVendaflex);

                AtualizarConsole();

            }

            #endregion

            // Information only when neither flag was cleared. Otherwise the same warning text the
            // worker's catch uses is shown.
            if (instalacao_concluida && monitor_iniciado)
            {
                MessageBox.Show("Instalação concluída!", "Concluído", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Instalação interrompida, por erros inesperados. Verifique o log em 'C:\\Lansazo_Install\\Logs' para mais detalhes.", "Concluído com Avisos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the caret to the end of txtInfo with Select(length, 0) and then scrolls to it, so
        /// the newest line is visible. The first ScrollToCaret runs before the caret moves. The
        /// final one runs through Invoke when called from the worker thread.
        /// </summary>
        private void AtualizarConsole()
        {
            ControlThreadHelper.ExecuteMethod(txtInfo, "ScrollToCaret");
            ControlThreadHelper.ExecuteMethodWithParam(txtInfo, "Select", new object[] { txtInfo.Text.Length, 0 });

            if (txtInfo.InvokeRequired)
            {
                txtInfo.Invoke((MethodInvoker)(() =>
                {
                    txtInfo.ScrollToCaret();
                }));
            }
            else
            {
                txtInfo.ScrollToCaret();
            }
        }

        /// <summary>
        /// Interrupt only raises ThreadInterruptedException in the worker when it is blocked in a
        /// wait, sleep or join. That exception would reach the lambda's catch. Esc goes through
        /// Close instead and never calls this handler.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            if (_thread != null && _thread.IsAlive)
            {
                _thread.Interrupt();
            }
            Application.Exit();
        }

        private void ToolTip()
        {
            ToolTip toolTip1 = new ToolTip();

            toolTip1.SetToolTip(rbCliente, "Instala apenas o aplicativo, sem qualquer ação de banco de dados");
            toolTip1.SetToolTip(rbServidor, "Além do aplicativo, irá fazer o download e tentar instalar o banco de dados caso ainda não tenha");
        }

        /// <summary>
        /// Recomputes which options are allowed from the install type, the station type and the
        /// ticked products. It is called by the radio-button handlers, so each of them leaves the
        /// screen in the same consistent state.
        /// </summary>
        private void AlterarConfiguracaoTelaTipoOperacao()
        {
            if (rbNovaInstalacao.Checked)
            {
                lblTitle.Text = "Instalador do sistema";
                label3.Text = "Qual produto deseja instalar?";
                gbTipoEstacao.Enabled = true;

                // On a new install the path stays locked at the default set in Load, so
                // txtCaminhoArquivosFlex is only editable, through the folder button, in update
                // mode.
                lblCaminho.Enabled = txtCaminhoArquivosFlex.Enabled = btnDiretorioFlex.Visible = btnDiretorioFlex.Enabled = false;

                if (rbCliente.Checked)
                {
                    cbConfigRede.Enabled = false; // Desabilita a opção de configrar rede caso seja estação
                    cbConfigRede.Checked = false;
                }
                else
                {
                    cbConfigRede.Enabled = true;
                }
            }
            else
            {
                lblTitle.Text = "Atualizador do sistema";
                gbTipoEstacao.Enabled = false;
                // Updates always run as a station. Checking rbCliente unchecks rbServidor in the
                // same group, and LocalDB and network configuration are cleared because the SQL
                // steps never run for an update.
                rbCliente.Checked = true; //Caso seja atualização deve selecionar a opção estacao como marcada
                cbSqlLocalDB.Checked = false;
                cbConfigRede.Checked = false;

                label3.Text = "Qual produto deseja atualizar?";

                if (chkVendaFlex.Checked)
                {
                    //Se for atualizar o vendaFlex habilita a opção de informar o caminho
                    lblCaminho.Enabled = txtCaminhoArquivosFlex.Enabled = btnDiretorioFlex.Visible = btnDiretorioFlex.Enabled = true;
                }
            }

            // Overrides whatever the branches above set. cbConfigRede ends up enabled only for a
            // new install with Administrativo ticked and Servidor chosen. The same rule is
            // repeated in cbAdm_Click so that ticking the product also updates it.
            cbConfigRede.Enabled = false; // Desabilita a opção de configrar rede caso seja estação

            if (cbAdm.Checked && rbServidor.Checked && rbNovaInstalacao.Checked)
            {
                cbConfigRede.Enabled = true; // Habilita a opção de configrar rede somente no Administrativo como Servidor
            }

            //Habilita o VendaFlex e o Monitor apenas para Servidor ou atualização
            if (rbServidor.Checked || rbAtualizacao.Checked)
            {
                // For example, a new install on a station disables both options. Switching to
                // Servidor, or to update mode, enables them again.
                chkMonitorSistema.Enabled = chkVendaFlex.Enabled = true;
            }
            else
            {
                chkMonitorSistema.Enabled = chkVendaFlex.Enabled = false;
                // These are set in code, so chkVendaFlex_Click does not run for this change and
                // leaves the address and path controls as they were.
                chkMonitorSistema.Checked = chkVendaFlex.Checked = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when rbAtualizacao becomes checked and when it becomes
        /// unchecked. rbNovaInstalacao shares its group box, so choosing either install type lands
        /// here.
        /// </summary>
        private void rbAtualizacao_CheckedChanged(object sender, EventArgs e)
        {
            AlterarConfiguracaoTelaTipoOperacao();
        }

        /// <summary>
        /// Habilita as portas que serão utilizadas pelo lansazo, importante para
        /// funcionamento correto
        /// </summary>
        private void PermitirPortas()
        {
            // Builds a firewall rule through the Windows firewall COM objects created by ProgID.
            // It allows TCP on the two listed ports and is then added to the current policy.
            // Called only from the SQL install branch when cbConfigRede is ticked.
            NetFwTypeLib.INetFwRule2 inboundRule2 = (NetFwTypeLib.INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

            inboundRule2.Enabled = true;
            inboundRule2.Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            inboundRule2.Protocol = 6;// (TCP)
            inboundRule2.LocalPorts = "9099,1433";
            inboundRule2.Name = "Moderniza";
            inboundRule2.Profiles = 7;

            var firewallPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            firewallPolicy2.Rules.Add(inboundRule2);
        }

        /// <summary>
        /// Habilita o serviço que será utilizadas pelo lansazo, importante para
        /// funcionamento correto
        /// </summary>
        private void PermitirServiços()
        {
            NetFwTypeLib.INetFwRule2 inboundRule2 = (NetFwTypeLib.INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

            inboundRule2.Enabled = true;
            inboundRule2.Action = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            // This rule is scoped by service name and executable path rather than by port.
            inboundRule2.serviceName = "LansazoRemotingService";
            inboundRule2.ApplicationName = "C:\\Lansazo\\Administrativo\\LansazoConnection.exe";
            inboundRule2.Name = "Lansazo Remoting";
            inboundRule2.Profiles = 7;

            var firewallPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            firewallPolicy2.Rules.Add(inboundRule2);
        }

        /// <summary>
        /// A No answer unticks the box. That raises this event again with Checked false, which does
        /// nothing. Only an explicit No reverts the choice.
        /// </summary>
        private void cbConfigRede_CheckedChanged(object sender, EventArgs e)
        {
            if (cbConfigRede.Checked)
            {
                DialogResult dResult = MessageBox.Show("Ao marcar essa opção o instalador irá liberar as portas " +
                    "1433, 9099 e o Serviço Lansazo Remoting no Firewall. Deseja Continuar?", "Configuração",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dResult == DialogResult.No)
                {
                    cbConfigRede.Checked = false;
                }
            }
        }

        private void rbCliente_CheckedChanged(object sender, EventArgs e)
        {
            AlterarConfiguracaoTelaTipoOperacao();
        }

        /// <summary>
        /// Draws a 1-pixel silver frame. The bottom and right lines use Width-1 and Height-1
        /// because a line at Width or Height would fall outside the panel's client area. The pen is
        /// disposed once all four lines are drawn.
        /// </summary>
        private void pnlFundoInstalador_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            var borderColor = Color.Silver;

            var borderSize = 1f;
            Pen pen = new Pen(borderColor, borderSize);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // Left
            e.Graphics.DrawLine(pen, 0, 0, 0, panel.Height);
            // Top
            e.Graphics.DrawLine(pen, 0, 0, panel.Width, 0);
            // Bottom
            e.Graphics.DrawLine(pen, panel.Width - 1, panel.Height - 1, 0, panel.Height - 1);
            // Right
            e.Graphics.DrawLine(pen, panel.Width - 1, panel.Height - 1, panel.Width - 1, 0);

            pen.Dispose();
        }

        /// <summary>
        /// KeyPreview is set in the Designer, so these keys reach the form whichever control has
        /// focus. F1 goes through the button, so the same checks and running-thread guard apply.
        /// </summary>
        private void frmInstalacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.F1)
            {
                btnAtualizar.PerformClick();
            }
        }

        /// <summary>
        /// Click fires only on user action, including clicking an already-checked button.
        /// Recomputing in that case leaves the state unchanged.
        /// </summary>
        private void rbCliente_Click(object sender, EventArgs e)
        {
            AlterarConfiguracaoTelaTipoOperacao();
        }

        private void rbServidor_Click(object sender, EventArgs e)
        {
            AlterarConfiguracaoTelaTipoOperacao();
        }

        /// <summary>
        /// The version combo follows the checkbox. Click is not raised when Checked is set in code,
        /// so only user toggles reach this handler.
        /// </summary>
        private void cbAdm_Click(object sender, EventArgs e)
        {
            cboVersaoAdm.Enabled = lblVersaoAdm.Enabled = cbAdm.Checked;
            cbConfigRede.Enabled = false; // Desabilita a opção de configrar rede caso seja estação

            if (cbAdm.Checked && rbServidor.Checked && rbNovaInstalacao.Checked)
            {
                cbConfigRede.Enabled = true; // Habilita a opção de configrar rede somente no Administrativo como Servidor
            }
        }

        private void cbPDV_Click(object sender, EventArgs e)
        {
            // The LocalDB option is enabled, and can stay ticked, only while the PDV is ticked.
            cboVersaoPDV.Enabled = lblVersaoPdv.Enabled = cbSqlLocalDB.Enabled = cbPDV.Checked;
            if (!cbPDV.Checked)
            {
                cbSqlLocalDB.Checked = false;
            }
        }

        /// <summary>
        /// Every field starts locked, then is unlocked by mode. A new install makes the two address
        /// boxes editable and keeps the path at its default. An update unlocks the path and folder
        /// button and makes the address boxes read-only again, because only the new-install steps
        /// use the addresses.
        /// </summary>
        private void chkVendaFlex_Click(object sender, EventArgs e)
        {
            lblCaminho.Enabled = txtCaminhoArquivosFlex.Enabled = btnDiretorioFlex.Visible = btnDiretorioFlex.Enabled = false;
            lblIpInterno.Enabled = lblIpExterno.Enabled = false;
            txtIpInterno.ReadOnly = txtIpExterno.ReadOnly = true;

            if (chkVendaFlex.Checked)
            {
                lblIpInterno.Enabled = lblIpExterno.Enabled = txtIpInterno.Enabled = txtIpExterno.Enabled = true;
                txtIpInterno.ReadOnly = txtIpExterno.ReadOnly = false;

                if (rbAtualizacao.Checked)
                {
                    lblCaminho.Enabled = txtCaminhoArquivosFlex.Enabled = btnDiretorioFlex.Visible = btnDiretorioFlex.Enabled = true;
                    lblIpInterno.Enabled = lblIpExterno.Enabled = false;
                    txtIpInterno.ReadOnly = txtIpExterno.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// The dialog starts in the IIS web root when that folder exists. Cancelling leaves the
        /// previous path in place.
        /// </summary>
        private void btnDiretorioFlex_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (Directory.Exists("C:\\inetpub\\wwwroot"))
            {
                fbd.SelectedPath = "C:\\inetpub\\wwwroot";
            }
            fbd.Description = "Selecione o diretório onde serão gerados os arquivos do VendaFlex";

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtCaminhoArquivosFlex.Text = fbd.SelectedPath;
            }
        }
    }
}

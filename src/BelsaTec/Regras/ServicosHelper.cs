/*
 * Installs, uninstalls, starts and stops the Windows services of the administrative and
 * point-of-sale groups from fixed executable paths, and ends their desktop processes, while
 * echoing progress into a WinForms text box. Each public step method first copies the box's
 * current text into the shared strInfo field, appends its status lines and writes the whole string
 * back through ControlThreadHelper, so the box grows as a running log. The group methods delegate
 * to the low-level helpers that wrap AssemblyInstaller and ServiceController. Most of them check
 * ServicoExiste before installing or stopping.
 */
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Diagnostics;
using System.Configuration.Install;
using System.Threading;
using System.Linq;
using System;
using System.Windows.Forms;

namespace BelsaTec.Regras
{
    public class ServicosHelper
    {
        /// <summary>
        /// Log buffer shared by every method of the instance; each public method reseeds it from
        /// the text box before appending, so earlier text in the box is kept.
        /// </summary>
        string strInfo;

        /// <summary>
        /// Each of the three services has its own try block, so a failure installing one is
        /// appended to the log and the next is still attempted. A service already registered under
        /// its name is skipped, and then the header line added above stays only in strInfo until a
        /// later write pushes it to the box.
        /// </summary>
        public void InstalarServicosADM(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Serviços do Administrativo" + Environment.NewLine;

            // DesinstalarServicosADM repeats these three paths, so a path change has to be made in
            // both methods.
            string pathConnectionService = @"C:\Lansazo\Administrativo\LansazoConnection.exe";
            string pathProcessadorService = @"C:\Lansazo\Administrativo\LansazoProcessador.exe";
            string pathRemotingService = @"C:\Lansazo\Administrativo\LansazoRemotingService.exe";

            strInfo = strInfo + "Instalando LansazoConnectionService..." + Environment.NewLine;

            try
            {

                // The check goes by service name, not by path, so a service registered under this
                // name from any executable counts as installed.
                if (!ServicoExiste("LansazoConnectionService"))
                {
                    strInfo = strInfo + String.Format("Instalando {0}", pathConnectionService) + Environment.NewLine;
                    InstalarServico(pathConnectionService, null);
                    // The box is updated only after Install and Commit return, so the new lines
                    // appear once the install has finished.
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                }

            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the user here; nothing is written to the file log,
                // unlike the monitor methods further down.
                strInfo = strInfo + String.Format("Não foi possível instalar o {0} erro:{1}", pathConnectionService, ex.Message) + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            }

            strInfo = strInfo + "Instalando Serviço do Processador..." + Environment.NewLine;

            try
            {

                if (!ServicoExiste("LansazoProcessadorService"))
                {
                    strInfo = strInfo + String.Format("Instalando {0}", pathProcessadorService) + Environment.NewLine;
                    InstalarServico(pathProcessadorService, null);
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                }


            }
            catch (Exception ex)
            {
                strInfo = strInfo + String.Format("Não foi possível instalar o {0} erro:{1}", pathProcessadorService, ex.Message) + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            }

            strInfo = strInfo + "Instalando Serviço RemotingService..." + Environment.NewLine;

            try
            {

                if (!ServicoExiste("LansazoRemotingService"))
                {
                    strInfo = strInfo + String.Format("Instalando {0}", pathRemotingService) + Environment.NewLine;
                    InstalarServico(pathRemotingService, null);
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                }


            }
            catch (Exception ex)
            {
                strInfo = strInfo + String.Format("Não foi possível instalar o {0} erro:{1}", pathRemotingService, ex.Message) + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            }

        }

        /// <summary>
        /// There is no existence check or try block, so the first uninstall that throws, for
        /// example because its executable is missing, stops the remaining ones and propagates to
        /// the caller.
        /// </summary>
        public void DesinstalarServicosADM()
        {
            string pathConnectionService = @"C:\Lansazo\Administrativo\LansazoConnection.exe";
            string pathProcessadorService = @"C:\Lansazo\Administrativo\LansazoProcessador.exe";
            string pathRemotingService = @"C:\Lansazo\Administrativo\LansazoRemotingService.exe";

            DesinstalarServico(pathConnectionService, null);
            DesinstalarServico(pathProcessadorService, null);
            DesinstalarServico(pathRemotingService, null);

        }

        /// <summary>
        /// Same pattern as InstalarServicosADM, applied to the single point-of-sale service.
        /// </summary>
        public void InstalarServicosPDV(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Serviços do PDV" + Environment.NewLine;

            string pathPdvService = @"C:\Lansazo\Frente de caixa\LansazoPdvService.exe";

            strInfo = strInfo + "Instalando Serviço PdvService..." + Environment.NewLine;

            try
            {

                if (!ServicoExiste("LansazoPdvService"))
                {
                    strInfo = strInfo + String.Format("Instalando {0}", pathPdvService) + Environment.NewLine;
                    InstalarServico(pathPdvService, null);
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                }

            }
            catch (Exception ex)
            {
                strInfo = strInfo + String.Format("Não foi possível instalar o {0} erro:{1}", pathPdvService, ex.Message) + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            }
        }
        /// <summary>
        /// Any exception from the uninstall propagates to the caller.
        /// </summary>
        public void DesinstalarServicosPDV(TextBox txtInfo)
        {
            string pathPdvService = @"C:\Lansazo\Frente de caixa\LansazoPdvService.exe";

            DesinstalarServico(pathPdvService, null);
        }

        /// <summary>
        /// Stops the three administrative services in a fixed order: connection, processor,
        /// remoting. Each log line is pushed before its stop call, so the box shows which service
        /// is currently being waited on. PararServico discards its own errors, so this method does
        /// not fail when a service is missing or slow.
        /// </summary>
        public void PararServicosADM(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Parando Serviço ConnectionService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            PararServico("LansazoConnectionService");

            strInfo = strInfo + "Parando Serviço Processador..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            PararServico("LansazoProcessadorService");

            strInfo = strInfo + "Parando Serviço RemotingService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            PararServico("LansazoRemotingService");

        }
        /// <summary>
        /// Starts the services in the same order they are stopped. Each start waits at most 500 ms,
        /// and failures are only written to the file log inside IniciarServico, so this method
        /// returns without reporting whether each service is running.
        /// </summary>
        public void IniciarServicosADM(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Iniciando Serviço ConnectionService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            IniciarServico("LansazoConnectionService");

            strInfo = strInfo + "Iniciando Serviço Processador..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            IniciarServico("LansazoProcessadorService");

            strInfo = strInfo + "Iniciando Serviço RemotingService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            IniciarServico("LansazoRemotingService");
        }

        /// <summary>
        /// GetProcessesByName matches the process name without the .exe extension. Kill throws when
        /// a process cannot be ended, and that exception is not caught here, so it aborts the
        /// service stop below.
        /// </summary>
        public void PararServicosPDV(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Parando Serviço PdvService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            // cancela LansazoPdvTray se estiver em execucao
            Process[] processes = Process.GetProcessesByName("LansazoPdvTray");
            foreach (Process process in processes)
            {
                process.Kill();
                // WaitForExit has no timeout, so the service stop below starts only after every
                // tray instance has exited.
                process.WaitForExit();
            }

            PararServico("LansazoPdvService");
        }
        public void IniciarServicosPDV(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Iniciando Serviço PdvService..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            IniciarServico("LansazoPdvService");
        }

        /// <summary>
        /// Works in two phases. First the desktop processes (monitor, tray, point-of-sale,
        /// administrative) are each killed and awaited. Then every known service that is registered
        /// on the machine is stopped. Each stop waits up to 2000 ms, so with all five services
        /// present the stop phase can wait about 10 s in total.
        /// </summary>
        public void PararTodasAplicacoes(TextBox txtInfo)
        {
            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Finalizando Aplicações..." + Environment.NewLine;

            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);


            // cancela LansazoMonitorServicos se estiver em execucao
            Process[] processMonitor = Process.GetProcessesByName("LansazoMonitorServicos");
            foreach (Process process in processMonitor)
            {
                process.Kill();
                process.WaitForExit();
            }

            // cancela LansazoPdvTray se estiver em execucao
            Process[] processes = Process.GetProcessesByName("LansazoPdvTray");
            foreach (Process process in processes)
            {
                process.Kill();
                process.WaitForExit();
            }

            // cancela LansazoPdv se estiver em execução
            Process[] processesPdv = Process.GetProcessesByName("LansazoPdv");
            foreach (Process process in processesPdv)
            {
                process.Kill();
                process.WaitForExit();
            }

            // GetProcessesByName compares the whole name, not a prefix, so this lookup does not
            // pick up the processes with longer names ended above.
            Process[] processAdm = Process.GetProcessesByName("Lansazo");
            foreach (Process process in processAdm)
            {
                process.Kill();
                process.WaitForExit();
            }

            // cancela os servicos se existirem
            if (ServicoExiste("LansazoConnectionService"))
            {
                PararServico("LansazoConnectionService");
            }

            if (ServicoExiste("LansazoProcessadorService"))
            {
                PararServico("LansazoProcessadorService");
            }

            if (ServicoExiste("LansazoRemotingService"))
            {
                PararServico("LansazoRemotingService");
            }

            if (ServicoExiste("LansazoPdvService"))
            {
                PararServico("LansazoPdvService");
            }

            if (ServicoExiste("ModernizaMonitorService"))
            {
                PararServico("ModernizaMonitorService");
            }

        }

        /// <summary>
        /// Runs the installer classes contained in the executable at pathServico, passing
        /// commandLine as installer arguments. Install performs the registration and Commit
        /// completes it. An exception from either step propagates, which is why the group
        /// installers wrap this call in try blocks.
        /// </summary>
        public void InstalarServico(string pathServico, string[] commandLine)
        {
            //Instalando o serviço
            AssemblyInstaller installer =
            new AssemblyInstaller(pathServico, commandLine);

            installer.UseNewContext = true;
            installer.Install(null);
            installer.Commit(null);
        }

        public void DesinstalarServico(string pathServico, string[] commandLine)
        {
            //Desinstalando o serviço
            AssemblyInstaller installer =
            new AssemblyInstaller(pathServico, commandLine);

            // As in InstalarServico, the installer gets a fresh install context for this run; any
            // exception from Uninstall propagates.
            installer.UseNewContext = true;
            installer.Uninstall(null);
        }

        /// <summary>
        /// Enumerates every service on the machine and compares ServiceName with ordinal,
        /// case-sensitive ==, so a name that differs only in letter case does not match.
        /// </summary>
        public bool ServicoExiste(string nomeServico)
        {
            ServiceController ctlServico =
                    ServiceController.GetServices().FirstOrDefault(x => x.ServiceName == nomeServico);

            return ctlServico != null;
        }

        /// <summary>
        /// Unlike the group installers, failures here are written to the file log and rethrown, so
        /// the caller sees them. BarraDeProgresso sets Value to max minus val. That gives 50 of 100
        /// before the install, 70 after it, and 50 when the service is already present.
        /// </summary>
        public void InstalarServicoMonitor(TextBox txtInfo, ProgressBar pbar)
        {
            strInfo =  txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Serviço do Monitor" + Environment.NewLine;

            string pathServico = @"C:\Lansazo\Monitor\Servico\ModernizaMonitor.exe";
            strInfo = strInfo + "Instalando ModernizaMonitorService..." + Environment.NewLine;

            try
            {
                strInfo = strInfo + "Verificando se serviço Monitor já existe..." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                

                if (!ServicoExiste("ModernizaMonitorService"))
                {
                    
                    UtilHelper.BarraDeProgresso(pbar, 100, 50);

                    strInfo = strInfo + String.Format("Instalando {0}...", pathServico) + Environment.NewLine;
                    InstalarServico(pathServico, null);
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                    UtilHelper.BarraDeProgresso(pbar, 100, 30);
                }
                else
                {
                    strInfo = strInfo + "Serviço Monitor já instalado..." + Environment.NewLine;
                    ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                    UtilHelper.BarraDeProgresso(pbar, 100, 50);
                    

                }

            }
            catch (Exception ex)
            {
                strInfo = strInfo + String.Format("Não foi possível instalar o {0} erro:{1}", pathServico, ex.Message) + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível instalar o serviço Monitor.");
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                throw;
            }

        }

        /// <summary>
        /// Progress is set to 80 of 100 before the start and to 100 afterwards. IniciarServico
        /// catches and logs its own start errors, so this catch only sees failures from the
        /// progress or text updates. The success line is written even when the service did not
        /// reach Running within the wait.
        /// </summary>
        public void IniciarServicoMonitor(TextBox txtInfo, ProgressBar pbar)
        {

            strInfo = txtInfo.Text;
            strInfo = strInfo + " " + Environment.NewLine;
            strInfo = strInfo + "Iniciando Serviço Monitor..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            try
            {
                UtilHelper.BarraDeProgresso(pbar, 100, 20);
                IniciarServico("ModernizaMonitorService");

                strInfo = strInfo + "Serviço Monitor iniciado com sucesso..." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                UtilHelper.BarraDeProgresso(pbar, 100, 0);

            }
            catch (Exception ex)
            {
                strInfo = strInfo + String.Format("Não foi possível inicar o serviço Monitor erro:{0}", ex.Message) + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível iniciar o serviço Monitor.");
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                throw;
            }
        }

        /* Inicia o Serviço Desejado */
        public void IniciarServico(string nomeServico)
        {
            // Creating the controller does not contact the service; an unknown name fails only at
            // Start, and the catch below turns that into a file-log entry.
            ServiceController ctlServico = new ServiceController(nomeServico);
            try
            {
                TimeSpan timeOut = TimeSpan.FromMilliseconds(500);
                ctlServico.Start();
                // WaitForStatus throws a timeout exception if the service is not Running within
                // 500 ms. That exception is caught and logged too, so a slow service is logged as
                // a failure even if it comes up afterwards.
                ctlServico.WaitForStatus(ServiceControllerStatus.Running, timeOut);
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, " Não foi possível iniciar o serviço Monitor.");
            }
        }

        /* Para o servico desejado */
        public void PararServico(string nomeServico)
        {
            // Same pattern for stopping, with a 2000 ms wait. Any exception, whether from an
            // unknown name or from the wait timing out, is discarded without logging, so callers
            // cannot tell whether the stop succeeded.
            ServiceController ctlServico = new ServiceController(nomeServico);
            try
            {
                TimeSpan timeOut = TimeSpan.FromMilliseconds(2000);
                ctlServico.Stop();
                ctlServico.WaitForStatus(ServiceControllerStatus.Stopped, timeOut);

            }
            catch
            {
                
            }

        }
    }
}

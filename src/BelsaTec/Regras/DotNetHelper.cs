/*
 * Checks for, downloads and silently installs the .NET Framework 4.0 full package. Progress is
 * reported by setting a Label's Text through ControlThreadHelper, so these methods can run off the
 * UI thread. The download and the install use one shared local installer path, so BaixarDotNet40
 * must run before InstalarDotNet40.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.ServiceProcess;

namespace BelsaTec.Regras
{
    public class DotNetHelper
    {

        /// <summary>
        /// The presence of the v4 Full setup key under HKLM counts as installed. Only the key's
        /// existence is checked; none of its values are read.
        /// </summary>
        public bool VerificarDotNet40FullInstalado()
        {
            try
            {
                bool retorno = false;
                //Verificação se o  NET 4.0 já está instalado
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
                if (key != null)
                {
                    retorno = true;
                    key.Close();
                }
                else
                {
                    retorno = false;
                }

                return retorno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Holds the last status message; each method overwrites it before updating the label.
        /// </summary>
        private string strInfo = string.Empty;

        public void InstalarDotNet40(Label lbl)
        {
            //Atualizar mensagem de Info
            strInfo = "Instalando .Net Framework 4.0 Full, não feche a aplicação.... ";
            ControlThreadHelper.SetControlPropertyValue(lbl, "Text", strInfo);

            //Realizar a instalação do .Net
            ProcessStartInfo processInfo = new ProcessStartInfo();
            string arqIni = "C:\\Lansazo_Install\\dotNetFx40_Full_x86_x64.exe";

            processInfo.FileName = arqIni;
            // The /q switch runs the installer with no UI, and /norestart prevents it from
            // rebooting the machine.
            processInfo.Arguments = @"/q /norestart";

            // WaitForExit blocks the calling thread until the installer ends, which is why the
            // label is updated through the thread helper.
            Process.Start(processInfo).WaitForExit();

            //Atualizar mensagem de Info
            strInfo = "Instalação .Net Framework concluido... ";
            ControlThreadHelper.SetControlPropertyValue(lbl, "Text", strInfo);
        }

        public void BaixarDotNet40(Label lbl)
        {
            //Atualizar mensagem de Info
            strInfo = "Baixando .Net Framework 4.0 Full, isso pode levar alguns minutos.... ";
            ControlThreadHelper.SetControlPropertyValue(lbl, "Text", strInfo);

            //Baixando .NET 4.0
            string urlServidorDotNet = @"http://instalador.example/webinst/lwi/dotNetFx40_Full_x86_x64.exe";

            string strAcessoArquivo = "C:\\Lansazo_Install\\dotNetFx40_Full_x86_x64.exe";
            // Saves to the same path that InstalarDotNet40 later runs.
            UtilHelper.DownloadArquivo(urlServidorDotNet, strAcessoArquivo);
        }
    }
}

/*
 * Creates Windows shell shortcuts (.lnk) on the current user's desktop for three installed
 * executables. It also mirrors each one into a program folder under the user's Start Menu. Each
 * public method builds the desktop path from USERPROFILE, removes any earlier shortcut of the same
 * name, and creates and saves a new one through the WSH COM shell object. It then hands the saved
 * file's path to the shared private copier. The copier must run after Save, because it copies only
 * a file that already exists on disk. A private cleanup method removes a different Start Menu
 * folder and desktop shortcuts matching a name prefix.
 */
using System;
using System.Linq;
using IWshRuntimeLibrary;
using System.IO;

namespace BelsaTec.Regras
{
    public class AtalhoHelper
    {
        public static void CriarAtalhoADM()
        {
            //cria atalho na area de trabalho      
            string AreaDeTrabalho = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop";

            // Returns silently when the profile has no Desktop folder, so neither the shortcut nor
            // its Start Menu copy is made.
            if (!Directory.Exists(AreaDeTrabalho))
            {
                return;
            }

            // CreateShortcut on an existing path would open that shortcut and keep its old
            // settings. Deleting it first means Save writes only the properties set below.
            if (System.IO.File.Exists(string.Concat(AreaDeTrabalho, "\\ModerLoja.lnk")))
            {
                System.IO.File.Delete(string.Concat(AreaDeTrabalho, "\\ModerLoja.lnk"));
            }

            //cria o atalho
            WshShellClass wsh = new WshShellClass();
            // From here the variable holds the full .lnk path, not the folder. That path is both
            // where Save writes and the source the Start Menu copy reads.
            AreaDeTrabalho = string.Concat(AreaDeTrabalho, "\\ModerLoja.lnk");

            IWshRuntimeLibrary.IWshShortcut atalho = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(AreaDeTrabalho);
            atalho.TargetPath = "C:\\Lansazo\\Administrativo\\Lansazo.exe";
            atalho.WorkingDirectory = "C:\\Lansazo\\Administrativo\\";

            string iconeCaminho = "C:\\Lansazo\\Administrativo\\moderloja_64.ico";
            // IconLocation is assigned only when the icon file is present; otherwise it is left
            // unset.
            if (System.IO.File.Exists(iconeCaminho))
            {
                atalho.IconLocation = iconeCaminho;
            }
           
            // Nothing is written to disk before Save.
            atalho.Save();

            CriarPastaMenuIniciarECopiarAtalho(AreaDeTrabalho);
        }

        /// <summary>
        /// Follows the same sequence as CriarAtalhoADM, with a different shortcut name, target,
        /// working folder and icon.
        /// </summary>
        public static void CriarAtalhoPDV()
        {
            //cria atalho na area de trabalho      
            string AreaDeTrabalho = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop";

            if (!Directory.Exists(AreaDeTrabalho))
            {
                return;
            }

            if (System.IO.File.Exists(string.Concat(AreaDeTrabalho, "\\ModerLoja PDV.lnk")))
            {
                System.IO.File.Delete(string.Concat(AreaDeTrabalho, "\\ModerLoja PDV.lnk"));
            }

            //cria o atalho
            WshShellClass wsh = new WshShellClass();
            AreaDeTrabalho = string.Concat(AreaDeTrabalho, "\\ModerLoja PDV.lnk");
            IWshRuntimeLibrary.IWshShortcut atalho = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(AreaDeTrabalho);
            atalho.TargetPath = "C:\\Lansazo\\Frente de caixa\\LansazoPdv.exe";
            atalho.WorkingDirectory = "C:\\Lansazo\\Frente de caixa\\";

            string iconeCaminho = "C:\\Lansazo\\Frente de caixa\\moderloja_pdv_64.ico";
            if (System.IO.File.Exists(iconeCaminho))
            {
                atalho.IconLocation = iconeCaminho;
            }

            atalho.Save();

            CriarPastaMenuIniciarECopiarAtalho(AreaDeTrabalho);
        }

        /// <summary>
        /// Unlike the two methods above, this one deletes the old shortcut before checking that the
        /// Desktop folder exists, and it sets no icon.
        /// </summary>
        public static void CriarAtalhoSuporte()
        {
            //cria atalho na area de trabalho      
            if (System.IO.File.Exists(Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop" + "\\Suporte Remoto.lnk"))
            {
                System.IO.File.Delete(Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop" + "\\Suporte Remoto.lnk");
            }

            //cria um novo arquivo .lnk (atalho)
            WshShellClass wsh = new WshShellClass();
            //abre o caminho Desktop p/ o usuario logado pelo winXP a partir do Win7 por volta é: %HomeDrive%%HomePath% ou USERPROFILE gera a unidade do Windows de instalação e o caminho do usuario logado
            string AreaDeTrabalho = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop";

            //Sai caso o diretorio não exista
            if (!System.IO.Directory.Exists(AreaDeTrabalho))
            {
                return;
            }

            //cria o atalho
            AreaDeTrabalho = AreaDeTrabalho + "\\Suporte Remoto.lnk";

            IWshRuntimeLibrary.IWshShortcut atalho = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(AreaDeTrabalho);

            //Para executar o atalho
            atalho.TargetPath = "C:\\Lansazo\\Suporte\\Suporte.exe";

            //Para indicar o local de inicio de execução
            atalho.WorkingDirectory = "C:\\Lansazo\\Suporte\\";

            atalho.Save();

            CriarPastaMenuIniciarECopiarAtalho(AreaDeTrabalho);
        }

        /// <summary>
        /// Copies an already saved shortcut into a fixed subfolder of the current user's Start
        /// Menu, keeping its file name. For example, ...\Desktop\X.lnk becomes
        /// &lt;StartMenu&gt;\&lt;subfolder&gt;\X.lnk.
        /// </summary>
        private static void CriarPastaMenuIniciarECopiarAtalho(string pathAtalho)
        {
            string nomeArquivoAtalho = Path.GetFileName(pathAtalho);

            string pathMenuIniciar = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\Lansazo";

            //Cria o diretorio caso ele não exista
            if (!Directory.Exists(pathMenuIniciar))
            {
                Directory.CreateDirectory(pathMenuIniciar);
            }

            //copiar o atalho para o menu iniciar
            if (Directory.Exists(pathMenuIniciar) && System.IO.File.Exists(pathAtalho))
            {
                // File.Copy without overwrite throws if the target exists, and File.Delete does
                // nothing when it is missing. Deleting first therefore lets a repeated run replace
                // the earlier copy.
                System.IO.File.Delete(pathMenuIniciar + "\\" + nomeArquivoAtalho);
                System.IO.File.Copy(pathAtalho, pathMenuIniciar + "\\" + nomeArquivoAtalho);
            }
        }

        /// <summary>
        /// Recursively removes one Start Menu subfolder with all its contents, then deletes every
        /// desktop shortcut whose name starts with the given prefix.
        /// </summary>
        private static void DeletarAtalhoHiper()
        {
            string MenuIniciar = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + "\\Hiper";

            if (System.IO.Directory.Exists(MenuIniciar))
            {
                System.IO.Directory.Delete(MenuIniciar, true);
            }

            string AreaDeTrabalho = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Desktop";
            // On Windows the search pattern is matched case-insensitively, so "Hiper X.lnk" and
            // "hiper.lnk" are both removed.
            foreach (var item in System.IO.Directory.GetFiles(AreaDeTrabalho, "hiper*.lnk"))
            {
                if (System.IO.File.Exists(item))
                {
                    System.IO.File.Delete(item);
                }
            }
        }

    }
}

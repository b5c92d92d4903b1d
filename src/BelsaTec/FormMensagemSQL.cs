using BelsaTec.Regras;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace BelsaTec
{
    /// <summary>
    /// Janela de espera da instalação do SQL Server Express (ou do SQL LocalDB): ao ser exibida,
    /// baixa e executa o instalador do SQL em segundo plano e se fecha ao terminar.
    /// </summary>
    public partial class FormMensagemSQL : Form
    {
        private const string URL_SQL_EXPRESS = "http://instalador.example/LansazoWebInst/SQL/SQLEXPR_x64_ENU.exe";
        private const string PASTA_INSTALACAO = "C:\\Lansazo_Install\\";

        private readonly bool _localDB;

        public FormMensagemSQL(bool localDB)
        {
            InitializeComponent();

            _localDB = localDB;
            lblMensagem.Text = _localDB
                ? "Instalando o SQL LocalDB, aguarde..."
                : "Instalando o SQL Server Express, aguarde...";
        }

        private void FormMensagemSQL_Shown(object sender, EventArgs e)
        {
            new Thread(InstalarSQL).Start();
        }

        private void InstalarSQL()
        {
            try
            {
                Directory.CreateDirectory(PASTA_INSTALACAO);

                string arqInstalador = PASTA_INSTALACAO + "SQLEXPR_x64_ENU.exe";
                UtilHelper.DownloadArquivo(URL_SQL_EXPRESS, arqInstalador);

                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.FileName = arqInstalador;
                processInfo.Arguments = "/Q /ACTION=Install /IACCEPTSQLSERVERLICENSETERMS " + (_localDB
                    ? "/FEATURES=LocalDB"
                    : "/FEATURES=SQLEngine /INSTANCENAME=MODERNIZA /TCPENABLED=1 /SQLSYSADMINACCOUNTS=\"BUILTIN\\Administrators\"");

                Process.Start(processInfo).WaitForExit();
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, $"{nameof(FormMensagemSQL)} - Não foi possível instalar o SQL {(_localDB ? "LocalDB" : "Server")}.");
            }
            finally
            {
                ControlThreadHelper.ExecuteMethod(this, "Close");
            }
        }
    }
}

// Stand-in for the Windows service manager behind System.ServiceProcess.ServiceController:
// Mono's throws NotImplementedException on Linux. Each installed service is a file in the folder
// "servicos" under the current directory, and its content is the service's status.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        private const string PASTA_SERVICOS = "servicos";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        private string Arquivo
        {
            get { return Path.Combine(PASTA_SERVICOS, ServiceName); }
        }

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(PASTA_SERVICOS))
            {
                return new ServiceController[0];
            }
            return Directory.GetFiles(PASTA_SERVICOS).Select(f => new ServiceController(Path.GetFileName(f))).ToArray();
        }

        public void Start()
        {
            AlterarStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            AlterarStatus(ServiceControllerStatus.Stopped);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var limite = DateTime.Now + timeout;
            while (LerStatus() != desiredStatus)
            {
                if (DateTime.Now > limite)
                {
                    throw new TimeoutException(string.Format("Time out has expired and the operation has not been completed. ({0})", ServiceName));
                }
                Thread.Sleep(50);
            }
        }

        private ServiceControllerStatus LerStatus()
        {
            if (!File.Exists(Arquivo))
            {
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", ServiceName));
            }
            return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(Arquivo).Trim());
        }

        private void AlterarStatus(ServiceControllerStatus status)
        {
            LerStatus();
            File.WriteAllText(Arquivo, status.ToString());
        }
    }
}

// Stand-in for System.Configuration.Install.AssemblyInstaller: Mono's loads the assembly but runs
// none of its installers. This one runs each [RunInstaller(true)] Installer of the assembly, as
// the Windows one does, with the assembly's path as "assemblypath" in the installers' context.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace System.Configuration.Install
{
    public class AssemblyInstaller
    {
        private readonly string _path;
        private readonly string[] _commandLine;
        private readonly List<Installer> _installers = new List<Installer>();

        public AssemblyInstaller(string fileName, string[] commandLine)
        {
            _path = Path.GetFullPath(fileName);
            _commandLine = commandLine;
        }

        public bool UseNewContext { get; set; }

        public void Install(IDictionary savedState)
        {
            foreach (var installer in CarregarInstaladores())
            {
                installer.Install(new Hashtable());
            }
        }

        public void Commit(IDictionary savedState)
        {
            foreach (var installer in _installers)
            {
                installer.Commit(new Hashtable());
            }
        }

        public void Uninstall(IDictionary savedState)
        {
            foreach (var installer in CarregarInstaladores())
            {
                installer.Uninstall(new Hashtable());
            }
        }

        private List<Installer> CarregarInstaladores()
        {
            var contexto = new InstallContext(null, _commandLine ?? new string[0]);
            contexto.Parameters["assemblypath"] = _path;

            _installers.Clear();
            foreach (var tipo in Assembly.LoadFrom(_path).GetTypes())
            {
                var atributo = (RunInstallerAttribute)Attribute.GetCustomAttribute(tipo, typeof(RunInstallerAttribute));
                if (atributo != null && atributo.RunInstaller && typeof(Installer).IsAssignableFrom(tipo))
                {
                    var installer = (Installer)Activator.CreateInstance(tipo);
                    installer.Context = contexto;
                    _installers.Add(installer);
                }
            }
            return _installers;
        }
    }
}

// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary): there is no COM here.
// CreateShortcut returns a shortcut whose Save writes, at its path, a plain text form of the
// target, the working folder and the icon.
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new Atalho(pathLink);
        }

        private class Atalho : IWshShortcut
        {
            private readonly string _caminho;

            public Atalho(string caminho)
            {
                _caminho = caminho;
            }

            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllText(_caminho, string.Format("TargetPath={0}{3}WorkingDirectory={1}{3}IconLocation={2}{3}",
                    TargetPath, WorkingDirectory, IconLocation, Environment.NewLine));
            }
        }
    }
}

// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary): CreateShortcut returns a shortcut whose
// Save writes its target, working folder and description to the given file as text.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink) { return new Shortcut(pathLink); }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string fullName)
            {
                FullName = fullName;
                if (File.Exists(fullName))
                {
                    foreach (string line in File.ReadAllLines(fullName))
                    {
                        int i = line.IndexOf('=');
                        if (i < 0) continue;
                        string value = line.Substring(i + 1);
                        switch (line.Substring(0, i))
                        {
                            case "TargetPath": TargetPath = value; break;
                            case "WorkingDirectory": WorkingDirectory = value; break;
                            case "Description": Description = value; break;
                        }
                    }
                }
            }

            public string FullName { get; private set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory, "Description=" + Description });
            }
        }
    }
}

// Stand-in for VersionGuncelleme.exe, the separate updater program: it only says it was started.
class VersionGuncelleme { static void Main() { System.Console.WriteLine("VersionGuncelleme started"); } }

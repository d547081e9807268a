/*
 * Starts the application. It first renames the English and Italian resource DLLs found in culture
 * folders beside the executable to TripLOAMobile.resources.dll, then gives the executing assembly
 * to the localization ResourceManager and runs the Welcome form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using CompactFramework.Utilities.Localization;
using System.IO;
using System.Text;

namespace TripLOAMobile
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            // The renaming runs first, so the files are in place before the resource manager is
            // set up and the first form loads.
            TestResources();
            ResourceManager.Instance.CallingAssembly = Assembly.GetExecutingAssembly();
            Application.Run(new Welcome());
        }

        static void TestResources() {
            StringBuilder sb = new StringBuilder(256);
            sb.Append(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
            int path_length = sb.Length;

            string source_path = sb.Append(
                String.Format("{0}en-US{0}TripLOAMobile.resources_en.dll", Path.DirectorySeparatorChar)).ToString();

            if (File.Exists(source_path))
            {
                // Cutting the last 7 characters drops the culture suffix: resources_en.dll loses
                // _en.dll and gains .dll, which gives TripLOAMobile.resources.dll in en-US.
                string dest_path = sb.Remove(sb.Length - 7, 7).Append(".dll").ToString();
                // A file renamed at an earlier start gives way to the one deployed again.
                if (File.Exists(dest_path))
                    File.Delete(dest_path);
                File.Move(source_path, dest_path);
            }

            // Cuts the builder back to the directory, whether or not the English branch ran.
            sb.Remove(path_length, sb.Length - path_length);

            source_path = sb.Append(
                String.Format("{0}it-IT{0}TripLOAMobile.resources_it.dll", Path.DirectorySeparatorChar)).ToString();

            if (File.Exists(source_path))
            {
                string dest_path = sb.Remove(sb.Length - 7, 7).Append(".dll").ToString();
                if (File.Exists(dest_path))
                    File.Delete(dest_path);
                File.Move(source_path, dest_path);
            }
        }
    }
}

/*
 * Static VisualBasic ApplicationBase and Computer instances; Application.Info.DirectoryPath
 * locates the database and the command catalog.
 */
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace MelroVan.My
{
    internal static class MyProject
    {
        internal static readonly ApplicationBase Application = new ApplicationBase();
        internal static readonly Computer Computer = new Computer();
    }
}

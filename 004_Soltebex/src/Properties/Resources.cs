using System;
using System.IO;

namespace Soltebex.Properties
{
    /// <summary>
    /// Ресурсы программы.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Название программы, как его показывают окна.
        /// </summary>
        internal static string ProgramName
        {
            get { return "Soltebex"; }
        }

        /// <summary>
        /// Образ RAM1 монитора (24576 байт), который дополняет инициализация.
        /// Каждое чтение отдает новую копию.
        /// </summary>
        internal static byte[] RAM1
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Soltebex.Properties.RAM1.bin"))
                {
                    byte[] result = new byte[stream.Length];
                    stream.Read(result, 0, result.Length);
                    return result;
                }
            }
        }
    }
}

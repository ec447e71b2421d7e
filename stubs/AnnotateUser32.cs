// Stand-in for the project's doorway to the Win32 API (user32 and kernel32), which does not
// exist under Mono. Each wrapper does the work of the Win32 call it is named after.
using System;
using System.IO;
using System.Text;

namespace AFAnnotateWindow
{
    internal class AnnotateUser32
    {
        /// <summary>
        /// Pen input is marked in the extra info of mouse messages by this signature in the
        /// upper bits; as a 32-bit int it is negative.
        /// </summary>
        const int PenSignature = unchecked((int)0xFF515700);

        #region Profile strings
        /// <summary>
        /// Like GetPrivateProfileString: copies the value of key in [section] of the ini file, or
        /// the default when the file, section or key is absent, and at most size - 1 characters.
        /// Section and key names are not case-sensitive. Returns the number of characters copied.
        /// </summary>
        public static int WrapperGetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string value = def;
            if (File.Exists(filePath))
            {
                bool inSection = false;
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        inSection = string.Compare(line.Substring(1, line.Length - 2).Trim(), section, true) == 0;
                    }
                    else if (inSection && line.IndexOf('=') > 0 && string.Compare(line.Substring(0, line.IndexOf('=')).Trim(), key, true) == 0)
                    {
                        value = line.Substring(line.IndexOf('=') + 1).Trim();
                        break;
                    }
                }
            }
            if (value.Length > size - 1)
            {
                value = value.Substring(0, Math.Max(size - 1, 0));
            }
            retVal.Length = 0;
            retVal.Append(value);
            return value.Length;
        }

        /// <summary>
        /// Like GetProfileString: reads win.ini in the Windows folder (WINDIR).
        /// </summary>
        public static int WrapperGetProfileString(string section, string key, string def, StringBuilder retVal, int size)
        {
            string windowsDir = Environment.GetEnvironmentVariable("WINDIR");
            if (windowsDir == null)
            {
                windowsDir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            }
            return WrapperGetPrivateProfileString(section, key, def, retVal, size, Path.Combine(windowsDir, "win.ini"));
        }
        #endregion

        #region Input
        /// <summary>
        /// Like PtInRect: the left and top edges are inside, the right and bottom edges outside.
        /// </summary>
        public static bool WrapperPtInRect(ref Rect rect, SIZE point)
        {
            return point.cx >= rect.left && point.cx < rect.right && point.cy >= rect.top && point.cy < rect.bottom;
        }

        /// <summary>
        /// Like GetMessageExtraInfo: 0 for mouse input, or the pen signature when the environment
        /// variable ANNOTATE_PEN is 1.
        /// </summary>
        public static IntPtr WrapperGetMessageExtraInfo()
        {
            return new IntPtr(Environment.GetEnvironmentVariable("ANNOTATE_PEN") == "1" ? PenSignature : 0);
        }
        #endregion
    }
}

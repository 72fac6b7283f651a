/*
 * Splits a command-line string into arguments with the Windows shell parser CommandLineToArgvW.
 * Each UTF-16 string in the returned native pointer array is copied into a managed array, and the
 * block is then released with LocalFree. The file also declares a window-message handler delegate.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace App
{
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeCommandLine
    {
        [DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = CharSet.Unicode)]
        private static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string commandLine, out int argumentCount);

        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr handle);

        public static string[] SplitCommandLine(string commandLine)
        {
            IntPtr argv = IntPtr.Zero;
            try
            {
                int count = 0;
                argv = CommandLineToArgvW(commandLine, out count);
                if (argv == IntPtr.Zero)
                {
                    // A zero pointer means the parse failed, so nothing is copied.
                    throw new Win32Exception();
                }
                string[] arguments = new string[count];
                for (int i = 0; i < count; i++)
                {
                    // Entries sit one pointer apart, so the stride is 4 bytes in a 32-bit process
                    // and 8 bytes in a 64-bit one.
                    IntPtr ptr = Marshal.ReadIntPtr(argv, i * Marshal.SizeOf(typeof(IntPtr)));
                    arguments[i] = Marshal.PtrToStringUni(ptr);
                }
                return arguments;
            }
            finally
            {
                // This runs after the strings are copied or after a throw, so the native array is
                // released on every path.
                LocalFree(argv);
            }
        }

        public delegate IntPtr WindowMessageHandler(WindowMessage uMsg, IntPtr wParam, IntPtr lParam, out bool handled);
    }
}

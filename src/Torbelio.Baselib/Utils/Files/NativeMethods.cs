using System.Runtime.InteropServices;

namespace Torbelio.Baselib.Utils.Files
{
    /// <summary>
    /// Windows 动态库加载函数（kernel32）
    /// </summary>
    internal static class WindowsNativeMethods
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string procName);
    }

    /// <summary>
    /// Linux / macOS 动态库加载函数（libdl）
    /// </summary>
    internal static class UnixNativeMethods
    {
        private const string LibDl = "libdl.so.2";

        // The runtime reads dlerror itself while it sets up the first call of an export, which
        // would swallow the pending error on the first GetLastError, so dlerror is called once
        // before anything else.
        static UnixNativeMethods() => DlErrorPointer();

        [DllImport(LibDl)]
        internal static extern IntPtr dlopen(string fileName, int flags);

        [DllImport(LibDl)]
        internal static extern IntPtr dlsym(IntPtr handle, string symbol);

        [DllImport(LibDl, EntryPoint = "dlerror")]
        private static extern IntPtr DlErrorPointer();

        /// <summary>
        /// The text belongs to libc, so it is copied and never freed here.
        /// </summary>
        internal static string? dlerror() => Marshal.PtrToStringAnsi(DlErrorPointer());
    }
}

/*
 * Loads a native library and binds its exported functions to managed delegates, choosing Windows
 * LoadLibrary/GetProcAddress or Unix dlopen/dlsym at run time. Callers load once with
 * LoadNativeLibrary, then pass the returned handle to GetStaticFunction for each export, and can
 * call GetLastError after a failure to get a platform-specific message. Other platforms get a
 * PlatformNotSupportedException, except from GetLastError, which returns a message instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Torbelio.Baselib.Utils.Files
{
    public class DllUtils
    {
        /// <summary>
        /// 跨平台加载本机动态库
        /// </summary>
        /// <param name="path">动态库的完整路径</param>
        /// <returns>模块句柄</returns>
        public static IntPtr LoadNativeLibrary(string path)
        {
            // A failed load is not thrown: LoadLibrary and dlopen both return a null handle, which
            // is passed back as IntPtr.Zero for the caller to test before calling GetLastError.
            if (OperatingSystem.IsWindows())
            {
                return WindowsNativeMethods.LoadLibrary(path);
            }
            else if (OperatingSystem.IsLinux() || OperatingSystem.IsMacOS())
            {
                // RTLD_NOW: 解析所有未定义符号
                return UnixNativeMethods.dlopen(path, 2);
            }
            else
            {
                throw new PlatformNotSupportedException("Unsupported platform: " + RuntimeInformation.OSDescription);
            }
        }

        /// <summary>
        /// 获取指定模块中的函数，并将其转换为委托类型
        /// </summary>
        /// <typeparam name="T">目标委托类型</typeparam>
        /// <param name="hModule">模块句柄</param>
        /// <param name="functionName">函数名</param>
        /// <returns>转换后的委托</returns>
        public static T GetStaticFunction<T>(IntPtr hModule, string functionName) where T : Delegate
        {
            IntPtr functionPtr;

            if (OperatingSystem.IsWindows())
            {
                functionPtr = WindowsNativeMethods.GetProcAddress(hModule, functionName);
            }
            else if (OperatingSystem.IsLinux() || OperatingSystem.IsMacOS())
            {
                functionPtr = CallUnixDlsym<T>(hModule, functionName);
            }
            else
            {
                throw new PlatformNotSupportedException("Unsupported platform: " + RuntimeInformation.OSDescription);
            }

            // GetProcAddress and dlsym both return a null pointer for an unknown symbol, and this
            // check turns that into EntryPointNotFoundException before any delegate is built.
            if (functionPtr == IntPtr.Zero)
            {
                throw new EntryPointNotFoundException($"Function '{functionName}' not found.");
            }

            // T must declare the same parameters, return type and calling convention as the native
            // export, because the marshaller builds the call from T alone.
            return Marshal.GetDelegateForFunctionPointer<T>(functionPtr);
        }

        /// <summary>
        /// 使用 dlsym 来获取符号
        /// </summary>
        [SupportedOSPlatform("linux")]
        [SupportedOSPlatform("macos")]
        internal static IntPtr CallUnixDlsym<T>(IntPtr handle, string symbol) where T : Delegate
        {
            return UnixNativeMethods.dlsym(handle, symbol);
        }

        /// <summary>
        /// 获取最后发生的错误信息
        /// </summary>
        /// <returns>错误消息</returns>
        public static string GetLastError()
        {
            // On Unix the text comes from dlerror, which describes the most recent dlopen or dlsym
            // failure and returns null when there was none; null becomes "Unknown error".
            if (OperatingSystem.IsWindows())
            {
                // Only the numeric code is reported, not its text.
                return $"Windows Error Code: {Marshal.GetLastWin32Error()}";
            }
            else if (OperatingSystem.IsLinux() || OperatingSystem.IsMacOS())
            {
                // dlerror 返回的 const char* 由 UnixNativeMethods 复制为 string
                return UnixNativeMethods.dlerror() ?? "Unknown error";
            }
            else
            {
                return "Unsupported platform: " + RuntimeInformation.OSDescription;
            }
        }
    }
}

/*
 * Resolves file locations for the application. Support folders (libs, models, temp, data, logs,
 * configs) sit under the parent of the executable's directory and are only computed, never
 * created. Paths for saved, snapshot and temporary images sit under roots that SetImageConfig can
 * move. Those methods create their folders on demand and take their extension from the current
 * image format, so SetImageConfig should run before image paths are generated if the defaults are
 * unwanted.
 */
using Torbelio.Baselib.Enums.Common;
using System.Runtime.InteropServices;
using Torbelio.Baselib.Enums.Optics;

namespace Torbelio.Baselib.Module;

public class PathManager
{
    /// <summary>
    /// Parent of the application base directory; fixed for the instance's lifetime and never
    /// changed by SetImageConfig.
    /// </summary>
    private readonly string _rootDir;
    /// <summary>
    /// Starts as BMP and falls back to BMP when SetImageConfig gets null, so it is never null when
    /// the image path methods read it.
    /// </summary>
    private ImageFormat? _imageFormat = ImageFormat.Bmp;

    /// <summary>
    /// The three image roots default to images/... under _rootDir; SetImageConfig replaces all
    /// three together.
    /// </summary>
    private string _savingImageRoot;
    private string _snapshotRoot;
    private string _tempImageRoot;

    public PathManager()
    {
        // For example, a base directory of /opt/app/bin/ gives /opt/app as the root.
        _rootDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        _savingImageRoot = Path.Combine(_rootDir, "images", "savingImages");
        _snapshotRoot = Path.Combine(_rootDir, "images", "snapshots");
        _tempImageRoot = Path.Combine(_rootDir, "images", "tempImages");
    }
    
    /// <summary>
    /// 设置图像配置信息，包括图片保存根路径和格式
    /// </summary>
    /// <param name="imageRoot">图片保存的根目录路径</param>
    /// <param name="format">图片保存格式，默认为BMP格式</param>
    public void SetImageConfig(string imageRoot, ImageFormat? format = null)
    {
        // The format is replaced on every call, so omitting format resets it to BMP even when only
        // the root is meant to change.
        _imageFormat = format ?? ImageFormat.Bmp;
        // Unlike the constructor, this creates each image root at once if it is missing.
        _savingImageRoot = Path.Combine(imageRoot, "images", "savingImages");
        if (!Directory.Exists(_savingImageRoot))
        {
            Directory.CreateDirectory(_savingImageRoot);
        }
        
        _snapshotRoot = Path.Combine(imageRoot, "images", "snapshots");
        if (!Directory.Exists(_snapshotRoot))
        {
            Directory.CreateDirectory(_snapshotRoot);
        }
        
        _tempImageRoot = Path.Combine(imageRoot, "images", "tempImages");
        if (!Directory.Exists(_tempImageRoot))
        {
            Directory.CreateDirectory(_tempImageRoot);
        }
    }

    /// <summary>
    /// 获取指定库的文件路径
    /// </summary>
    /// <param name="libraryName">库名称</param>
    /// <returns>库文件的完整路径</returns>
    /// <exception cref="PlatformNotSupportedException">当运行在不支持的操作系统平台上时抛出</exception>
    public string GetLibraryPath(string libraryName)
    {
        // The native library name follows platform convention: foo becomes foo.dll, libfoo.so or
        // libfoo.dylib under the libs folder.
        var baseDir = GetSubDir("libs");
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            return Path.Combine(baseDir, $"{libraryName}.dll");
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            return Path.Combine(baseDir, $"lib{libraryName}.so");
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            return Path.Combine(baseDir, $"lib{libraryName}.dylib");
        // Reached on any OS other than Windows, Linux and macOS.
        throw new PlatformNotSupportedException("Unsupported platform: " + RuntimeInformation.OSDescription);
    }
    
    /// <summary>
    /// 获取模型文件的路径
    /// </summary>
    /// <param name="moduleName">模块名称</param>
    /// <returns>模型文件的完整路径字符串</returns>
    public string GetModelPath(string moduleName)
    {
        var baseDir = GetSubDir("models");
        return Path.Combine(baseDir, moduleName);
    }

    /// <summary>
    /// 获取临时文件路径
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <returns>返回临时文件的完整路径</returns>
    public string GetTempPath(string fileName)
    {
        var baseDir = GetSubDir("temp");
        return Path.Combine(baseDir, fileName);
    }
    
    /// <summary>
    /// 获取数据文件路径
    /// </summary>
    /// <param name="dataName">数据文件名称</param>
    /// <returns>完整的数据文件路径</returns>
    public string GetDataPath(string dataName)
    {
        var baseDir = GetSubDir("data");
        return Path.Combine(baseDir, dataName);
    }

    /// <summary>
    /// 获取日志文件路径
    /// </summary>
    /// <param name="logName">日志文件名称</param>
    /// <returns>日志文件的完整路径</returns>
    public string GetLogPath(string logName)
    {
        var baseDir = GetSubDir("logs");
        return Path.Combine(baseDir, logName);
    }
    
    public string GetConfigPath(string configName)
    {
        var baseDir = GetSubDir("configs");
        return Path.Combine(baseDir, configName);
    }

    /// <summary>
    /// 生成保存图像的路径，根据工站ID、料盘ID、工件索引和表面类型构建相应的文件路径
    /// </summary>
    /// <param name="workstationId">工作站ID，用于标识不同的生产工站</param>
    /// <param name="trayId">料盘唯一标识符，用于区分不同批次的工件</param>
    /// <param name="workpieceIndex">工件在料盘中的位置索引</param>
    /// <param name="surfaceType">表面类型，用于区分工件不同表面的图像数据</param>
    /// <param name="defectMarked">标记图片是否为是缺陷样本</param>
    /// <returns>返回生成的图像保存路径</returns>
    public string GetSavingImagePath(int workstationId, string trayId, int workpieceIndex, SurfaceType surfaceType, bool defectMarked = false)
    {
        // Folder dates use local time, so saved images are grouped by local calendar day.
        var today = DateTime.Now.ToString("yyyyMMdd");
        // 构建工位和工件的标识部分：工位ID为2位数字(01-99) + 下划线 + 工件索引为3位数字(001-999)
        var stationWorkpiece = $"{workstationId:D2}_{workpieceIndex:D3}";
        var markedSuffix = defectMarked ? "_d" : "";
        // 构建最终的文件名：工位_工件_表面类型_[缺陷标记].扩展名
        var fileName = $"{stationWorkpiece}_{surfaceType.Value}{markedSuffix}.{_imageFormat!.Ext}";

        // Example: workstation 3, tray T1, workpiece 7, defect-marked gives
        // <savingRoot>/<yyyyMMdd>/ws03/T1/03_007/03_007_<surface>_d.<ext>.
        var directory = Path.Combine(_savingImageRoot, today, $"ws{workstationId:D2}", trayId, stationWorkpiece);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }

        return Path.Combine(directory, fileName);
    }
    
    /// <summary>
    /// 生成临时图像保存路径
    /// </summary>
    /// <param name="paths">路径片段数组</param>
    /// <returns>完整的临时图像保存路径</returns>
    public string GetTempImagePath(params string[] paths)
    {
        // A null or empty argument throws; the last segment is treated as the file name and
        // earlier ones as subfolders.
        if (paths == null || paths.Length == 0)
            throw new ArgumentException("文件路径参数不能为空", nameof(paths));
        // A rooted segment makes Path.Combine drop everything before it, including _tempImageRoot.
        var filePath = Path.Combine(new[] { _tempImageRoot }.Concat(paths).ToArray());
        var directory = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        return filePath;
    }
    
    /// <summary>
    /// 生成临时图像文件的完整路径
    /// 根据当前日期创建存储目录，并使用精确到微秒的时间戳生成文件名
    /// </summary>
    /// <returns>临时图像文件的完整路径字符串</returns>
    public string GetTempImageRandomPath()
    {
        var dir = Path.Combine(_tempImageRoot, DateTime.Now.ToString("yyyyMMdd"));
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        var now = DateTime.Now;
        // Ticks count 100-nanosecond units, so dividing by 10 gives microseconds and modulo one
        // million keeps the sub-second part; ticks ending in 4567891 yield 456789.
        var microseconds = (now.Ticks / 10) % 1_000_000;
        var fileName = $"{now:yyyyMMdd_HHmmss}_{microseconds:D6}.{_imageFormat!.Ext}";
        return Path.Combine(dir, fileName);
    }

    /// <summary>
    /// 生成快照文件路径
    /// </summary>
    /// <param name="cameraId">相机ID，用于标识不同的相机设备</param>
    /// <returns>返回生成的快照文件的完整路径</returns>
    public string GenerateSnapshotPath(int cameraId)
    {
        // Snapshots are grouped by camera first, then by local day.
        var directory = Path.Combine(_snapshotRoot, $"CAM{cameraId}", DateTime.Now.ToString("yyyyMMdd"));
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        // ffffff puts microseconds into the name, giving CAM2_<yyyyMMdd>_<HHmmss>_<ffffff>.<ext>
        // for camera 2.
        return Path.Combine(directory, $"CAM{cameraId}_{DateTime.Now.ToString("yyyyMMdd_HHmmss_ffffff")}.{_imageFormat!.Ext}");
    }
    
    /// <summary>
    /// 获取指定子目录名对应的子目录路径
    /// </summary>
    /// <param name="dirName">子目录名称</param>
    /// <returns>对应的子目录完整路径</returns>
    private string GetSubDir(string dirName)
    {
        // This only combines paths and creates no folder, so callers that write there need it to
        // exist already.
        return Path.Combine(_rootDir, dirName);
    }
}

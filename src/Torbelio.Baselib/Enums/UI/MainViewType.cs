/*
 * Names the top-level views the application can show: the main area, the tray template, recipe,
 * motion and system settings, and the workstation overview.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.UI;



public class MainViewType:BaseEnum
{
    /// <summary>
    /// Protected, so only derived types can add views.
    /// </summary>
    protected MainViewType(string code, string desc) : base(code, desc)
    {
    }
    public static readonly  MainViewType MainArea = new(nameof(MainArea), "主界面");
    public static readonly  MainViewType TrayTemplateSetting= new(nameof(TrayTemplateSetting), "托盘设置");
    public static readonly  MainViewType RecipeSetting = new (nameof (RecipeSetting), "配方设置");    
    public static readonly  MainViewType MotionSetting = new (nameof(MotionSetting), "运动设置");
    public static readonly  MainViewType SystemSetting = new(nameof (SystemSetting), "系统设置");
    public static readonly  MainViewType WorkstationOverview = new(nameof(WorkstationOverview), "工位总览");

}

using UnityEngine;

/// <summary>
/// 工具方法
/// </summary>
public static class Utils
{
    /// <summary>
    /// "#RRGGBB" 转颜色，格式不对时为白色
    /// </summary>
    public static Color ParseHtmlColor(string html)
    {
        Color color;
        ColorUtility.TryParseHtmlString(html, out color);
        return color;
    }
}

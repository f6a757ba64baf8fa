using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace MyOwn
{
    /// <summary>
    /// 多语言文字：从 Resources/Localization 读取键到中文文字的表，只读一次
    /// </summary>
    public static class Localization
    {
        //键 -> 文字
        private static Dictionary<string, string> mTextDic;

        /// <summary>
        /// 取键对应的文字；找不到时返回键本身
        /// </summary>
        public static string Get(string key, bool warnIfMissing = true)
        {
            if (mTextDic == null)
            {
                Load();
            }
            string text;
            if (key != null && mTextDic.TryGetValue(key, out text))
            {
                return text;
            }
            if (warnIfMissing)
            {
                Debug.LogWarning("多语言缺少键：" + key);
            }
            return key;
        }

        /// <summary>
        /// 读取多语言表
        /// </summary>
        private static void Load()
        {
            TextAsset textAsset = Resources.Load<TextAsset>("Localization");
            if (textAsset == null)
            {
                Debug.LogError("多语言表不存在：Localization");
                mTextDic = new Dictionary<string, string>();
                return;
            }
            mTextDic = JsonMapper.ToObject<Dictionary<string, string>>(textAsset.text);
        }
    }
}

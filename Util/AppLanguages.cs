/*
 * AppGlobalBase.Language returns only Default or English.
 */
namespace Evmenex.DMC.IDE.Util
{
    /// <summary>
    /// 全局的程序支持语言
    /// </summary>
    public enum AppLanguages
    {
        Default,
        English,
        zh_cn,
        en_us
    }
}

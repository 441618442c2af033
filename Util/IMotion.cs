namespace Evmenex.DMC.IDE.Util
{
    /// <summary>
    /// 运动控制器接口, 主框架复位操作的对象
    /// </summary>
    public interface IMotion
    {
    }
}

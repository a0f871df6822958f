using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// 当请求多个api的时候，可以把api共同的参数列在这个类里面
    /// </summary>
    public class HttpPublicPackage : StringConvertPackege
    {

    }
    /// <summary>
    /// 属于某个API httpapi的数据包(message)
    /// </summary>
    public class HttpPackage : StringConvertPackege
    {
        /// <summary>
        /// httpapi名
        /// </summary>
        public virtual string MessageAPI { get { return "Unknown"; } }
    }
	/// <summary>
	/// 发送接口
	/// </summary>
    public class HttpSendPackage : HttpPackage
    {
		/// <summary>
		/// 注册一个回复包
		/// </summary>
        public virtual HttpRevPackage RelevantRevPackage { get { return null; } }
        
    }
	/// <summary>
	/// 接受接口
	/// </summary>
    public class HttpRevPackage : HttpPackage
    {

    }
}

using System;

namespace SelbeRo.Util
{
    /// <summary>
    /// 如果是第一生成原码仪，
    /// 可能出现没有测试名称区分胶管口还是瓶口的情况。
    /// 他们只判断当前是否有设置ubt的Pv1HeadSpaceElectoreValve值来判断
    /// 胶管口还是阀门口。
    /// 为了解决这个问题，抛出此异常，
    /// pid在取到色谱数据中没有测试名称时会抛出这个异常
    /// 而在生成原码仪中取测试名称时则不会报错
    /// </summary>
    public class NoSeqException : Exception
    {
        /// <summary>
        /// Carries only a message; callers recognise the missing test name by the exception type.
        /// </summary>
        public NoSeqException(string message) : base(message) { }
    }
}

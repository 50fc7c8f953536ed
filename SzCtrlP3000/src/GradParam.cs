/*
 * Holds one gradient point as three settable floats: time, percent and flow, all given to the
 * constructor.
 */
namespace SzCtrlP3000
{
    /// <summary>
    /// 梯度参数
    /// </summary>
    public class GradParam
    {
        public GradParam(float time, float percent, float flow) { Time = time; Percent = percent; Flow = flow; }
        public float Time { get; set; }

        public float Percent { get; set; }

        public float Flow { get; set; }
    }
}

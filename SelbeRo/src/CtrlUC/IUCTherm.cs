/*
 * Temperature controller contract, implemented by Therm: set the temperature, run or stop, and
 * validate a temperature.
 */
namespace SelbeRo.CtrlUC
{
    public interface IUCTherm : IUCCtrl
    {
        void SetTemp(float temp);
        void Run(bool start);
        void ValidateTemp(float temp);
    }
}

/*
 * Declares callback types that each take a parsed pump or sampler reply (a counter, error text, a
 * parameter or status bean, an injection array) or nothing at all, and return a string for the
 * caller to use.
 */
namespace SzCtrlBrirevex
{
    public delegate string DelegateResolvePumpCirculatCounterReturn(long bean);

    public delegate string DelegateResolvePumpErrorReply(string bean);

    public delegate string DelegateResolvePumpOk();

    public delegate string DelegateResolveSmplParamValue(SmplParamBean bean);

    public delegate string DelegateResolvePumpSetValueReturn(PumpParamBean bean);

    public delegate string DelegateResolvePumpStatusReturn(PumpStatusBean bean);

    public delegate string DelegateResolveSmplCurrentStatus(SmplStatusBean bean);

    public delegate string DelegateResolveSmplEndSeq();

    public delegate string DelegateResolveSmplError(string bean);

    public delegate string DelegateResolveSmplInjection(int[] bean);

    public delegate string DelegateResolveSmplNoVial();

    public delegate string DelegateResolveSmplOk();
}

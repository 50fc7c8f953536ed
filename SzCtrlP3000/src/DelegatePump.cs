/*
 * Declares callbacks for pump replies: product id, current flow, current pressure, and run time
 * given as HMS with a time.
 */
namespace SzCtrlP3000
{
    public delegate void DelegatePumpResolveGetProductId(string productId);

    public delegate void DelegatePumpResolveGetCurrFlow(float flow);

    public delegate void DelegatePumpResolveGetCurrPress(float press);

    public delegate void DelegatePumpResolveGetCurrRunTime(int HMS, ushort time);
}

/*
 * Declares a delegate type that takes a SmplData and returns a string.
 */
namespace SzCtrlLC501
{
    public delegate string DelegateResolveSmplData(SmplData data);
}

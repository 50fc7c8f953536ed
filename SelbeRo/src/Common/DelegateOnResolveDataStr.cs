/*
 * Declares a callback type that takes one string and returns nothing.
 */
namespace SelbeRo.Common
{
    public delegate void DelegateOnResolveDataStr(string str);
}

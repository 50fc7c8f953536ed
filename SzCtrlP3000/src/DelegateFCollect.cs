/*
 * Declares callbacks for collector replies: error id, pressure in MPa, product id, and collecting
 * state with vial number.
 */
namespace SzCtrlP3000
{
    public delegate void DelegateFCollecrResolveErrorId(int errorId);

    public delegate void DelegateFCollecrResolvePressMpa(float pressMpa);

    public delegate void DelegateFCollecrResolveProductID(string productID);

    public delegate void DelegateFCollecrResolveStatus(bool isCollect, int vialNo);
}

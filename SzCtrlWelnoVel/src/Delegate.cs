/*
 * Callback signatures the protocol invokes with decoded pump status, detector status or detector
 * readings, each returning text to log.
 */
using System;

namespace SzCtrlWelnoVel
{
    public delegate string DelegateResolvePumpStatus(PumpStatus bean);
    public delegate string DelegateResolveDtcrStatus(DtcrStatus bean);
    public delegate string DelegateResolveDtcrSampleData(System.Single[] data);
    public delegate string DelegateResolveDtcrProgBlank(System.Single[] data);
    public delegate string DelegateResolveDtcrScanBlank(System.Single[] data);
}

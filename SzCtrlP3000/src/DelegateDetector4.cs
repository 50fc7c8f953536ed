/*
 * Declares the callback signatures for values decoded from detector replies. These cover
 * absorbance for one channel or four at once, reference and signal counts, input events, errors,
 * product id, version, serial number, lamp state, wavelengths, and the response-time and
 * output-range settings.
 */
namespace SzCtrlP3000
{
    public delegate void DelegateDtcrResolveAu(int chnlNo, float au);

    public delegate void DelegateDtcrResolve4Au(float au1, float au2, float au3, float au4);

    public delegate void DelegateDtcrResolveRef(int r);

    public delegate void DelegateDtcrResolveSig(int s);

    public delegate void DelegateDtcrResolveInputEvent(int eventNo);

    public delegate void DelegateDtcrResolveError(string error);

    public delegate void DelegateDtcrResolveProductId(string productId);

    public delegate void DelegateDtcrResolveSoftwareVersion(string version);
    
    public delegate void DelegateDtcrResolveSerialNo(bool first, string serialNo);

    public delegate void DelegateDtcrResolveLampStatus(bool on);

    public delegate void DelegateDtcrResolveLampStatusAndWave(int status, float wave);

    public delegate void DelegateDtcrResolveWave(int id, float wave);

    /// <summary>
    /// Carries two set wavelengths as integers, while DelegateDtcrResolveWave reports one
    /// wavelength by id as a float.
    /// </summary>
    public delegate void DelegateDtcrResolveSetWave(int setWave1, int setWave2);

    public delegate void DelegateDtcrResolveRistTime(float ristTime);

    public delegate void DelegateDtcrResolveRistTimeAndOutputRange(float ristTime, float outputRange);
}

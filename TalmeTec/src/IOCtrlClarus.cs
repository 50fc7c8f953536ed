/*
 * Declares one callback signature for each kind of result, from status, configuration and method
 * records to single flags, error text, valve names and sample data. There is no logic here, only
 * the parameter shapes that handlers have to match. Most of them carry one Return-typed object,
 * and the three flag kinds carry a bool.
 */
namespace TalmeTec {
    /// <summary>
    /// This one passes two strings, named for detectors A and B, rather than a single record.
    /// </summary>
    public delegate void DelegateGCResolveAmp(string detA, string detB);
    public delegate void DelegateGCResolveAutoSamp(ReturnAutoSamp value);
    public delegate void DelegateGCResolveConfig(ReturnConfig value);
    public delegate void DelegateGCResolveConfigCryo(ReturnConfigCryo value);
    public delegate void DelegateGCResolveConfigExt(ReturnConfigExt value);
    public delegate void DelegateGCResolveConfigPpc(ReturnConfigPpc value);
    public delegate void DelegateGCResolveControl(ReturnControl value);
    public delegate void DelegateGCResolveCurr(ReturnCurr value);
    public delegate void DelegateGCResolveError(string value);
    public delegate void DelegateGCResolveAsInstalled(bool value);
    public delegate void DelegateGCResolveExtCommMultiChan(bool value);
    public delegate void DelegateGCResolvePpcInstalled(bool value);
    public delegate void DelegateGCResolveGscn(string value);
    public delegate void DelegateGCResolveMethExt(ReturnMethExt value);
    public delegate void DelegateGCResolveMethPpc(ReturnMethPpc value);
    public delegate void DelegateGCResolveMethod(ReturnMethod value);
    public delegate void DelegateGCResolveRate(float value);
    /// <summary>
    /// A single call delivers the trigger flag together with both channels' sample arrays.
    /// </summary>
    public delegate void DelegateGCResolveSmplData(bool trigger, float[] channel1, float[] channel2);
    public delegate void DelegateGCResolveStatus(ReturnStatus value);
    public delegate void DelegateGCResolveValve(string[] value);
}

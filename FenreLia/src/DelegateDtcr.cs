/*
 * Declares detector callback delegate types. One reports success and one an error, both carrying
 * the command byte; the rest each carry one reported value, such as a float reading, an identifier
 * string, a wavelength or a short minute count.
 */
namespace FenreLia
{
    public delegate void DelegateDtcrResolveOk(byte cmd);
    public delegate void DelegateDtcrResolveError(byte cmd, string error);
    public delegate void DelegateDtcrResolveInput(byte input);
    public delegate void DelegateDtcrResolveAU(float au);
    public delegate void DelegateDtcrResolveSoftId(string softId);
    public delegate void DelegateDtcrResolveHardId(string hardId);
    public delegate void DelegateDtcrResolveSnId(string snId);
    public delegate void DelegateDtcrResolveMachineId(string machineId);
    public delegate void DelegateDtcrResolveOpTime(float opTime);
    public delegate void DelegateDtcrResolveSwCnt(int count);
    public delegate void DelegateDtcrResolveLambda(int lambda);
    public delegate void DelegateDtcrResolveLambdaMode(int mode);
    public delegate void DelegateDtcrResolveRange(float range);
    public delegate void DelegateDtcrResolveResponse(short min);
    public delegate void DelegateDtcrResolveWUse(short min);
    public delegate void DelegateDtcrResolveD2Use(short min);
}

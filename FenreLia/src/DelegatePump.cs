/*
 * Declares pump callback delegate types. Success and error carry the command byte; the others
 * carry identifier strings, operating time, counts, flow, valve and pressure values, and a
 * pressure unit of SzUtil's PressUnit type.
 */
using SzUtil;

namespace FenreLia
{
    public delegate void DelegatePumpResolveOk(byte cmd);
    public delegate void DelegatePumpResolveError(byte cmd, string error);
    public delegate void DelegatePumpResolveSoftId(string softId);
    public delegate void DelegatePumpResolveHardId(string hardId);
    public delegate void DelegatePumpResolveSnId(string snId);
    public delegate void DelegatePumpResolveMachineId(string machineId);
    public delegate void DelegatePumpResolveOpTime(float opTime);
    public delegate void DelegatePumpResolveSwCnt(int count);
    public delegate void DelegatePumpResolveFlow(float flow);
    public delegate void DelegatePumpResolveLowGrad(int valve);
    public delegate void DelegatePumpResolvePressKpa(int press);
    public delegate void DelegatePumpResolveUnit(PressUnit unit);
}

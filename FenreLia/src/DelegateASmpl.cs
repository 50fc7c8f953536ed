/*
 * Declares callback delegate types, one per kind of autosampler result. Each fixes the values a
 * handler receives, from single ints up to lists and data types nested in Protocol_LC680_ASmpl.
 */
using System.Collections.Generic;

namespace FenreLia
{
    /// <summary>
    /// Both values are nullable, so a handler must allow for either one being absent.
    /// </summary>
    public delegate void DelegateASmplResolveReply(int? data, int? type);
    /// <summary>
    /// Delivers the whole status in one call: left and right tray types, action states as both
    /// codes and strings, LED state and a version string.
    /// </summary>
    public delegate void DelegateASmplResolveHeartbeatR(
    string id, bool init, int lTrayType, int rTrayType, int[] actionState, string[] actionStateStrs, int ledSta, string version);

    public delegate void DelegateASmplResolveError(int code, string error);

    public delegate void DelegateASmplResolveTrayType(int trayType);

    public delegate void DelegateASmplResolveInjection(int id, string step, int stepState, string stateStr, string stepTime);
    public delegate void DelegateASmplResolveInjectNext(int data);
    public delegate void DelegateASmplResolveInjectCurNum(int id, string step, int num);
    public delegate void DelegateASmplResolveInjectStop();
    public delegate void DelegateASmplResolveAllState(int btn, List<Protocol_LC680_ASmpl.AllStateListData> list);

    public delegate void DelegateASmplResolveAllPmState(List<Protocol_LC680_ASmpl.PmStateData> pmStateList);
    public delegate void DelegateASmplResolveSysSet();
    public delegate void DelegateASmplResolveAdvSet(Protocol_LC680_ASmpl.AdvSetData advSet);
    public delegate void DelegateASmplResolveToCaliPos(int type, string typeStr);
    public delegate void DelegateASmplResolveClean(int state, string stateStr);
    public delegate void DelegateASmplResolveStopClean();
    public delegate void DelegateASmplResolveAskCaliPos(Protocol_LC680_ASmpl.CaliPosData cp);

    public delegate void DelegateASmplResolvePmSta(Protocol_LC680_ASmpl.PmStaData pmSta);
    public delegate void DelegateASmplResolvePmNext(int data);

    public delegate void DelegateASmplResolveMoveMixWait(int data);
}

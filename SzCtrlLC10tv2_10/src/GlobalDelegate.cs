/*
 * Delegate signatures that take scan, sample or single-value wave data and return a string.
 */
using System.Windows.Forms;

namespace SzCtrlLC10tv2_10
{
    public delegate string DelegateDtcrResolveWaveScan(float[] bean);
    public delegate string DelegateDtcrResolveSmplData(SmplData bean);
    public delegate string DelegateDtcrResolveWave(float bean);

}

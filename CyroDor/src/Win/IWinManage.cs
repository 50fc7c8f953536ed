/*
 * Base contract of every manager: a settable current User and a read-only ManageName.
 */
namespace CyroDor.Win
{
    public interface IWinManage
    {
        WinUser User { get; set; }
        string ManageName { get; }
    }
}

/*
 * Declares the contract for qualification files and per-controller records. Installation,
 * maintenance and performance entries are read for a list of controllers, added in batches and
 * deleted by id, while each pump, detector and sampler counter record is read and written whole by
 * controller id.
 */
using System.Collections.Generic;

namespace CyroDor.Win
{
    public interface IWinIdentifyManage : IWinManage
    {
        List<WinIQ> GetIQs();

        List<WinGLPInstall> GetGLPInstalls(List<WinCtrl> ctrls);
        List<WinGLPMaintain> GetGLPMaintains(List<WinCtrl> ctrls);
        List<WinGLPPerform> GetGLPPerforms(List<WinCtrl> ctrls);
        void NewGLPInstalls(List<WinGLPInstall> winGLPInstall);
        void NewGLPMaintains(List<WinGLPMaintain> winGLPMaintain);
        void NewGLPerforms(List<WinGLPPerform> winGLPPerform);
        void DeleteGLPInstalls(string[] ids);
        void DeleteGLPMaintains(string[] ids);
        void DeleteGLPPerforms(string[] ids);

        WinGLPPump GetGLPPump(string ctrlId);
        WinGLPDetector GetGLPDetector(string ctrlId);
        WinGLPSampler GetGLPSampler(string ctrlId);
        void UpdateGLPPump(WinGLPPump ctrl);
        void UpdateGLPDetector(WinGLPDetector ctrl);
        void UpdateGLPSampler(WinGLPSampler ctrl);

        void BackupTableUser(string backupdir, int count);
    }
}

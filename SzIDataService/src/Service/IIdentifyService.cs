/*
 * Declares storage for IQ data and for GLP installation, maintenance and performance records.
 * Records are queried by a list of control ids, inserted one at a time and deleted by an array of
 * ids, and each control has one GLPCtrlData that is read and written by control id.
 */
using System.Collections.Generic;

using SzIDataService.Data;

namespace SzIDataService.Service {
    public interface IIdentifyService {

        void UpdateIQDatas();
        List<IQData> QueryIQDatas();

        List<GLPInstallData> QueryGLPInstallDatas(List<string> ctrlIds);
        List<GLPMaintainData> QueryGLPMaintainDatas(List<string> ctrlIds);
        List<GLPPerformData> QueryGLPPerformDatas(List<string> ctrlIds);

        void InsertGLPInstallData(GLPInstallData data);
        void InsertGLPMaintainData(GLPMaintainData data);
        void InsertGLPPerformData(GLPPerformData data);

        void DeleteGLPInstallDatas(string[] ids);
        void DeleteGLPMaintainDatas(string[] ids);
        void DeleteGLPPerformDatas(string[] ids);

        GLPCtrlData QueryGLPCtrlData(string ctrlId);
        void UpdateGLPCtrlData(GLPCtrlData data);

        void BackupTableUser(string backupdir, int count);
    }
}

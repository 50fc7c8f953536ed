/*
 * Declares the contracts around a running instrument. IWinInstruManage is the hub: it exposes the
 * instrument, its controllers, project and status flags, controls sampling and dialogs, and hands
 * out display components (the IWinDC family), which all share the controller list, project and
 * user. IWinConfigManage owns the list of instrument managers and creates method and sequence
 * forms. IWinProjectManage stores projects, groups and method files, and IWinChrcalManage returns
 * a per-user IWinChrcal. WinCtrl reads IsSampling and IsBaseTest from these managers, and the
 * enums give instrument status and external trigger modes.
 */
using System;
using System.Collections.Generic;
using CyroDor.Win;
using System.Windows.Forms;

namespace CyroDor
{
    /// <summary>
    /// Init receives a DelegateUpdateMethodFile, the same delegate type that OnUpdateMethodFile
    /// returns; it takes a method type and a group.
    /// </summary>
    public interface IWinInstruManage : IWinManage
    {
        bool NeedInit { get; set; }
        bool IsInstruFormOpen { get; }
        List<WinCtrl> Ctrls { get; set; }
        WinInstru Instru { get; }
        WinInstruStatus Status { get; }
        string StatusValue { get; }
        string ComStatus { get; }
        /// <summary>
        /// IsSampling and IsBaseTest are what WinCtrl and its channels query; a controller counts
        /// as sampling when its manager reports true here.
        /// </summary>
        bool IsSampling { get; }
        bool IsBaseTest { get; }
        WinProject Project { get; }
        IWinConfigManage ConfigManage { get; }
        bool HasSmpler { get; }
        bool CanDtcrScan { get; }
        bool CanDtcrZero { get; }
        bool CanWsiteZero { get; }
        bool CanTrigger { get; }
        bool HasColumn { get; }
        bool HasPump { get; }
        WinTriggerExt Trigger { get; }
        IWinDataDC WinDataDC { get; }
        IWinScanDC WinScanDC { get; }
        IWinSampleDC WinSampleDC { get; }
        IWinCtrlDC WinCtrlDC { get; }
        IWinMsgDC WinMsgDC { get; }
        IWinInfoDC WinInfoDC { get; }

        void Init(DelegateUpdateMethodFile onUpdateMethodFile);
        void InitStart();
        void Exit();
        void AddMsgLog(WinMsgLog msgLog);
        DelegateUpdateMethodFile OnUpdateMethodFile { get; }
        /// <summary>
        /// defaultMode is optional and defaults to null; as with any C# optional parameter, the
        /// null is compiled into each caller.
        /// </summary>
        IWinMethodForm NewSeqForm(WinProjectMethod file, int? defaultMode = null);
        IWinMethodForm NewCtrlsForm(WinProjectMethod icFile);
        void ClearCurrCtrlsForm();
        /// <summary>
        /// StartSample, StopSample and AbandomSample have the same signatures as the methods of
        /// IWinSampleDC.
        /// </summary>
        void StartSample(bool checkIc, bool fromExt);
        /// <summary>
        /// mode is a plain int here and in IWinSampleDC; no enum restricts its values.
        /// </summary>
        void StopSample(int mode);
        void AbandomSample(int mode);
        void ShowScanDlg();
        void ShowConnectCtrlsDlg();
        void DtcrZero();
        void WSiteZero();
        void BaseTest(bool start);
        void SetSnapshotFileDir();
        void SetProject(WinProject winProject);
        void ShowSetColumnsDlg();
        void ShowSolventAlarmDlg();
        void ShowTriggerDlg();
        void SwitchUser(WinUser winUser);
        void FormOpen(bool open);
        void ComConnect(bool connect, WinCtrl ctrl);
    }

    /// <summary>
    /// User redeclares IWinManage.User with the same type, so one public property implements both
    /// unless an implementation separates them explicitly.
    /// </summary>
    public interface IWinConfigManage : IWinManage
    {
        WinUser User { get; set; }
        List<WinCtrl> Ctrls { get; set; }
        List<IWinInstruManage> InstruManages { get;  }
        IWinInstruManage AddInstruManage(string name);
        void DeleteInstruManage(IWinInstruManage instruManage);
        void UpdateInstruManagesCtrls();
        void SaveConfig();
        void InitCtrls();
        void InitByConfig();
        void InitByDefault();

        string Id { get; }
        string Name { get; }
        void SaveLanguage(int language);
        /// <summary>
        /// Each form builder has two overloads: one builds from a WinProjectMethod with project,
        /// user and update callback, the other from a file path and user only.
        /// </summary>
        IWinMethodForm NewCtrlsForm(WinProjectMethod icFile, WinProject project, 
            WinUser user, DelegateUpdateMethodFile onUpdateMethodFile);
        IWinMethodForm NewCtrlsForm(string fileFullPath, WinUser user);
        IWinMethodForm NewSeqForm(WinProjectMethod ssFile, WinProject project,
            WinUser user, DelegateUpdateMethodFile onUpdateMethodFile);
        IWinMethodForm NewSeqForm(string fileFullPath, WinUser user);
        void AddMsgLog(WinMsgLog winMsgLog);
        List<WinVersionUpdate> GetVersionUpdate();
        string GetINIConfigValue(string key);
        Dictionary<string, string> GetPublishInfo();
    }

    /// <summary>
    /// Hands out the IWinChrcal for a given user; IWinChrcal exposes that user and three Show
    /// overloads, taking nothing, a method or a file path.
    /// </summary>
    public interface IWinChrcalManage : IWinManage
    {
        IWinChrcal GetWinChrcalByUser(WinUser user);
    }

    public interface IWinChrcal
    {
        WinUser User { get; }
        void Show();
        void Show(WinProjectMethod method);
        void Show(string fileFullPath);
    }

    /// <summary>
    /// Because C# enums start at 0, a default WinInstruStatus is UnUse.
    /// </summary>
    public enum WinInstruStatus
    {
        UnUse, Connect, Sample
    }

    public interface IWinCtrlDC : IWinDC
    {
        List<UserControl> CtrlPbUCs { get; }
    }

    /// <summary>
    /// A default WinTriggerExt is None; CanTrigger and Trigger on IWinInstruManage expose the flag
    /// and the current value.
    /// </summary>
    public enum WinTriggerExt
    {
        None, Start, StartStart, StartStop
    }

    /// <summary>
    /// Shared base of the display components: each one exposes the controllers and project
    /// read-only, and a settable user.
    /// </summary>
    public interface IWinDC
    {
        List<WinCtrl> Ctrls { get; }
        WinProject Project { get;  }
        WinUser User { get; set; }
    }

    public interface IWinDataDC : IWinDC
    {
        IWinDataSampleUC DataSampleUC { get; }
        WinProjectMethodGroup SnapshotFileGroup { get; }
    }

    /// <summary>
    /// baseFullFiles is optional and null by default.
    /// </summary>
    public interface IWinDataSampleUC
    {
        void CdfInit();
        void CdfStart(string[] baseFullFiles = null);
        void CdfOpenOption();
        void CdfSnapshot(string fileFullPath);
        void CdfLoadFile();
        void CdfReaddChnlCdfs();
        UserControl CdfShowResult();
        /// <summary>
        /// TimeMinutes pairs a string key with a minute value stored as a float.
        /// </summary>
        KeyValuePair<string, float>[] TimeMinutes { get; }
        int ColumnLength { get; set; }
    }

    /// <summary>
    /// IWinInfoDC declares the same five timing and sampler members as IWinSampleDC but no control
    /// methods.
    /// </summary>
    public interface IWinInfoDC : IWinDC
    {
        bool HasSmpler { get; }
        TimeSpan AnalySpan { get; }
        TimeSpan AnalyHoldSpan { get; }
        TimeSpan BaseSpan { get; }
        float BaseMinute { get; }
    }

    public interface IWinMethodForm
    {
        void LoadCurrent();
        WinProjectMethod FileMethod { get; }
    }

    public interface IWinMsgDC: IWinDC
    {
        DelegateMsgAdd OnMsgAdd { get; set; }
    }

    /// <summary>
    /// Projects sit in a tree of groups addressed by parent id, and each project owns method groups
    /// and files of each EnumWinProjectMethodType. Changes to projects take an operator WinUser,
    /// while changes to method groups and files take the IWinManage they come from.
    /// </summary>
    public interface IWinProjectManage : IWinManage
    {
        List<WinProjectGroup> GetProjectGroups(string parentId);
        int GetProjectGroupsCount(string parentId);
        WinProjectGroup GetProjectGroup(string id);
        WinProjectGroup GetProjectGroup(string parentId, string name);
        KeyValuePair<string, string>[] GetProjectGroupKeyValuePairs(string parentId);
        WinProjectGroup NewProjectGroup(string name, WinProjectGroup parent);
        void DeleteProjectGroup(string id);
        void UpdateProjectGroup(WinProjectGroup group);
        List<WinProject> GetProjects(string groupId, string creatorId);
        List<WinProject> GetProjectsByPublicUser(string groupId, string publicUserId);
        WinProject GetProject(string projectId);
        WinProject GetProject(string groupId, string name);
        int GetProjectsCount(string groupId);
        void NewProject(WinProject project);
        /// <summary>
        /// Status changes and deletions act on many projects at once by id and carry a comment.
        /// </summary>
        void UpdateProjectsStatus(string[] ids, EnumWinProjectStatus status, string comment, WinUser oper);
        void DeleteProjects(string[] ids, string comment, WinUser oper);
        void UpdateProject(WinProject winProject, WinUser oper);
        void BackupProjects(string fileFullName, List<WinProject> winProjects, WinUser oper);
        List<WinProject> GetLoadProjects(string fileFullName, WinUser winUser);
        void LoadProjects(string fileFullName, List<WinProject> projects, WinUser winUser);
        List<WinProjectOperate> GetProjectOperates(WinProject project);
        List<WinProjectAudit> GetProjectAudits(string projectId);
        List<object> GetValidProjectMethodFoldersOrFiles(WinProject project, 
            EnumWinProjectMethodType type, string methodGroupId);
        List<WinProjectMethod> GetValidProjectMethods(WinProject project, EnumWinProjectMethodType type);
        WinProjectMethodGroup GetProjectMethodGroup(string methodGroupId);
        WinProjectMethodGroup GetProjectMethodGroup(WinProject project, EnumWinProjectMethodType type, string methodGroupPath);
        WinProjectMethodGroup NewProjectMethodGroup(WinProject project, EnumWinProjectMethodType type, string methodGroupPath,
            IWinManage fromManage);
        void UpdateProjectMethodGroup(WinProjectMethodGroup group, string newPath, IWinManage fromManage);
        void DeleteProjectMethodGroup(WinProjectMethodGroup group, IWinManage fromManage);
        void ExportProjectMethodGroup(string currFolder, WinProject project, WinProjectMethodGroup group,
            EnumWinProjectMethodType type, string defFolderName);
        List<WinProjectMethod> NewProjectMethodFiles(WinProject project,
            EnumWinProjectMethodType type, WinProjectMethodGroup methodGroup, string[] fileNames,
            string comment, IWinManage fromManage);
        WinProjectMethod GetProjectMethod(WinProject Project, EnumWinProjectMethodType type,
            string methodGroupId, string fileName);
        WinProjectMethod GetProjectMethod(string filePath);
        WinProjectMethod GetInvalidProjectMethod(string filePath);
        /// <summary>
        /// Deleted method files still on disk, and their final removal (the clear-up dialog).
        /// </summary>
        List<WinProjectMethod> GetDeletedProjectMethods();
        void ClearUpProjectMethods(List<WinProjectMethod> methods, IWinManage fromManage);
        void UpdateProjectMethod(WinProjectMethod method, IWinManage fromManage);
        void DeleteProjectMethod(WinProjectMethod method, IWinManage fromManage);
        bool IsExistProjectMethod(WinProjectMethod method);

        /// <summary>
        /// There is one directory property for each EnumWinProjectMethodType value, named after it;
        /// GetFileDirByType takes the type instead.
        /// </summary>
        string IcFileDir { get; }
        string SsFileDir { get; }
        string MtdFileDir { get; }
        string CdfFileDir { get; }
        string SstFileDir { get; }
        string WsFileDir { get; }
        string CalFileDir { get; }
        /// <summary>
        /// ExportMethodDir is the only settable directory here.
        /// </summary>
        string ExportMethodDir { get; set; }
        string GetFileDirByType(EnumWinProjectMethodType type);
        void AddMsgLog(WinMsgLog winMsgLog);
    }

    /// <summary>
    /// GetCurrSeq returns the current sequence as a list of string key-value pairs, which keeps
    /// order and allows repeated keys.
    /// </summary>
    public interface IWinSampleDC : IWinDC
    {
        bool HasSmpler { get; }
        TimeSpan AnalySpan { get; }
        TimeSpan AnalyHoldSpan { get; }
        TimeSpan BaseSpan { get; }
        float BaseMinute { get; }
        IWinMethodForm CurrSeqForm { get; }
        List<KeyValuePair<string, string>> GetCurrSeq();
        bool IsSampling { get; }
        bool IsBaseTest { get; }
        DelegateUpdateMethodFile OnUpdateMethodFile { get; }
        void StartSample(bool checkIc, bool fromExt);
        void StopSample(int mode);
        void AbandomSample(int mode);
    }

    /// <summary>
    /// CanDtcrScan repeats the flag of the same name on IWinInstruManage.
    /// </summary>
    public interface IWinScanDC : IWinDC
    {
        IWinScanSampleUC ScanSampleUC { get;  }
        WinProjectMethodGroup WaveScanlFileGroup { get; }
        void ShowScanDlg();
        bool CanDtcrScan { get; }
    }

    public interface IWinScanSampleUC
    {
        void WsOpenOption();
        void WsReaddChnlCdfs();
        TimeSpan CdfTimeSpan { get; } 
    }

    /// <summary>
    /// A controller that implements this is checked channel by channel in WinCtrl.IsSampling and
    /// IsBaseTest.
    /// </summary>
    public interface IWinSignalCtrl
    {
        WinSignal[] Channels { get; }
    }

    /// <summary>
    /// Marks a controller that is a sampler.
    /// </summary>
    public interface IWinSamplerCtrl
    {
    }

    /// <summary>
    /// InfoStr is a read-only text that a user control provides.
    /// </summary>
    public interface IWinUC
    {
        string InfoStr { get; }
    }
}

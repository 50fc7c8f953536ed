/*
 * Actions a sampler control offers: washing a given number of times, verification, applying
 * settings, pipe changing and switching to a vial, each carried out through an InstruManage.
 */
using SzCtrlLC10tv4.Data;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;

namespace SzCtrlLC10tv4.Win
{
    /// <summary>
    /// 进样器控件接口类
    /// </summary>
    public interface IUCASampler_LC10tv4 : IUCCtrl
    {
        void Wash(InstruManage instruManage, int washCount);
        void Verification(InstruManage instruManage);
        void Set(InstruManage instruManage, ASmplUCData_LC10tv4 data);
        void ChangePipe(InstruManage instruManage, bool change);
        void Switch(InstruManage instruManage, int vialNo);
    }
}
